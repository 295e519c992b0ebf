/*
 * Declares the enumerations used for VoIP call and configuration state, amplifier and board
 * status, control and dialer UI elements, and per-interface attribute and service numbers, with
 * one namespace per interface. Each enum is tagged so that System.Text.Json handles it through
 * UnknownEnumValueConverter, with the enum itself as the type argument. Most enums leave their
 * values implicit, so each member's value is its zero-based position and the first member is also
 * the type's default. Many enums put an INVALID_ member first, so an unset field never equals a
 * real state. The AttributesEnum and ServicesEnum types instead fix explicit numbers, so the same
 * member name can carry a different number in each namespace.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
using System.Text.Json.Serialization;
/// <summary>
/// The attribute makes System.Text.Json use UnknownEnumValueConverter&lt;VoIPCallStateType&gt;
/// instead of its built-in enum handling for this type. Every enum below follows the same pattern,
/// with the type argument matching the enum it decorates.
/// </summary>
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPCallStateType>))]
public enum VoIPCallStateType {
    /// <summary>
    /// INVALID_ at 0 is default(VoIPCallStateType), so a new or zeroed value is invalid. The real
    /// states follow by position, from VOIP_CALL_STATE_INIT at 1 to VOIP_CALL_STATE_XFER_PROCESS at
    /// 17.
    /// </summary>
    INVALID_VOIPCALLSTATETYPE,
    VOIP_CALL_STATE_INIT,
    VOIP_CALL_STATE_FAULT,
    VOIP_CALL_STATE_IDLE,
    VOIP_CALL_STATE_DIALTONE,
    VOIP_CALL_STATE_SILENT,
    VOIP_CALL_STATE_DIALING,
    VOIP_CALL_STATE_RINGBACK,
    VOIP_CALL_STATE_RINGING,
    VOIP_CALL_STATE_ERR,
    /// <summary>
    /// VOIP_CALL_STATE_ACTIVE is 10. Adding a member above it shifts this value and every later
    /// one, which changes the meaning of any number already stored or exchanged.
    /// </summary>
    VOIP_CALL_STATE_ACTIVE,
    VOIP_CALL_STATE_ACTIVE_MUTED,
    VOIP_CALL_STATE_ON_HOLD,
    VOIP_CALL_STATE_CONF_ACTIVE,
    VOIP_CALL_STATE_CONF_HOLD,
    VOIP_CALL_STATE_XFER_DIALTONE,
    VOIP_CALL_STATE_XFER_SILENT,
    VOIP_CALL_STATE_XFER_PROCESS,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPCertPref>))]
public enum VoIPCertPref {
    /// <summary>
    /// VOIP_CERT_PREF_NONE is 1 and MUTUAL is 2, so "none" is a chosen setting that is distinct
    /// from the invalid default.
    /// </summary>
    INVALID_VOIPCERTPREF,
    VOIP_CERT_PREF_NONE,
    VOIP_CERT_PREF_MUTUAL,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPCodecsType>))]
public enum VoIPCodecsType {
    INVALID_VOIPCODECSTYPE,
    /// <summary>
    /// The codecs take values 1 through 5 in the order listed.
    /// </summary>
    VOIP_CODEC_OPUS,
    VOIP_CODEC_G722,
    VOIP_CODEC_G711U,
    VOIP_CODEC_G711A,
    VOIP_CODEC_G729AB,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPDiffServ>))]
public enum VoIPDiffServ {
    INVALID_VOIPDIFFSERV,
    /// <summary>
    /// Each value is only a list position: CS0 is 1, EF is 19 and CS7 is 21. These are not the
    /// DiffServ code points the names refer to; EF, for example, is 46 in the standard.
    /// </summary>
    VoIP_DIFFSERV_CS0,
    VoIP_DIFFSERV_CS1,
    VoIP_DIFFSERV_AF11,
    VoIP_DIFFSERV_AF12,
    VoIP_DIFFSERV_AF13,
    VoIP_DIFFSERV_CS2,
    VoIP_DIFFSERV_AF21,
    VoIP_DIFFSERV_AF22,
    VoIP_DIFFSERV_AF23,
    VoIP_DIFFSERV_CS3,
    VoIP_DIFFSERV_AF31,
    VoIP_DIFFSERV_AF32,
    VoIP_DIFFSERV_AF33,
    VoIP_DIFFSERV_CS4,
    VoIP_DIFFSERV_AF41,
    VoIP_DIFFSERV_AF42,
    VoIP_DIFFSERV_AF43,
    VoIP_DIFFSERV_CS5,
    VoIP_DIFFSERV_EF,
    VoIP_DIFFSERV_CS6,
    VoIP_DIFFSERV_CS7,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPDtmfType>))]
public enum VoIPDtmfType {
    INVALID_VOIPDTMFTYPE,
    /// <summary>
    /// VOIP_DTMF_OUTOFBAND is 1 and SIPINFO is 2.
    /// </summary>
    VOIP_DTMF_OUTOFBAND,
    VOIP_DTMF_SIPINFO,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPHookState>))]
public enum VoIPHookState {
    INVALID_VOIPHOOKSTATE,
    /// <summary>
    /// VOIP_OFFHOOK is 1 and VOIP_ONHOOK is 2, so a zeroed value is INVALID_VOIPHOOKSTATE, not
    /// on-hook.
    /// </summary>
    VOIP_OFFHOOK,
    VOIP_ONHOOK,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPLogLevel>))]
public enum VoIPLogLevel {
    INVALID_VOIPLOGLEVEL,
    /// <summary>
    /// Values rise in listed order, from CRIT at 1 to DEBUG at 6. Inserting a level renumbers every
    /// level after it.
    /// </summary>
    VOIP_LOG_LEVEL_CRIT,
    VOIP_LOG_LEVEL_ERR,
    VOIP_LOG_LEVEL_WARNING,
    VOIP_LOG_LEVEL_NOTICE,
    VOIP_LOG_LEVEL_INFO,
    VOIP_LOG_LEVEL_DEBUG,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPMediaEncryptionAlgorithm>))]
public enum VoIPMediaEncryptionAlgorithm {
    INVALID_VOIPMEDIAENCRYPTIONALGORITHM,
    /// <summary>
    /// DTLS is 1, SRTP is 2 and ZRTP is 3. This enum is kept separate from VoIPMediaEncryptionMode
    /// below.
    /// </summary>
    VOIP_MEDIA_ENCRYPTION_DTLS,
    VOIP_MEDIA_ENCRYPTION_SRTP,
    VOIP_MEDIA_ENCRYPTION_ZRTP,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPMediaEncryptionMode>))]
public enum VoIPMediaEncryptionMode {
    INVALID_VOIPMEDIAENCRYPTIONMODE,
    /// <summary>
    /// VOIP_MEDIA_ENCRYPTION_NONE is 1, a real setting distinct from INVALID at 0; OPTIONAL is 2
    /// and REQUIRED is 3.
    /// </summary>
    VOIP_MEDIA_ENCRYPTION_NONE,
    VOIP_MEDIA_ENCRYPTION_OPTIONAL,
    VOIP_MEDIA_ENCRYPTION_REQUIRED,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPPrompt>))]
public enum VoIPPrompt {
    /// <summary>
    /// This enum holds 53 members valued 0 through 52. For example, NONE is 1, ENTER_NUMBER is 7
    /// and NO_RESPONSE is 52.
    /// </summary>
    INVALID_VOIPPROMPT,
    VOIP_PROMPT_NONE,
    VOIP_PROMPT_STARTING,
    VOIP_PROMPT_REGISTERING,
    VOIP_PROMPT_NOT_REGISTERED,
    VOIP_PROMPT_REGISTERED,
    VOIP_PROMPT_SIP_USER_NOT_CONFIGURED,
    VOIP_PROMPT_ENTER_NUMBER,
    VOIP_PROMPT_CONNECTING,
    VOIP_PROMPT_INCOMING_CALL_FROM,
    VOIP_PROMPT_PEER_BUSY,
    VOIP_PROMPT_CALL_CANNOT_BE_COMPLETED,
    VOIP_PROMPT_ON_HOLD,
    VOIP_PROMPT_CALL_ON_HELD,
    VOIP_PROMPT_CONFERENCE,
    VOIP_PROMPT_CONFERENCE_ON_HOLD,
    VOIP_PROMPT_CONNECTED,
    VOIP_PROMPT_CONNECTED_MUTED,
    VOIP_PROMPT_AUTH_FAILURE,
    VOIP_PROMPT_PROXY_NOT_CONFIGURED,
    VOIP_PROMPT_NETWORK_INIT,
    VOIP_PROMPT_DHCP_IN_PROGRESS,
    VOIP_PROMPT_NETWORK_LINK_DOWN,
    VOIP_PROMPT_NETWORK_LINK_UP,
    VOIP_PROMPT_IPADDR_CONFLICT,
    VOIP_PROMPT_NETWORK_CONFIGURED,
    VOIP_PROMPT_CODEC_NEGOTIATION_FAILURE,
    VOIP_PROMPT_UNEXPECTED_ERROR,
    VOIP_PROMPT_AUTH_USER_NOT_CONFIGURED,
    VOIP_PROMPT_AUTH_PASSWORD_NOT_CONFIGURED,
    VOIP_PROMPT_DND,
    VOIP_PROMPT_INVALID_NUMBER,
    VOIP_PROMPT_TEMP_UNAVAILABLE,
    VOIP_PROMPT_DECLINED,
    VOIP_PROMPT_SERVICE_UNAVAILABLE,
    VOIP_PROMPT_FORBIDDEN,
    /// <summary>
    /// The transfer prompts run from BEING_XFER_TO at 36 to XFER_COMPLETED at 40.
    /// </summary>
    VOIP_PROMPT_BEING_XFER_TO,
    VOIP_PROMPT_XFER_IN_PROCESS,
    VOIP_PROMPT_XFER_TIME_OUT,
    VOIP_PROMPT_XFER_FAILED,
    VOIP_PROMPT_XFER_COMPLETED,
    VOIP_PROMPT_PROXY_UNAVAILABLE,
    VOIP_PROMPT_NOT_FOUND,
    VOIP_PROMPT_NOT_ANSWERED,
    VOIP_PROMPT_UNSOPPORTED_CONTENT,
    VOIP_PROMPT_IO_ERR,
    VOIP_PROMPT_MOVED_PERMAMENTLY,
    VOIP_PROMPT_GONE,
    VOIP_PROMPT_ADDR_INCOMPLETE,
    VOIP_PROMPT_NOT_IMPLEMENTED,
    VOIP_PROMPT_BAD_GATEWAY,
    VOIP_PROMPT_SESS_INTERVAL_TOO_SMALL,
    VOIP_PROMPT_NO_RESPONSE,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPProxyVendor>))]
public enum VoIPProxyVendor {
    /// <summary>
    /// PROXY_GENERIC is 1 and the named vendors run from 2 to 5.
    /// </summary>
    INVALID_VOIPPROXYVENDOR,
    PROXY_GENERIC,
    PROXY_AVAYA_SM,
    PROXY_AVAYA_IPO,
    PROXY_CISCO,
    PROXY_MITEL,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPRegState>))]
public enum VoIPRegState {
    INVALID_VOIPREGSTATE,
    /// <summary>
    /// The values follow list order, not the order of a registration: REGISTERING is 3 and comes
    /// after REGISTERED at 2.
    /// </summary>
    VOIP_UNREGISTERED,
    VOIP_REGISTERED,
    VOIP_REGISTERING,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPSessRefresherType>))]
public enum VoIPSessRefresherType {
    INVALID_VOIPSESSREFRESHERTYPE,
    /// <summary>
    /// AUTO is 1, UAS is 2 and UAC is 3.
    /// </summary>
    VOIP_SESSION_REFRESH_AUTO,
    VOIP_SESSION_REFRESH_UAS,
    VOIP_SESSION_REFRESH_UAC,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPTLSVersion>))]
public enum VoIPTLSVersion {
    INVALID_VOIPTLSVERSION,
    /// <summary>
    /// VOIP_TLS_10 is 1, TLS_11 is 2 and TLS_12 is 3, so the enum value is not the protocol's own
    /// version number.
    /// </summary>
    VOIP_TLS_10,
    VOIP_TLS_11,
    VOIP_TLS_12,
}
[JsonConverter(typeof(UnknownEnumValueConverter<VoIPTransportType>))]
public enum VoIPTransportType {
    INVALID_VOIPTRANSPORTTYPE,
    /// <summary>
    /// UDP is 1, TCP is 2 and TLS is 3.
    /// </summary>
    VOIP_TRANSPORT_UDP,
    VOIP_TRANSPORT_TCP,
    VOIP_TRANSPORT_TLS,
}
}

namespace Welvitec.CmdPipe.BOA2.VoIPNGControlStatusInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// The explicit value 32768 matches k_config in most of the AttributesEnum types below; only
    /// the namespace tells these enums apart.
    /// </summary>
    k_config = 32768,
}
}

namespace Welvitec.CmdPipe.BOA2.VoIPReceiveInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// The explicit values run from 32768 to 32777 with no gaps. Reordering lines leaves the
    /// numbers unchanged, but a repeated number would make two names share one value.
    /// </summary>
    k_config = 32768,
    k_numChannels = 32769,
    k_level = 32770,
    k_mute = 32771,
    k_levelPercent = 32772,
    k_minLevel = 32773,
    k_maxLevel = 32774,
    k_levelMinMax = 32775,
    k_muteInternal = 32776,
    k_levelInternal = 32777,
}
}

namespace Welvitec.CmdPipe.BOA2.VoIPTransmitInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// This enum matches the receive enum member for member up to k_muteInternal at 32776; it has
    /// nothing at 32777, where the receive enum has k_levelInternal.
    /// </summary>
    k_config = 32768,
    k_numChannels = 32769,
    k_level = 32770,
    k_mute = 32771,
    k_levelPercent = 32772,
    k_minLevel = 32773,
    k_maxLevel = 32774,
    k_levelMinMax = 32775,
    k_muteInternal = 32776,
}
}

namespace Welvitec.CmdPipe.BOA2.VoltageControlInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// Here 32770 is k_channelConfig, while in the receive and transmit enums the same number is
    /// k_level.
    /// </summary>
    k_config = 32768,
    k_numChannels = 32769,
    k_channelConfig = 32770,
    k_label = 32771,
}
}

namespace Welvitec.CmdPipe.BOA2.VolteraCMetablockInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// There are only two members, k_config at 32768 and k_numChannels at 32769.
    /// </summary>
    k_config = 32768,
    k_numChannels = 32769,
}
}

namespace Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// This range starts at 96 rather than 32768 and runs to k_outputLevels at 104.
    /// </summary>
    k_commonConfig = 96,
    k_inputLabel = 97,
    k_outputLabel = 98,
    k_level = 99,
    k_levelPercent = 100,
    k_mute = 101,
    k_invert = 102,
    k_outputLevel = 103,
    k_outputLevels = 104,
}
}

namespace Welvitec.CmdPipe.BOA2.VolteraDAmpInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AnalogInputModeType>))]
public enum AnalogInputModeType {
    /// <summary>
    /// The modes are 1 to 3. NUM_AI_MODES is 4, one above the highest mode and equal to the number
    /// of members before it, INVALID_ included.
    /// </summary>
    INVALID_ANALOGINPUTMODETYPE,
    AI_MODE_RUNTIME_SELECT,
    AI_MODE_FAILOVER,
    AI_MODE_EIC4,
    NUM_AI_MODES,
}
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// There are nineteen attributes, 32768 through 32786, with no gaps.
    /// </summary>
    k_config = 32768,
    k_expectedLoad = 32769,
    k_allowedPowerWatts = 32770,
    k_mute = 32771,
    k_level = 32772,
    k_invert = 32773,
    k_ampMuteAll = 32774,
    k_enableNFC = 32775,
    k_indicators = 32776,
    k_healthData = 32777,
    k_failoverActive = 32778,
    k_suppressNetworkFaults = 32779,
    k_suppressPOEPowerWarning = 32780,
    k_outputClip = 32781,
    k_ampWarning = 32782,
    k_ampFault = 32783,
    k_impedanceMeasurementProgress = 32784,
    k_mbl = 32785,
    k_suppressOpenLoadOnChannels = 32786,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ServicesEnum>))]
public enum ServicesEnum {
    /// <summary>
    /// The services use their own range, 4097 to 4101, separate from the attribute numbers.
    /// </summary>
    k_getHealthFile = 4097,
    k_getImpMeasurementData = 4098,
    k_getImpReferenceData = 4099,
    k_startImpedanceMeasurement = 4100,
    k_saveImpedanceReference = 4101,
}
}

namespace Welvitec.CmdPipe.BOA2.VolteraDMainBoard
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AmpPowerMode>))]
public enum AmpPowerMode {
    /// <summary>
    /// The only member has value 0, so it is also the type's default.
    /// </summary>
    NOT_TO_BE_USED_EXCEPT_IN_STUB,
}
[JsonConverter(typeof(UnknownEnumValueConverter<FanStatus>))]
public enum FanStatus {
    /// <summary>
    /// There is no INVALID_ slot, so FAN_OK at 0 is the default and a zeroed value reads as OK.
    /// </summary>
    FAN_OK,
    FAN_STUCK,
}
[JsonConverter(typeof(UnknownEnumValueConverter<InterruptReasonType>))]
public enum InterruptReasonType {
    /// <summary>
    /// INTERRUPT_IDLE at 0 is the default, and the reasons run up to INTERRUPT_IMPEDANCE at 12.
    /// </summary>
    INTERRUPT_IDLE,
    INTERRUPT_CHANNEL_CLIP,
    INTERRUPT_CHANNEL_PROTECT,
    INTERRUPT_ENERGY_CAP,
    INTERRUPT_FAN_STATUS,
    INTERRUPT_LOCATE_MODE,
    INTERRUPT_MUTE_ALL,
    INTERRUPT_SLEEP_MODE,
    INTERRUPT_LOG,
    INTERRUPT_INDICATOR,
    INTERRUPT_RESTART,
    INTERRUPT_NEED_NFC_DATA,
    INTERRUPT_IMPEDANCE,
}
[JsonConverter(typeof(UnknownEnumValueConverter<SeverityEnum>))]
public enum SeverityEnum {
    /// <summary>
    /// The values go from none at 1, through emergency at 2, to debug at 8. These member names are
    /// lower case, unlike the other enums.
    /// </summary>
    INVALID_SEVERITYENUM,
    none,
    emergency,
    critical,
    error,
    warning,
    notice,
    info,
    debug,
}
[JsonConverter(typeof(UnknownEnumValueConverter<StatusLEDColor>))]
public enum StatusLEDColor {
    /// <summary>
    /// LED_OFF at 0 is the default, and the colors take 1 to 3.
    /// </summary>
    LED_OFF,
    LED_RED,
    LED_GREEN,
    LED_YELLOW,
}
[JsonConverter(typeof(UnknownEnumValueConverter<StatusLEDName>))]
public enum StatusLEDName {
    /// <summary>
    /// Every value from 0 to 3 names an LED, so default(StatusLEDName) is STAT_ALARM rather than an
    /// invalid marker.
    /// </summary>
    STAT_ALARM,
    STAT_ACTIVITY,
    STAT_STATUS,
    STAT_AIS,
}
}

namespace Welvitec.CmdPipe.BOA2.VolteraDMetablockInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    k_config = 32768,
    k_muteAll = 32769,
    k_powerProfile = 32770,
    k_backUpAnalogInputs = 32771,
    k_outputClip = 32772,
    k_ampWarning = 32773,
    k_ampFault = 32774,
    k_lowPowerSetting = 32775,
    k_numChannels = 32776,
}
}

namespace Welvitec.CmdPipe.BOA2.WP1
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<ButtonMode>))]
public enum ButtonMode {
    /// <summary>
    /// NORMAL is 1, LATCH is 2 and KNOB is 3, the same numbers as NORMAL_BUTTON, LATCH_BUTTON and
    /// KNOB_DIAL in ControlType.
    /// </summary>
    INVALID_BUTTONMODE,
    NORMAL,
    LATCH,
    KNOB,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ControlTransition>))]
public enum ControlTransition {
    INVALID_CONTROLTRANSITION,
    /// <summary>
    /// BUTTONDOWN is 1 and ENCODER_ROTATE_CCW is 6. ENCODERROT at 4 sits beside two directional
    /// members at 5 and 6.
    /// </summary>
    BUTTONDOWN,
    BUTTONHOLD,
    BUTTONUP,
    ENCODERROT,
    ENCODER_ROTATE_CW,
    ENCODER_ROTATE_CCW,
}
[JsonConverter(typeof(UnknownEnumValueConverter<IconType>))]
public enum IconType {
    /// <summary>
    /// ICON_NONE at 1 is distinct from INVALID at 0, and the icons run up to ICON_VOLUME_UP at 42.
    /// </summary>
    INVALID_ICONTYPE,
    ICON_NONE,
    ICON_APPLE,
    ICON_ARROW_DOWN,
    ICON_ARROW_LEFT,
    ICON_ARROW_RIGHT,
    ICON_ARROW_UP,
    ICON_BLUETOOTH,
    ICON_COMPUTER,
    ICON_CONTACTS,
    ICON_EJECT,
    ICON_FFORWARD,
    ICON_HDMI,
    ICON_HOME,
    ICON_LAPTOP,
    ICON_LIGHT,
    ICON_MIC,
    ICON_MIC_MUTED,
    ICON_MUSIC,
    ICON_PAUSE,
    ICON_PHONE_UP,
    ICON_PHONE_DOWN,
    ICON_PLAY,
    ICON_PROJECTOR,
    ICON_QR_CODE,
    ICON_POWER,
    ICON_REWIND,
    ICON_SELECT,
    ICON_STOP,
    ICON_TV,
    ICON_USB,
    ICON_VGA,
    ICON_VOLUME,
    ICON_VOLUME_MUTED,
    ICON_WINDOWS,
    ICON_SPLASH,
    ICON_INFO,
    ICON_LOCATE,
    ICON_LOCK,
    ICON_WARNING,
    ICON_ERROR,
    ICON_VOLUME_DOWN,
    ICON_VOLUME_UP,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ItemAlignment>))]
public enum ItemAlignment {
    INVALID_ITEMALIGNMENT,
    /// <summary>
    /// The values 1 to 9 go row by row, so value minus 1 equals row times 3 plus column. For
    /// example, MIDDLE_CENTER is 5, which gives 4, which is row 1, column 1.
    /// </summary>
    ALIGN_TOP_LEFT,
    ALIGN_TOP_CENTER,
    ALIGN_TOP_RIGHT,
    ALIGN_MIDDLE_LEFT,
    ALIGN_MIDDLE_CENTER,
    ALIGN_MIDDLE_RIGHT,
    ALIGN_BOTTOM_LEFT,
    ALIGN_BOTTOM_CENTER,
    ALIGN_BOTTOM_RIGHT,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ItemSize>))]
public enum ItemSize {
    INVALID_ITEMSIZE,
    /// <summary>
    /// SMALL is 1, MEDIUM is 2 and LARGE is 3.
    /// </summary>
    SIZE_SMALL,
    SIZE_MEDIUM,
    SIZE_LARGE,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ModelType>))]
public enum ModelType {
    INVALID_MODELTYPE,
    /// <summary>
    /// TECX1000 is 1 and TECX2000 is 2.
    /// </summary>
    TECX1000,
    TECX2000,
}
}

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// This enum has a single attribute at 32768.
    /// </summary>
    k_config = 32768,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ControlActionMode>))]
public enum ControlActionMode {
    INVALID_CONTROLACTIONMODE,
    /// <summary>
    /// PRESS is 1 and ROTATE_CCW is 7. LATCH is 4 here but 2 in ButtonMode, so the two enums can't
    /// be converted by number.
    /// </summary>
    PRESS,
    HOLD,
    RELEASE,
    LATCH,
    UNLATCH,
    ROTATE_CW,
    ROTATE_CCW,
}
[JsonConverter(typeof(UnknownEnumValueConverter<ControlType>))]
public enum ControlType {
    INVALID_CONTROLTYPE,
    NORMAL_BUTTON,
    LATCH_BUTTON,
    KNOB_DIAL,
}
[JsonConverter(typeof(UnknownEnumValueConverter<DialerUiElement>))]
public enum DialerUiElement {
    INVALID_DIALERUIELEMENT,
    /// <summary>
    /// DIALER_KEY_0 is 1, so digit n has value n plus 1. KEY_9 is 10, STAR is 11, HASH is 12, and
    /// CONTACT_1 to CONTACT_5 are 20 to 24.
    /// </summary>
    DIALER_KEY_0,
    DIALER_KEY_1,
    DIALER_KEY_2,
    DIALER_KEY_3,
    DIALER_KEY_4,
    DIALER_KEY_5,
    DIALER_KEY_6,
    DIALER_KEY_7,
    DIALER_KEY_8,
    DIALER_KEY_9,
    DIALER_KEY_STAR,
    DIALER_KEY_HASH,
    DIALER_KEY_DIAL,
    DIALER_KEY_HANG_UP,
    DIALER_KEY_ADDRESS_BOOK,
    DIALER_KEY_ERASE,
    DIALER_KEY_MUTE,
    DIALER_KEY_VOLUME_INCREASE,
    DIALER_KEY_VOLUME_DECREASE,
    DIALER_KEY_CONTACT_1,
    DIALER_KEY_CONTACT_2,
    DIALER_KEY_CONTACT_3,
    DIALER_KEY_CONTACT_4,
    DIALER_KEY_CONTACT_5,
}
[JsonConverter(typeof(UnknownEnumValueConverter<PageType>))]
public enum PageType {
    INVALID_PAGETYPE,
    /// <summary>
    /// NORMAL is 1 and the three dialer pages take 2 to 4.
    /// </summary>
    NORMAL,
    DIALER_DIAL_PAD,
    DIALER_CALL_IN_PROGRESS,
    DIALER_CONTACTS,
}
}

namespace Welvitec.CmdPipe.BOA2.WildcardInterface
{
using System.Text.Json.Serialization;
[JsonConverter(typeof(UnknownEnumValueConverter<AttributesEnum>))]
public enum AttributesEnum {
    /// <summary>
    /// The float and uint32 coefficient sets have their own numbers, 32769 and 32770.
    /// </summary>
    k_config = 32768,
    k_coefSetFloat = 32769,
    k_coefSetUint32 = 32770,
}
}
