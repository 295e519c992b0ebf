/*
 * Network enums with implicit values from 0. The first three begin with an INVALID member, so
 * their default value is that invalid member.
 */
namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
  public enum IPAddressSourceType
  {
    INVALID_IPADDRESSSOURCETYPE,
    STATIC,
    DHCP,
    LLA
  }

  public enum NetMgrProvisioningServerHostType
  {
    INVALID_NETMGRPROVISIONINGSERVERHOSTTYPE,
    NONE,
    DHCP_OPTION_66,
    MANUAL_ADDRESS,
    CUSTOM_STRING,
    CUSTOM_BINARY
  }

  public enum NetworkPortModeType
  {
    INVALID_NETWORKPORTMODETYPE,
    PORT_MODE_SEPARATE,
    PORT_MODE_REDUNDANT,
    PORT_MODE_DAISY_CHAIN
  }

  /// <summary>
  /// VltSwitchPortModeType and WhSwitchPortModeType have no INVALID member, so the default of each
  /// is its first mode, at value 0.
  /// </summary>
  public enum VltSwitchPortModeType
  {
    SWITCH_PORT_MODE_VLT_CONTROL_AND_MEDIA,
    SWITCH_PORT_MODE_VLT_POE_MODE,
    SWITCH_PORT_MODE_VLT_DANTE_REDUNDANT
  }

  public enum WhSwitchPortModeType
  {
    SWITCH_PORT_MODE_CONTROL_AND_MEDIA,
    SWITCH_PORT_MODE_ALL_MEDIA,
    SWITCH_PORT_MODE_CONTROL_AND_VOIP_AND_MEDIA,
    SWITCH_PORT_MODE_CONTROL_AND_VOIP_AND_AVB_AND_DANTE
  }
}
