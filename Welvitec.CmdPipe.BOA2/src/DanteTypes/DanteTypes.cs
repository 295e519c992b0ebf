namespace Welvitec.CmdPipe.BOA2.DanteTypes
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for TX_OR_RX class
	/// </summary>
	public enum TX_OR_RX 
	{
		INVALID_TX_OR_RX = 0x00,

		TX	= 0x01,
		RX	= 0x02
	}

	/// <summary>
	/// Summary description for DanteEndpointType class
	/// </summary>
	public enum DanteEndpointType 
	{
		/// <summary>
		/// Only the invalid member is numbered explicitly; the rest count up from it: ATND971 = 1,
		/// ANYTYPE = 3, UND6IO = 9. Add new types at the end, or the stored values of the later
		/// members change.
		/// </summary>
		INVALID_DANTEENDPOINTTYPE = 0x00,

		ATND971,
		ATND8677,
		ANYTYPE,
		ATND8734,
		MXA910,
		MXA310,
		UNDX2IOP,
		UNDX4I,
		UND6IO
	}

	/// <summary>
	/// Summary description for ConnectionState class
	/// </summary>
	public enum ConnectionState 
	{
		/// <summary>
		/// The two CONNECTED_ states with a problem sit between DISCONNECTED and CONNECTED. Testing
		/// state &gt;= CONNECTED therefore matches only a plain connection.
		/// </summary>
		INVALID_CONNECTIONSTATE = 0x00,

		DISCONNECTED	= 0x01,
		CONNECTED_INVALID_PEER_MANFMODEL	= 0x02,
		CONNECTED_DUPLICATE_PEER_FANOUT		= 0x03,
		CONNECTED	= 0x04,
	}

	/// <summary>
	/// Enumerated types for the MicrohonMode property
	/// </summary>
	public enum MicrophoneMode 
	{
		/// <summary>
		/// Values are sent as u8 through the k_micMode attribute of the Dante mic enum. Zero stays
		/// reserved as invalid.
		/// </summary>
		INVALID_MICROPHONEMODE = 0x00,

		TOGGLE_MUTE = 0x01,
		TOGGLE_TALK = 0x02,
		PUSH_TO_TALK = 0x03,
		PUSH_TO_MUTE = 0x04,
		EXTERNAL = 0x05
	}

	/// <summary>
	/// Enumerated types for the MicrophoneLedLogic property
	/// </summary>
	public enum MicrophoneLEDLogic 
	{
		INVALID_MICROPHONELEDLOGIC = 0x00,

		NONE = 0x01,
		ONE_LOGIC_INPUT_ALTERNATELY_DRIVES_TWO_LEDS = 0x02,
		TWO_LOGIC_INPUTS_FOR_SEPARATE_CONTROL_OF_TWO_LEDS = 0x03
	}

	/// <summary>
	/// Enumerated types for the Source control type (RCA/Headphone/Mixed)
	/// </summary>
	public enum SourceControlType
	{
		INVALID_SOURCECONTROLTYPE = 0x00,

		RCA = 0x01,
		HEADPHONE = 0x02,
		MIXED = 0x03,
	}

	/// <summary>
	/// Enumerated types for the AT Local/Remote mode
	/// </summary>
	public enum ATLocalRemoteMode
	{
		INVALID_ATLOCALREMOTEMODE = 0x00,

		AT_LOCAL_MODE = 0x01,
		AT_REMOTE_MODE = 0x02,
	}

	/// <summary>
	/// Enumerated types for DanteAccessPolicy
	/// </summary>
	public enum DanteAccessPolicy
	{
		/// <summary>
		/// Zero here is named UNDEF rather than INVALID, but it plays the same role as the unset
		/// default.
		/// </summary>
		DANTE_ACCESS_POLICY__UNDEF		= 0x00,
		DANTE_ACCESS_POLICY__NO_ACCESS	=	0x01,
		DANTE_ACCESS_POLICY__READ_ONLY	= 0x02,
		DANTE_ACCESS_POLICY__READ_WRITE	= 0x03,
	}
}
