/*
 * Hardware type enums with implicit values: each starts at zero and counts up by one in
 * declaration order. Each enum has an INVALID member at zero, which is what a default or
 * uninitialized field of that type holds. Because the values come from position, inserting a
 * member anywhere but the end shifts the integer value of every later member.
 */
namespace Welvitec.CmdPipe.BOA2.HWTypes
{
  public enum AudioServerType
  {
    INVALID_AUDIOSERVERTYPE,
    SERVER_WITH_IO,
    SERVER_WITHOUT_IO,
    FORTE_AI,
    FORTE_CI,
    FORTE_TI,
    FORTE_VI,
    AMP_TD81,
    AMP_TD41,
    AMP_TD43,
    AMP_TD43CV,
    FORTE_VT,
    FORTE_4X4,
    FORTE_CA,
    AMP_AB4K1,
    AMP_AB4K2,
    TC5,
    WORKHORSE_A,
    WORKHORSE_P,
    FORTE_AI_MKII,
    FORTE_CI_MKII,
    FORTE_VT_MKII,
    FORTE_VT4_MKII,
    AMP_VD4_1K2,
    AMP_VD4_2K4,
    AMP_VD8_1K2,
    AMP_VD8_2K4,
    AMP_VD4M_600,
    AMP_VD4M_1K2,
    AMP_VD2M_1K2,
    AMP_VD4M_2K4,
    AMP_VD2M_2K4,
    AMP_VD4_4K8,
    AMP_VD4M_4K8,
    AMP_VD2M_4K8
  }

  /// <summary>
  /// DSP_CARD_TYPE_NONE (1) and DSP_CARD_UNKNOWN (2) both differ from INVALID_DSPCARDTYPE (0), so
  /// an absent or unrecognised card is never the default value.
  /// </summary>
  public enum DSPCardType
  {
    INVALID_DSPCARDTYPE,
    DSP_CARD_TYPE_NONE,
    DSP_CARD_UNKNOWN,
    TWO_DSP_21489,
    IMPEDANCE_MONITORING_21489
  }

  public enum DeviceCategory
  {
    INVALID_DEVICECATEGORY,
    AUDIO_SERVER,
    ERD,
    VIDEO_SERVER,
    INFRASTRUCTURE
  }

  public enum ERDType
  {
    INVALID_ERDTYPE,
    TEC1,
    LOGICIO,
    EXP_MINI,
    EXP_SMALL,
    LABGRUPPEN_AMP,
    HD1,
    BFMIC,
    SNOWMOD,
    SNOWFLEXIMOD,
    BFMIC_AMP,
    AVB_POE_AMP,
    AVB_USB_BT,
    EXP_CEILING_MIC,
    EXP_CEILING_MIC_AMP,
    EXP_TABLE_MIC,
    AVB_POE_AMP_BP,
    WP1,
    CNV_PAGING,
    WP1000,
    WP2000,
    AVB_USB
  }

  /// <summary>
  /// Follows the same pattern, with IO_CARD_TYPE_NONE at 1 and IO_CARD_UNKNOWN at 2. TI2 is 5 while
  /// TI2_NEW is 32, so the two are separate values, and the last member, ENRD, is 57.
  /// </summary>
  public enum IOCardType
  {
    INVALID_IOCARDTYPE,
    IO_CARD_TYPE_NONE,
    IO_CARD_UNKNOWN,
    IP4,
    OP4,
    TI2,
    VOIP,
    AEC4,
    CM1,
    AVB_H,
    EXP_IP4,
    EXP_OP4,
    EXP_IP2_OP2,
    ANC4,
    EXP_AEC4,
    LABGRUPPEN_AMP_UNKNOWN,
    LABGRUPPEN_AMP_00000003,
    LABGRUPPEN_AMP_00000004,
    LABGRUPPEN_AMP_00000005,
    AVB_M,
    DANTE_M,
    SNC1,
    SNC1A,
    SNC2,
    SNC2A,
    AVB_L,
    AVB_XM,
    BF_MIC,
    DANTE_L,
    AVB_LUX,
    VT,
    VT4X4,
    TI2_NEW,
    VOIP_NEW,
    AVB_SNOW,
    SNOW_IP4,
    SNOW_OP4,
    SNOW_IP2_OP2,
    SNOW_POTS,
    SNOW_FLEX_UPPER,
    POE_AMP2,
    POE_AMP4,
    POE_USB,
    POE_BT,
    CEILING_MIC,
    TABLE_MIC,
    AVB_SWITCH,
    BEAM_OUTS,
    WH_AEC4,
    WH_AEC8,
    WH_AEC16,
    PAGING_MIC_GOOSENECK,
    PAGING_MIC_HANDHELD,
    WH_IO_2,
    PAGING_INPUT_4BUTTON,
    PAGING_INPUT_10BUTTON,
    VOIPNG,
    ENRD
  }

  public enum InfrastructureType
  {
    INVALID_INFRASTRUCTURETYPE,
    CONNECT
  }

  public enum VideoServerType
  {
    INVALID_VIDEOSERVERTYPE,
    VIDEO_INPUT,
    VIDEO_OUTPUT
  }
}
