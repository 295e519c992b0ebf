namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
{
	using System;
	using System.Text.Json;

	/// <summary>
	/// Summary description for CommandString  class
	/// </summary>
	public enum CommandDestinationType 
	{
		INVALID_COMMANDDESTINATIONTYPE = 0x00,
		SERIAL	= 0x01,
		NETWORK	= 0x02
	}

	/// <summary>
	/// Summary description for CommandString  class
	/// </summary>
	public enum StatusType 
	{
		/// <summary>
		/// Only UNCONNECTED is given a value; each later member takes the previous value plus one.
		/// So UNCONNECTED_CONNECTING = 2, CONNECTED = 4 and RECEIVE_OVERFLOW = 17. Inserting or
		/// reordering a member renumbers everything after it.
		/// </summary>
		INVALID_STATUSTYPE = 0x0,// default

		//common
		UNCONNECTED = 0x01,
		UNCONNECTED_CONNECTING,
		UNCONNECTED_ERROR,

		CONNECTED,
		CONNECTED_PROCESSING_EXPECT_LIST,
		CONNECTED_WAITING_FOR_EXPECT_STRING,
		CONNECTED_ERROR_WAITING_FOR_EXPECT_STRING,
		CONNECTED_SENDING_SEND_STRING,
		CONNECTED_ERROR_SENDING_SEND_STRING,
		CONNECTED_DONE_PROCESSING_EXPECT_LIST,
		RECEIVED_COMMAND_REQUEST,

		//serial specific	
		COMMAND_SENT,
		COMMAND_SEND_ERROR,	 

		RECEIVING_RESPONSE,
		RESPONSE_RECEIVED,
		RESPONSE_RECEIVE_ERROR,
		
		RECEIVE_OVERFLOW
	}

	/// <summary>
	/// Summary description for CommandString  class
	/// </summary>
	public enum SerialPortId 
	{
		INVALID_SERIALPORTID = 0x00,

		SERIAL1 = 0x01,
		SERIAL2 = 0x02
	}

	/// <summary>
	/// Summary description for NetworkProtocol class
	/// </summary>
	public enum NetworkProtocol 
	{
		INVALID_NETWORKPROTOCOL = 0x00,

		TCP = 0x01,				
		UDP = 0x02
	}

	/// <summary>
	/// Each comment gives the wire type of the attribute value. k_type and k_status carry the
	/// numeric values of the enums above.
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,				// VARIANT:CSTConfig
		k_type = 0x8001,				// u8: CommandDestinationType
		k_serialConfig = 0x8002,		// VARIANT:CSTSerialConfig
		k_networkConfig = 0x8003,		// VARIANT:CSTNetworkEndpoint
		k_label = 0x8004,				// STRING
		k_command = 0x8005,				// Array:CharStruct
		k_labelCommand = 0x8006,		// STRING
		k_status = 0x8007,				// u8: StatusType
		k_commandLogPath = 0x8008,		// STRING
		k_expect = 0x8009,				// Array:CharStruct
		k_response = 0x800A,			// VARIANT:CSTResponseResult
		k_connectionLog = 0x800B,		// STRING
		k_autoConnect = 0x800C,			// bool
		k_numChannels = 0x800D,			// u16
	}							 
	
	/// <summary>
	/// Service codes start at 0x1001, separate from the 0x8000 attribute codes, so a service number
	/// and an attribute number never collide within one interface.
	/// </summary>
	public enum ServicesEnum
	{
		k_send = 0x1001, // Schema='VARIANT:CSTSendRequest'; Type='Function'; RWAccess='Public'; Input='CSTSendRequest'; Output='CSTSendResult'; Description='Sends the command on the specified channel'
		k_resetCommandLog = 0x1002, // Schema='BOOL:Result'; Type='Function'; RWAccess='Public'; Description='Resets the command log'
		k_addExpect = 0x1003, // Schema='BOOL'; Type='Function'; RWAccess='Public'; Input='STRING:Expect'; Description='Adds an expect response string'
		k_removeExpect = 0x1004, // Schema='BOOL'; Type='Function'; RWAccess='Public'; Input='STRING:Expect'; Description='Removes an expect response string'
		k_addResponse = 0x1005, // Schema='BOOL'; Type='Function'; RWAccess='Public'; Input='CSTResponseString:Response'; Description='Adds a response string'
		k_removeResponse = 0x1006, // Schema='BOOL'; Type='Function'; RWAccess='Public'; Input='STRING:Response'; Description='Removes a reponse string'
	}
}
