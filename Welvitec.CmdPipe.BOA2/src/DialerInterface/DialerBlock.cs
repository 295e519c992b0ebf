/*
 * Describes the dialer block through two tables, each created per instance, that map numeric ids
 * to descriptions: ten attributes with ids 0x8000 to 0x8009 and eighteen services with ids 0x1001
 * to 0x1012. It also reports DIALER as its block type. In every entry the dictionary key repeats
 * the id passed as the first constructor argument, so a lookup by id and the id stored inside the
 * entry agree.
 */
namespace Welvitec.CmdPipe.BOA2.DialerInterface
{
  using System;
  using ClassCode = Welvitec.CmdPipe.BOA2.ClassCode;

  public class DialerBlock : Block
  {
    /// <summary>
    /// Returns the same enum value on every call, whatever the instance holds.
    /// </summary>
    public override ClassCode.DSPBlockType BlockType
    {
      get { return ClassCode.DSPBlockType.DIALER; }
    }

    /// <summary>
    /// A collection initializer fills this table by calling Add once per entry, so a repeated key
    /// would throw ArgumentException while a DialerBlock is being constructed. Because this is a
    /// get-only auto-property with an initializer, each block gets its own mutable dictionary. Each
    /// entry gives a name, a type, an integer and three flags, and AttributeInformation defines
    /// what they mean. Most entries use an attribute wrapper type, but k_config uses Configuration
    /// and k_callState uses Notification.
    /// </summary>
    public override System.Collections.Generic.Dictionary<Int32, AttributeInformation> Attributes { get; } = new System.Collections.Generic.Dictionary<Int32, AttributeInformation>(){
      { 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
      { 0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
      { 0x8002, new AttributeInformation(0x8002, "k_speedDialNum", typeof(StringAttribute), 2, true, true, false) },
      { 0x8003, new AttributeInformation(0x8003, "k_speedDialLabel", typeof(StringAttribute), 2, true, true, false) },
      { 0x8004, new AttributeInformation(0x8004, "k_autoAnswer", typeof(BoolAttribute), 1, true, true, true) },
      { 0x8005, new AttributeInformation(0x8005, "k_lastNum", typeof(StringAttribute), 1, true, false, true) },
      { 0x8006, new AttributeInformation(0x8006, "k_callState", typeof(Notification), 0, true, false, true) },
      { 0x8007, new AttributeInformation(0x8007, "k_displayNameLabel", typeof(StringAttribute), 0, true, true, false) },
      { 0x8008, new AttributeInformation(0x8008, "k_lineLabel", typeof(StringAttribute), 1, true, false, true) },
      { 0x8009, new AttributeInformation(0x8009, "k_dndEnable", typeof(BoolAttribute), 1, true, true, true) },
    };

    /// <summary>
    /// The same initializer rules apply as for Attributes: one dictionary per instance, and a
    /// repeated key throws on construction. Each service lists its parameters in order, each with a
    /// name, a type and a flag. Every list starts with line. Most continue with callAppearanceIdx,
    /// but k_dtmf takes a raw Char instead and k_testNormRules takes nDial. k_testNormRules is also
    /// the only service with a parameter whose flag is true. k_speedDial adds a Byte-typed index,
    /// k_dial a string nDial and k_featureKey an enum-typed key.
    /// </summary>
    public override System.Collections.Generic.Dictionary<Int32, ServiceInformation> Services { get; } = new System.Collections.Generic.Dictionary<Int32, ServiceInformation>(){
      { 0x1001, new ServiceInformation(0x1001, "k_speedDial", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
            new ServiceParameters("index", typeof(ByteAttribute), false),
          }) },
      { 0x1002, new ServiceInformation(0x1002, "k_redial", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1003, new ServiceInformation(0x1003, "k_end", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1004, new ServiceInformation(0x1004, "k_flash", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1005, new ServiceInformation(0x1005, "k_send", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1006, new ServiceInformation(0x1006, "k_dial", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
            new ServiceParameters("nDial", typeof(StringAttribute), false),
          }) },
      { 0x1007, new ServiceInformation(0x1007, "k_dtmf", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("dtmf", typeof(Char), false),
          }) },
      { 0x1008, new ServiceInformation(0x1008, "k_answer", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1009, new ServiceInformation(0x1009, "k_lconf", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x100A, new ServiceInformation(0x100A, "k_resume", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x100B, new ServiceInformation(0x100B, "k_hold", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x100C, new ServiceInformation(0x100C, "k_featureKey", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
            new ServiceParameters("key", typeof(EnumAttribute<VoIPCommon.FeatureKeys>), false),
          }) },
      { 0x100D, new ServiceInformation(0x100D, "k_callAppearance", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x100E, new ServiceInformation(0x100E, "k_offHook", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x100F, new ServiceInformation(0x100F, "k_onHook", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1010, new ServiceInformation(0x1010, "k_leaveConf", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1011, new ServiceInformation(0x1011, "k_transfer", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("callAppearanceIdx", typeof(UInt32Attribute), false),
          }) },
      { 0x1012, new ServiceInformation(0x1012, "k_testNormRules", new System.Collections.Generic.List<ServiceParameters>(){
            new ServiceParameters("line", typeof(UInt32Attribute), false),
            new ServiceParameters("nDial", typeof(StringAttribute), false),
            new ServiceParameters("normalizedDial", typeof(StringAttribute), true),
          }) },
    };

    /// <summary>
    /// There is nothing to set up here, because both tables come from property initializers that
    /// run before this body.
    /// </summary>
    public DialerBlock()
    {
    }

  } // end class DialerBlock
} // end namespace Welvitec.CmdPipe.BOA2.DialerInterface
