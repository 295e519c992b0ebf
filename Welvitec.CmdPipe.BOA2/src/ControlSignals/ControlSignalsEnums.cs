namespace Welvitec.CmdPipe.BOA2.ControlSignals
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for ControlSignals class
	/// </summary>
	public enum RouteState 
	{
		/// <summary>
		/// Zero is the invalid default. k_currentRouteStatus carries these values as u8.
		/// </summary>
		INVALID_ROUTESTATE = 0x00,

		ROUTE_UNCONFIGURED = 0x01,
		ROUTE_CONFIGURED = 0x02,
		ROUTE_LAUNCHED = 0x03,
		ROUTE_DISRUPTED = 0x04,
		ROUTE_LAUNCHING = 0x05,
		ROUTE_DISABLED = 0x06,
	}

	public enum AttributesEnum
	{
		k_currentRouteStatus = 0x8000,						// u8: RouteState
	}

	public enum ServicesEnum
	{
		/// <summary>
		/// Both services take no input. Their numbering starts at 0x1001, apart from the 0x8000
		/// attribute codes.
		/// </summary>
		k_setConfigFile = 0x1001,		// In:null;
		k_getConfigFile = 0x1002,		// In:null;
	}
}
