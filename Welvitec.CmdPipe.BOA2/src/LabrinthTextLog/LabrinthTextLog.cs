/*
 * The attribute and service enums for the text log carry explicit IDs starting at 32768 and 4097.
 * FacilityEnum and SeverityEnum instead count up from an INVALID member at 0.
 */
namespace Welvitec.CmdPipe.BOA2.LabrinthTextLog
{
  public enum AttributesEnum
  {
    k_enabled = 32768,
    k_clientLevel = 32769,
    k_facilityLevel = 32770,
    k_facilityLevels = 32771,
    k_level = 32772,
    k_enableDuplicateSuppression = 32773
  }

  public enum FacilityEnum
  {
    INVALID_FACILITYENUM,
    os,
    network,
    device,
    application,
    auth,
    daemon,
    user,
    log,
    dsp,
    cards,
    block,
    ttp
  }

  public enum ServicesEnum
  {
    k_log = 4097,
    k_clearClientRules = 4098,
    k_addUdpTarget = 4099,
    k_removeUdpTarget = 4100,
    k_restoreDefaultSettings = 4101
  }

  /// <summary>
  /// none is 1 and debug is 8, so the integer order runs from none through emergency toward debug.
  /// </summary>
  public enum SeverityEnum
  {
    INVALID_SEVERITYENUM,
    none,
    emergency,
    critical,
    error,
    warning,
    notice,
    info,
    debug
  }

}
