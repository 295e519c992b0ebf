/*
 * Service codes: fixed numbers 1 to 16 for the core services, then starting points for inherited
 * ranges (256 and up) and class-specific ranges (4097, which is 0x1001), plus -1 for an illegal
 * service.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.ServiceCode
{
    public enum Service
    {
        k_ping = 1,
        k_setAttribute = 2,
        k_getAttribute = 3,
        k_incrementAttribute = 4,
        k_decrementAttribute = 5,
        k_toggleAttribute = 6,
        k_subscribeAttribute = 7,
        k_unsubscribeAttribute = 8,
        k_updateAttribute = 9,
        k_cancelSubscription = 10,
        k_fwSubscribeAttribute = 11,
        k_fwUnSubscribeAttribute = 12,
        k_fwSuspendSubscription = 13,
        k_fwResumeSubscription = 14,
        k_startAuthenticationSession = 15,
        k_fwTriggerPublication = 16,
        k_firstInheritedService = 256,
        /// <summary>
        /// Shares 256 with k_firstInheritedService, so ToString or Enum.GetName on that value may
        /// return either name.
        /// </summary>
        k_firstInheritanceTestingServiceBase_ServiceBaseOnly = 256,
        k_firstNeetsBlockInterface_Services = 257,
        k_firstInheritanceTestingBases_ServiceBase = 272,
        k_firstAVBlockCommon_StreamSource = 512,
        k_firstClassSpecificService = 4097,
        k_illegalService = -1,
    };
}
