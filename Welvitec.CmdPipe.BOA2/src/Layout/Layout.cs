/*
 * Layout attribute IDs start at 32768 and the LayoutBOAEnum IDs start at 4097, while the three
 * status enums count up from 0.
 */
namespace Welvitec.CmdPipe.BOA2.Layout
{
  public enum AttributesEnum
  {
    k_partitionAudio = 32768,
    k_systemAudio = 32769,
    k_partitionsExist = 32770,
    k_sshBanner = 32771
  }

  public enum LayoutBOAEnum
  {
    k_lock = 4097,
    /// <summary>
    /// k_deprecated still holds 4098. Giving 4098 to another member would make both names map to
    /// the same value.
    /// </summary>
    k_deprecated = 4098,
    k_unlock = 4099,
    k_commit = 4100,
    k_layoutSystem = 4101,
    k_getSystemLayout = 4102,
    k_layoutAliases = 4103,
    k_layoutPartition = 4104,
    k_layoutPartitionDsp = 4105,
    k_getPartitionLayout = 4106,
    k_getAllLayouts = 4107,
    k_deletePartition = 4108,
    k_setSystemAudio = 4109,
    k_setPartitionAudio = 4110,
    k_layoutPartitionPresets = 4111,
    k_getAllPresets = 4112,
    k_applyPreset = 4113,
    k_savePreset = 4114,
    k_applyPresetByName = 4115,
    k_savePresetByName = 4116,
    k_clearAllLayouts = 4117,
    k_standbySetSystemAudio = 4118,
    k_standbySetPartitionAudio = 4119,
    k_standbySetAllPresets = 4120,
    k_checkLockValidity = 4121,
    k_updateAllStateXml = 4122,
    k_restartDspDriver = 4123
  }

  /// <summary>
  /// Unlike the other enums here, LockStatus has SUCCESS at 0, so a default or uninitialized
  /// LockStatus reads as SUCCESS.
  /// </summary>
  public enum LockStatus
  {
    SUCCESS,
    FAIL,
    LOCK_IN_USE
  }

  public enum PartitionType
  {
    INVALID_PARTITIONTYPE,
    AUDIO,
    VIDEO_1G,
    VIDEO_10G
  }

  public enum SystemConsistency
  {
    INVALID_SYSTEMCONSISTENCY,
    CONSISTENT,
    INCONSISTENT
  }

}
