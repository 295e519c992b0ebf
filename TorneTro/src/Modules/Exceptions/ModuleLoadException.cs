using System;

namespace TorneTro.Modules.Exceptions;

/// <summary>
/// Exception thrown when a module fails to load.
/// </summary>
public class ModuleLoadException : Exception
{
    /// <summary>
    /// Readonly, so only a constructor of this class can assign it; none of the constructors shown
    /// do.
    /// </summary>
    private readonly string _moduleName;

    /// <summary>
    /// Initializes a new instance of the ModuleLoadException class.
    /// </summary>
    public ModuleLoadException() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the ModuleLoadException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error</param>
    public ModuleLoadException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ModuleLoadException class with a specified error message and inner exception.
    /// </summary>
    /// <param name="message">The message that describes the error</param>
    /// <param name="innerException">The exception that is the cause of the current exception</param>
    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Gets the name of the module that failed to load.
    /// </summary>
    public string ModuleName => _moduleName;
}
