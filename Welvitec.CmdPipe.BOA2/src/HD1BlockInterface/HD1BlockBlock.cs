/*
 * Describes the HD1 block type by setting its block type code and two lookup tables keyed by
 * numeric ID, one for the block's attributes and one for the services it accepts. Each entry pairs
 * its ID with a name and the value types involved, such as Configuration and SpeedDialList for
 * attributes, or the parameter wrapper types for services. No logic runs here. The tables are
 * built by property initializers each time an instance is created.
 */
namespace Welvitec.CmdPipe.BOA2.HD1BlockInterface
{
    /// <summary>
    /// Supplies the type code and both tables as overrides of Block.
    /// </summary>
    public class HD1BlockBlock : Block
    {
        /// <summary>
        /// Get-only auto-property fixed at DSPBlockType.HD1.
        /// </summary>
        public override CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = CmdPipe.BOA2.ClassCode.DSPBlockType.HD1;

        /// <summary>
        /// Maps attribute ID to its AttributeInformation. Each key repeats the ID given as the
        /// first constructor argument, so a new entry must use the same number in both places. The
        /// collection initializer adds entries one by one, so a repeated key throws
        /// ArgumentException when the instance is constructed. k_logicIn is the only list-typed
        /// attribute here, a list of BoolAttribute values.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get; } = new()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_speedDialEntries", typeof(SpeedDialList), 0, true, true, true)},
            {32770, new AttributeInformation(32770, "k_levelTarget", typeof(CmdPipe.BOA2.ControllableLevelInterface.TargetLevelAttributeType), 0, true, true, false)},
            {32771, new AttributeInformation(32771, "k_softButtons", typeof(CmdPipe.BOA2.HD1.SoftButtonSettings), 0, true, true, false)},
            {32772, new AttributeInformation(32772, "k_logicIn", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)}
        };

        /// <summary>
        /// Maps service ID to its name and its ordered parameter list, with the same rule that key
        /// and first argument agree and a duplicate key throws at construction. Ten services start
        /// with a callId of UInt32Attribute. k_requestStatusUpdate, k_incVolume, k_decVolume and
        /// k_toggleMute take no parameters. k_dtmf passes its digit as a plain char rather than an
        /// attribute wrapper type.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } = new()
        {
            {4097, new ServiceInformation(4097, "k_answer", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4098, new ServiceInformation(4098, "k_send", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4099, new ServiceInformation(4099, "k_dial", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
                new ServiceParameters("numberToDial", typeof(StringAttribute), false),
            })},
            {4100, new ServiceInformation(4100, "k_end", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4101, new ServiceInformation(4101, "k_redial", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4102, new ServiceInformation(4102, "k_dtmf", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
                new ServiceParameters("digit", typeof(char), false),
            })},
            {4103, new ServiceInformation(4103, "k_conference", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4104, new ServiceInformation(4104, "k_flash", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4105, new ServiceInformation(4105, "k_callAppearance", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4106, new ServiceInformation(4106, "k_toggleHold", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("callId", typeof(UInt32Attribute), false),
            })},
            {4107, new ServiceInformation(4107, "k_getSpeedDialListForDevice", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("names", typeof(ListAttribute<ByteAttribute>), true),
                new ServiceParameters("numbers", typeof(ListAttribute<ByteAttribute>), true),
            })},
            {4108, new ServiceInformation(4108, "k_requestStatusUpdate", new System.Collections.Generic.List<ServiceParameters> {
            })},
            {4109, new ServiceInformation(4109, "k_incVolume", new System.Collections.Generic.List<ServiceParameters> {
            })},
            {4110, new ServiceInformation(4110, "k_decVolume", new System.Collections.Generic.List<ServiceParameters> {
            })},
            {4111, new ServiceInformation(4111, "k_toggleMute", new System.Collections.Generic.List<ServiceParameters> {
            })},
            {4112, new ServiceInformation(4112, "k_newSpeedDialEntry", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("name", typeof(StringAttribute), false),
                new ServiceParameters("number", typeof(StringAttribute), false),
                new ServiceParameters("errmsg", typeof(StringAttribute), true),
            })},
            {4113, new ServiceInformation(4113, "k_softButtonLogicOut", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("index", typeof(UInt32Attribute), false),
            })},
            {4114, new ServiceInformation(4114, "k_deleteSpeedDialEntry", new System.Collections.Generic.List<ServiceParameters> {
                new ServiceParameters("name", typeof(StringAttribute), false),
                new ServiceParameters("entry", typeof(StringAttribute), false),
                new ServiceParameters("errmsg", typeof(StringAttribute), true),
            })}
        };
    }
}
