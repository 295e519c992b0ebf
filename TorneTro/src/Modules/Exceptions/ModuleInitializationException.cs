using System;

namespace TorneTro.Modules.Exceptions;

/// <summary>
/// Exception thrown when a module fails to initialize.
/// </summary>
public class ModuleInitializationException : Exception
{
    /// <summary>
    /// Readonly, so only a constructor of this class can assign it; none of the constructors shown
    /// do.
    /// </summary>
    private readonly string _moduleName;

    /// <summary>
    /// Initializes a new instance of the ModuleInitializationException class.
    /// </summary>
    public ModuleInitializationException() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the ModuleInitializationException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error</param>
    public ModuleInitializationException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ModuleInitializationException class with a specified error message
    /// and inner exception.
    /// </summary>
    /// <param name="message">The message that describes the error</param>
    /// <param name="innerException">The exception that is the cause of the current exception</param>
    public ModuleInitializationException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance for a named module with a message and the exception that caused it.
    /// </summary>
    /// <param name="moduleName">Name of the module that failed to initialize.</param>
    /// <param name="message">The error message.</param>
    /// <param name="innerException">The exception that caused this exception.</param>
    public ModuleInitializationException(string moduleName, string message, Exception innerException) : base(message, innerException)
    {
        _moduleName = moduleName;
    }

    /// <summary>
    /// Gets the name of the module that failed to initialize.
    /// </summary>
    public string ModuleName => _moduleName;
}
