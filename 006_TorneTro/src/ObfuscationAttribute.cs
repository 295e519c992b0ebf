using System;

/// <summary>
/// AllowMultiple lets one symbol carry several instances, told apart by Feature. Inherited=false
/// keeps derived types from picking the attribute up from their base.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
public sealed class ObfuscationAttribute : Attribute
{
    public
    ObfuscationAttribute
    ()
    {
        // Only matters when an assembly or module is the target; it then carries the setting down
        // to child symbols.
        m_applyToMembers = true;
        m_exclude = true;
        // "all" is the Feature value that covers every operation rather than one named feature.
        m_feature = "all";
        m_strip = true;
    }

    // Indicates whether or not children symbols should be obfuscated when
    // an assembly or module is the target of the attribute.
    private bool m_applyToMembers;

    /// <summary>
    /// Gets or sets a value indicating whether or not children symbols should be 
    /// obfuscated when an assembly or module is the target of the attribute.
    /// </summary>
    public bool ApplyToMembers
    {
        get
        {
            return m_applyToMembers;
        }
        set
        {
            m_applyToMembers = value;
        }
    }

    // Indicates whether or not target symbol should be obfuscated.
    private bool m_exclude;

    /// <summary>
    /// Gets or sets a value indicating whether or not target symbol should be obfuscated.
    /// </summary>
    public bool Exclude
    {
        get
        {
            return m_exclude;
        }
        set
        {
            m_exclude = value;
        }
    }

    // Used to distinquish distinct obfuscation settings applied to the same symbol.
    private string m_feature;

    /// <summary>
    /// Gets or sets an expandable value used to define whether or not a symbol should
    /// be obfuscated; used to set flags for multiple, distinct operations.
    /// </summary>
    public string Feature
    {
        get
        {
            return m_feature;
        }
        set
        {
            m_feature = value;
        }
    }

    // Flag to mark attribute for stripping after obfuscation has been applied.
    private bool m_strip;

    /// <summary>
    /// Gets or sets a value indicating whether or not the attribute object should 
    /// be stripped from the output file after obfuscation has been applied.
    /// </summary>
    public bool StripAfterObfuscation
    {
        get
        {
            return m_strip;
        }
        set
        {
            m_strip = value;
        }
    }
}
