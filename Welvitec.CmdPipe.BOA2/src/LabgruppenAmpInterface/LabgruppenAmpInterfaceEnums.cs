/*
 * Attribute IDs run consecutively from k_config at 32768 to k_numChannels at 32809, and service
 * IDs run from k_poke at 4097 to k_peekAmpBlobCache at 4102, so the two ranges cannot collide.
 * Each failover attribute has an ID apart from its plain counterpart: k_level is 32777, while
 * k_failoverLevel is 32792.
 */
namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_ampName = 32769,
    k_ampPower = 32770,
    k_selectedTime = 32771,
    k_frameStatus = 32772,
    k_frameStatusReason = 32773,
    k_indicators = 32774,
    k_failoverIndicators = 32775,
    k_monitorData = 32776,
    k_level = 32777,
    k_mute = 32778,
    k_invert = 32779,
    k_apdThreshold = 32780,
    k_failoverInputChannel = 32781,
    k_channelName = 32782,
    k_failoverTest = 32783,
    k_signalStatus = 32784,
    k_signalStatusReason = 32785,
    k_loadStatus = 32786,
    k_loadStatusReason = 32787,
    k_ampStatus = 32788,
    k_ampStatusReason = 32789,
    k_failoverTestActive = 32790,
    k_levelPercent = 32791,
    k_failoverLevel = 32792,
    k_failoverGain = 32793,
    k_failoverMute = 32794,
    k_failoverInvert = 32795,
    k_failoverPhantomPower = 32796,
    k_failoverSignalPresentThreshold = 32797,
    k_failoverPeak = 32798,
    k_failoverSignalPresent = 32799,
    k_failoverLevelPercent = 32800,
    k_ampBlob = 32801,
    k_minLevel = 32802,
    k_maxLevel = 32803,
    k_failoverMinLevel = 32804,
    k_failoverMaxLevel = 32805,
    /// <summary>
    /// k_levelMinMax (32806) and k_failoverLevelMinMax (32807) are IDs of their own, distinct from
    /// k_minLevel (32802) and k_maxLevel (32803).
    /// </summary>
    k_levelMinMax = 32806,
    k_failoverLevelMinMax = 32807,
    k_apdTimeoutMins = 32808,
    k_numChannels = 32809
  }

  public enum ServicesEnum
  {
    k_poke = 4097,
    k_peek = 4098,
    k_test = 4099,
    k_select = 4100,
    k_tunnelLabgruppenCommand = 4101,
    k_peekAmpBlobCache = 4102
  }

}
