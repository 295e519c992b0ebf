/*
 * Declares metadata for one block: its block type, a table of attribute descriptors keyed by
 * numeric id and a table of service descriptors keyed by numeric id. Both tables are instance
 * auto-property initializers, so each instance builds its own dictionaries when it is constructed.
 * The shown code only declares entries and performs no other work.
 */
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.VoIPCommon;

namespace Welvitec.CmdPipe.BOA2.VoIPControlStatusInterface;

/// <summary>
/// Supplies only the three overridden members shown. Both tables are filled by collection
/// initializers, which call Add, so a repeated key throws ArgumentException when an instance is
/// constructed. Every key matches the id given as the descriptor's first argument; new entries need
/// to keep that match so the key and the descriptor's own id agree.
/// </summary>
public class VoIPControlStatusBlock : Block
{
    /// <summary>
    /// Tags the block with DSPBlockType.VOIP_CONTROLSTATUS; the initializer sets the value once and
    /// there is no setter.
    /// </summary>
    public override DSPBlockType BlockType { get; } = DSPBlockType.VOIP_CONTROLSTATUS;

    /// <summary>
    /// Ids run from 32768 to 32811 with no gaps. The fourth argument is 0, 1 or 2, and it is 2 only
    /// on k_ringing, k_cid, k_cidUser and k_lineInUse. k_syncTime is the only entry whose first
    /// flag is false. Internal twins do not always copy their counterpart: k_lastNumInternal and
    /// k_callStateInternal match theirs. k_autoAnswerInternal and k_dndEnableInternal set the last
    /// flag that k_autoAnswer and k_dndEnable clear. k_configInternal clears the second flag that
    /// k_config sets. The Percent entries 32800 to 32802 carry the same arguments as their
    /// FloatAttribute counterparts.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get; } = new()
    {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
        { 32770, new AttributeInformation(32770, "k_autoAnswerRingCount", typeof(EnumAttribute<AutoAnswerCount>), 1, true, true, false) },
        { 32771, new AttributeInformation(32771, "k_autoAnswer", typeof(BoolAttribute), 1, true, true, false) },
        { 32772, new AttributeInformation(32772, "k_dialingTimeOut", typeof(UInt32Attribute), 1, true, true, false) },
        { 32773, new AttributeInformation(32773, "k_ringType", typeof(EnumAttribute<RingType>), 1, true, true, false) },
        { 32774, new AttributeInformation(32774, "k_dtmfOnTime", typeof(UInt32Attribute), 1, true, true, false) },
        { 32775, new AttributeInformation(32775, "k_dtmfOffTime", typeof(UInt32Attribute), 1, true, true, false) },
        { 32776, new AttributeInformation(32776, "k_localDtmfToneLevel", typeof(FloatAttribute), 1, true, true, false) },
        { 32777, new AttributeInformation(32777, "k_localDtmfMute", typeof(BoolAttribute), 1, true, true, false) },
        { 32778, new AttributeInformation(32778, "k_cptLevel", typeof(FloatAttribute), 1, true, true, false) },
        { 32779, new AttributeInformation(32779, "k_oobDtmf", typeof(BoolAttribute), 1, true, true, false) },
        { 32780, new AttributeInformation(32780, "k_oobDtmfPayload", typeof(UInt32Attribute), 1, true, true, false) },
        { 32781, new AttributeInformation(32781, "k_dtmfSipInfo", typeof(EnumAttribute<DtmfSipInfo>), 1, true, true, false) },
        { 32782, new AttributeInformation(32782, "k_redialEnable", typeof(BoolAttribute), 1, true, true, false) },
        { 32783, new AttributeInformation(32783, "k_rfc2543StyleHold", typeof(BoolAttribute), 1, true, true, false) },
        { 32784, new AttributeInformation(32784, "k_directUrlDialing", typeof(BoolAttribute), 1, true, true, false) },
        { 32785, new AttributeInformation(32785, "k_vad", typeof(BoolAttribute), 1, true, true, false) },
        { 32786, new AttributeInformation(32786, "k_vadThreshold", typeof(FloatAttribute), 1, true, true, false) },
        { 32787, new AttributeInformation(32787, "k_syncTime", typeof(StringAttribute), 0, false, true, false) },
        { 32788, new AttributeInformation(32788, "k_codecPriority", typeof(PerChannelCodecData), 1, true, true, false) },
        { 32789, new AttributeInformation(32789, "k_lastNum", typeof(StringAttribute), 1, true, false, true) },
        { 32790, new AttributeInformation(32790, "k_callState", typeof(VoIPNotification), 0, true, false, true) },
        { 32791, new AttributeInformation(32791, "k_cardStat", typeof(VoIPStat), 0, true, false, true) },
        { 32792, new AttributeInformation(32792, "k_ringing", typeof(BoolAttribute), 2, true, false, true) },
        { 32793, new AttributeInformation(32793, "k_network", typeof(NetworkInfo), 0, true, false, true) },
        { 32794, new AttributeInformation(32794, "k_protocols", typeof(ProtocolInfo), 0, true, false, true) },
        { 32795, new AttributeInformation(32795, "k_nat", typeof(NATInfo), 0, true, false, true) },
        { 32796, new AttributeInformation(32796, "k_cid", typeof(StringAttribute), 2, true, false, true) },
        { 32797, new AttributeInformation(32797, "k_cidUser", typeof(StringAttribute), 2, true, false, true) },
        { 32798, new AttributeInformation(32798, "k_lineInUse", typeof(BoolAttribute), 2, true, false, true) },
        { 32799, new AttributeInformation(32799, "k_lineReady", typeof(BoolAttribute), 1, true, false, true) },
        { 32800, new AttributeInformation(32800, "k_localDtmfToneLevelPercent", typeof(FloatAttribute), 1, true, true, false) },
        { 32801, new AttributeInformation(32801, "k_cptLevelPercent", typeof(FloatAttribute), 1, true, true, false) },
        { 32802, new AttributeInformation(32802, "k_vadThresholdPercent", typeof(FloatAttribute), 1, true, true, false) },
        { 32803, new AttributeInformation(32803, "k_lastNumInternal", typeof(StringAttribute), 1, true, false, true) },
        { 32804, new AttributeInformation(32804, "k_callStateInternal", typeof(VoIPNotification), 0, true, false, true) },
        { 32805, new AttributeInformation(32805, "k_dndEnable", typeof(BoolAttribute), 1, true, true, false) },
        { 32806, new AttributeInformation(32806, "k_lineLabelInternal", typeof(StringAttribute), 1, true, false, false) },
        { 32807, new AttributeInformation(32807, "k_autoAnswerInternal", typeof(BoolAttribute), 1, true, true, true) },
        { 32808, new AttributeInformation(32808, "k_dndEnableInternal", typeof(BoolAttribute), 1, true, true, true) },
        { 32809, new AttributeInformation(32809, "k_dndMode", typeof(EnumAttribute<SIPDND>), 1, true, true, false) },
        { 32810, new AttributeInformation(32810, "k_callAppearanceNum", typeof(UInt32Attribute), 1, true, true, false) },
        { 32811, new AttributeInformation(32811, "k_configInternal", typeof(Configuration), 0, true, false, false) },
    };

    /// <summary>
    /// Service ids run from 4097 to 4132. Each entry from k_redial to k_leaveConf (4097 to 4111)
    /// has an Internal twin 18 ids higher, and k_transfer and k_testNormRules have twins 17 higher,
    /// at 4130 and 4131. Every twin repeats its counterpart's parameter list exactly. k_loopBack
    /// and k_setTestMode have no twin and take only a BoolAttribute named mode. The third
    /// ServiceParameters argument is true only for normalizedDial in the two norm-rule services. A
    /// parameter named key is a char in the dtmf services but an EnumAttribute&lt;FeatureKeys&gt;
    /// in the feature-key services.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } = new()
    {
        { 4097, new ServiceInformation(4097, "k_redial", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4098, new ServiceInformation(4098, "k_end", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4099, new ServiceInformation(4099, "k_flash", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4100, new ServiceInformation(4100, "k_send", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4101, new ServiceInformation(4101, "k_dial", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false),new ServiceParameters("nDial",typeof(StringAttribute),false) } ) },
        { 4102, new ServiceInformation(4102, "k_dtmf", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("key",typeof(char),false) } ) },
        { 4103, new ServiceInformation(4103, "k_answer", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4104, new ServiceInformation(4104, "k_lconf", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4105, new ServiceInformation(4105, "k_resume", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4106, new ServiceInformation(4106, "k_hold", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4107, new ServiceInformation(4107, "k_featureKey", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false),new ServiceParameters("key",typeof(EnumAttribute<FeatureKeys>),false) } ) },
        { 4108, new ServiceInformation(4108, "k_callAppearance", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4109, new ServiceInformation(4109, "k_offHook", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4110, new ServiceInformation(4110, "k_onHook", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4111, new ServiceInformation(4111, "k_leaveConf", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4112, new ServiceInformation(4112, "k_loopBack", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("mode",typeof(BoolAttribute),false) } ) },
        { 4113, new ServiceInformation(4113, "k_transfer", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4114, new ServiceInformation(4114, "k_testNormRules", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("nDial",typeof(StringAttribute),false),new ServiceParameters("normalizedDial",typeof(StringAttribute),true) } ) },
        { 4115, new ServiceInformation(4115, "k_redialInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4116, new ServiceInformation(4116, "k_endInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4117, new ServiceInformation(4117, "k_flashInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4118, new ServiceInformation(4118, "k_sendInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4119, new ServiceInformation(4119, "k_dialInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false),new ServiceParameters("nDial",typeof(StringAttribute),false) } ) },
        { 4120, new ServiceInformation(4120, "k_dtmfInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("key",typeof(char),false) } ) },
        { 4121, new ServiceInformation(4121, "k_answerInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4122, new ServiceInformation(4122, "k_lconfInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4123, new ServiceInformation(4123, "k_resumeInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4124, new ServiceInformation(4124, "k_holdInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4125, new ServiceInformation(4125, "k_featureKeyInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false),new ServiceParameters("key",typeof(EnumAttribute<FeatureKeys>),false) } ) },
        { 4126, new ServiceInformation(4126, "k_callAppearanceInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4127, new ServiceInformation(4127, "k_offHookInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4128, new ServiceInformation(4128, "k_onHookInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4129, new ServiceInformation(4129, "k_leaveConfInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4130, new ServiceInformation(4130, "k_transferInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("callAppearanceIdx",typeof(UInt32Attribute),false) } ) },
        { 4131, new ServiceInformation(4131, "k_testNormRulesInternal", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("line",typeof(UInt32Attribute),false),new ServiceParameters("nDial",typeof(StringAttribute),false),new ServiceParameters("normalizedDial",typeof(StringAttribute),true) } ) },
        { 4132, new ServiceInformation(4132, "k_setTestMode", new System.Collections.Generic.List<ServiceParameters>() { new ServiceParameters("mode",typeof(BoolAttribute),false) } ) },
    };
}
