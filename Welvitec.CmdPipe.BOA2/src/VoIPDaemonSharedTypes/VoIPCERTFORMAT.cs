/*
 * Defines certificate file format codes, with zero reserved as invalid.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    public enum VoIPCERTFORMAT
    {
        INVALID_VOIPCERTFORMAT,
        VOIP_CERT_PFX,
        VOIP_CERT_PEM
    };
}
