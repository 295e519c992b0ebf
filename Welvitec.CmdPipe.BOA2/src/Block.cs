/*
 * Describes what a DSP block type exposes. An abstract Block maps integer keys to attribute and
 * service descriptions. Each description carries a numeric value, a raw name and a Type, plus
 * either access flags (attributes) or a parameter list (services).
 */
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2;

public abstract class Block
{
    public abstract DSPBlockType BlockType { get; }
    public abstract Dictionary<int, AttributeInformation> Attributes { get; }
    public abstract Dictionary<int, ServiceInformation> Services { get; }
}

public class AttributeInformation
{
    /// <summary>
    /// isSubscribable defaults to false, so a six-argument call describes an attribute that cannot
    /// be subscribed to.
    /// </summary>
    public AttributeInformation(int k_value, string k_name, Type type, int numberOfIndexes, bool isReadable, bool isWritable, bool isSubscribable = false)
    {
        K_Value = k_value;
        K_Name = k_name;
        Type = type;
        NumberOfIndexes = numberOfIndexes;
        IsReadable = isReadable;
        IsWritable = isWritable;
        IsSubscribable = isSubscribable;
    }

    public int K_Value { get; }
    public string K_Name { get; }
    /// <summary>
    /// Strips a leading "k_" and upper-cases the rest, so "k_gain" gives "GAIN". A name without
    /// that prefix is returned unchanged, keeping its original case.
    /// </summary>
    public string Name => K_Name.StartsWith("k_") ? K_Name.Substring(2).ToUpper() : K_Name;
    public Type Type { get; }
    public int NumberOfIndexes { get; }
    public bool IsReadable { get; }
    public bool IsWritable { get; }
    public bool IsSubscribable { get; }
}

public class ServiceParameters
{
    public ServiceParameters(string parameterName, Type type, bool isOutput)
    {
        ParameterName = parameterName;
        Type = type;
        IsOutput = isOutput;
    }

    public string ParameterName { get; }
    /// <summary>
    /// Unlike the attribute and service names, this always upper-cases and strips no prefix.
    /// </summary>
    public string Name => ParameterName.ToUpper();
    public Type Type { get; }
    public bool IsOutput { get; }
}

public class ServiceInformation
{
    public ServiceInformation(int k_value, string k_name, List<ServiceParameters> parameters)
    {
        K_Value = k_value;
        K_Name = k_name;
        Parameters = parameters;
    }

    public int K_Value { get; }
    public string K_Name { get; }
    public string Name => K_Name.StartsWith("k_") ? K_Name.Substring(2).ToUpper() : K_Name;
    public List<ServiceParameters> Parameters { get; }
}
