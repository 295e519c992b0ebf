/*
 * Declares implicitly numbered HDCP version and status codes. The status default is
 * e_HDCPStatus_Active at 0, while e_HDCPStatus_Invalid is 5.
 */
namespace Welvitec.CmdPipe.BOA2.EncryptionDefs
{
	public enum HDCPAllowedVersion
	{
		e_HDCPVersion_1_x,
		e_HDCPVersion_2_x,
		e_HDCPVersion_All
	}

	public enum HDCPStatusCode
	{
		e_HDCPStatus_Active,
		e_HDCPStatus_Inactive,
		e_HDCPStatus_TooManyListeners,
		e_HDCPStatus_ListenerNotFound,
		e_HDCPStatus_GeneralFail,
		e_HDCPStatus_Invalid
	}
}
