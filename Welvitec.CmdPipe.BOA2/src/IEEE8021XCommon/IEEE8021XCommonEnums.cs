/*
 * Both enums have implicit values from zero. Because INVALID is 0, default(Device8021xStatus) and
 * default(EAPMethod) are INVALID, and EAP_DISABLED is 1.
 */
using Welvitec.CmdPipe.BOA2.LabrinthTextLog;
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.IEEE8021XCommon
{
  public enum Device8021xStatus
  {
    INVALID_DEVICE8021XSTATUS,
    AUTHENTICATING,
    AUTHENTICATED,
    NOT_AUTHENTICATED,
    NOT_CONFIGURED,
    CONFIGURED_WITHOUT_LAYOUT
  }

  public enum EAPMethod
  {
    INVALID_EAPMETHOD,
    EAP_DISABLED,
    EAP_MD5,
    EAP_TLS,
    EAP_PEAP_MSCHAPv2,
    EAP_FAST,
    EAP_TTLS_EAP_MSCHAPv2
  }
}
