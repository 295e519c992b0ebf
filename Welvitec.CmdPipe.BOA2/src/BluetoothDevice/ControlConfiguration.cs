using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
/// \brief Control Configuration type
///
/// Describes the configuration of the Bluetooth Control
///
public sealed class ControlConfiguration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// Construct a ControlConfiguration instance.
    public ControlConfiguration()
    {
        deviceName = string.Empty;
        enable = false;
        discoverable = false;
        inactivityTimeout = 0;
    }
                   /// \brief Bluetooth Device Name
               ///
               /// Bluetooth Device Name
               ///
private string deviceName;
/// Get/Set Bluetooth Device Name.
    public string DeviceName
    {
        get { return deviceName; }
        set { deviceName = value; }
    }
    
                   /// \brief Enable Bluetooth
               ///
               /// True to turn Bluetooth on, false to turn Bluetooth off.
               ///
private bool enable;
/// Get/Set true to turn Bluetooth on, false to turn Bluetooth off.
    public bool Enable
    {
        get { return enable; }
        set { enable = value; }
    }
    
                   /// \brief Bluetooth Device is Discoverable
               ///
               /// True if Bluetooth device can be discoverable, false to make Bluetooth device not discoverable.
               ///
private bool discoverable;
/// Get/Set true to make Bluetooth device discoverable, false to make Bluetooth device not dicoverable.
    public bool Discoverable
    {
        get { return discoverable; }
        set { discoverable = value; }
    }
    
                   /// \brief Inactivity Timeout
               ///
               /// Number of seconds of inactivity on the Bluetooth client before it is disconnected.  A value of '0' means the client never times out.
               ///
private ushort inactivityTimeout;
/// Get/Set Number of seconds of inactivity on the Bluetooth client before it is disconnected.  A value of '0' means the client never times out..
    public ushort InactivityTimeout
    {
        get { return inactivityTimeout; }
        set { inactivityTimeout = value; }
    }
    
    /// Marshalling size:
	///
	///  size of 32-bit int
	///+ size of the structure in wire bytes.
	///= size in wire bytes.
	///
    public int WireByteSize { get { 
        // Each bool is sent as 4 bytes and the timeout as 2. With an empty name this gives 4 + 5 +
        // 4 + 4 + 2 = 19.
        return /* size of 32-bit int */ 4
             /* size of member deviceName */ + ( System.Text.Encoding.UTF8.GetBytes(deviceName).Length + sizeof(int) + 1 )
             /* size of member enable */ + (4)
             /* size of member discoverable */ + (4)
             /* size of member inactivityTimeout */ + (2)
        ; } }
    

	/// Is the size of the instances constant?
	///
	/// Constant objects are ones which do not use strings, vectors, or models. These
	/// objects always unpack or pack the same number of bytes every time.
	///
	/// Returns 0 if false, 1 if true.
	///
	public bool SizeIsConstant { get { return false; } }

    /// Return the Codex name of this class.
    ///
    public System.Type ValueType () { return typeof(BluetoothDevice.ControlConfiguration); }

    /// Return the Codex class this class represents.
    ///
    public object AsValue() {
        return this;
    }

    /// Filling in this structure's data from the unpacked client packet data.
    /// It unpacks the entire structure.
    ///
    /// \param[in] __wireBytes - an array of bytes from which instance data is to be unpacked.
    ///
    /// \returns true if the byte array was unpacked. Returns false
    /// if the object is not completely unpacked - because the __wireBytes array
    /// was exhausted before the structure was finished.
    ///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// Filling in this structure's data from the unpacked client packet data.
    /// It unpacks the entire structure.
    ///
    /// At the time this is called, the type byte has already been checked
    /// and removed.
    ///
    ///
    /// \param[in] __wireBytes - an array of bytes from which instance data is to be unpacked.
    /// \param[in,out] __index - the index of the first element to be unpacked
    ///								(in: __index), one after the last byte unpacked (out: __index).
    /// \param[in] __indexLimit - the index that is the limit for unpacking.
    ///
    /// \returns true if the structure object data was unpacked. Returns false
    /// if the structure is not completely unpacked - because the __wireBytes array
    /// was exhausted before the structure was finished.
    ///
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __tempIndex = __index;

		int structSize = 0;

		bool unpackResult = true;

		if (__tempIndex + 4 > __indexLimit)
			return false;

		structSize = (int)__wireBytes[__tempIndex + 0] << 24;
		structSize |= (int)__wireBytes[__tempIndex + 1] << 16;
		structSize |= (int)__wireBytes[__tempIndex + 2] << 8;
		structSize |= (int)__wireBytes[__tempIndex + 3] << 0;
		__tempIndex += 4;
		// A size of 4 or less leaves no room for members. A size past the limit means the data is
		// truncated.
		if (structSize <= 4 || __index + structSize > __indexLimit)
			return false;
		__indexLimit = __index + structSize;
		
		uint member__size1;
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}

        member__size1 = (uint)__wireBytes[__tempIndex + 0] << 24;
        member__size1 |= (uint)__wireBytes[__tempIndex + 1] << 16;
        member__size1 |= (uint)__wireBytes[__tempIndex + 2] << 8;
        member__size1 |= (uint)__wireBytes[__tempIndex + 3] << 0;
        __tempIndex += 4;

		if (__tempIndex + (long)member__size1 > __indexLimit)
			return false;

        if (member__size1 > 1) {
            // Has at least one character, plus terminator.
            deviceName = System.Text.Encoding.UTF8.GetString(__wireBytes, __tempIndex, (int)member__size1 - 1);
        } else
        {
            // Is empty or just a terminator. i.e. an empty string. Don't do UTF-8 conversion.
            deviceName = string.Empty;
        }

        __tempIndex += (int)member__size1;
		// If the struct ends after the name, enable, discoverable and the timeout keep their prior
		// values and the call still succeeds.
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}


        enable = false;
        // Any non-zero byte in the 4-byte field reads as true, so senders that use other non-zero
        // values still decode as on.
        enable = enable || (__wireBytes[__tempIndex + 0] != 0);
        enable = enable || (__wireBytes[__tempIndex + 1] != 0);
        enable = enable || (__wireBytes[__tempIndex + 2] != 0);
        enable = enable || (__wireBytes[__tempIndex + 3] != 0);

		__tempIndex += 4;
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}


        discoverable = false;
        discoverable = discoverable || (__wireBytes[__tempIndex + 0] != 0);
        discoverable = discoverable || (__wireBytes[__tempIndex + 1] != 0);
        discoverable = discoverable || (__wireBytes[__tempIndex + 2] != 0);
        discoverable = discoverable || (__wireBytes[__tempIndex + 3] != 0);

		__tempIndex += 4;
		// The timeout is 2 bytes, so this check is 2 rather than the 4 used for the bool fields.
		if (__tempIndex + 2 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}

        // Big-endian: bytes 0x01 0x2C give 300 seconds.
        inactivityTimeout = (ushort)( (ushort)__wireBytes[__tempIndex + 0] << 8);
        inactivityTimeout |= (ushort)( (ushort)__wireBytes[__tempIndex + 1] << 0);
        __tempIndex += 2;

		if (unpackResult)
            __index += structSize;
		return unpackResult;
	}


    /// Pack this structure for sending to the Control Configuration Command Procedure as part of
    /// a parameter block.
    ///
    /// \returns wire format packed structure.
    ///
    public byte[] PackWireBytes()
    {
        int structSize = WireByteSize;
        var	structBytes = new byte[structSize];
        int	__index = 0;

		PackWireBytes(structBytes, ref __index, structSize);
     
        return structBytes;
    }


	/// Pack this structure at __destination[__index].
	///
	/// \param[in,out] __destination - where to pack the structure into.
	/// \param[out] __index - the index of the byte after the last packed.
	///
	public void PackWireBytes(byte[] __destination, ref int __index)
	{		
		int structSize = WireByteSize;

		PackWireBytes(__destination, ref __index, structSize);
	}

	/// Pack this structure at structBytes[__index].
	///
	/// \param[in,out] structBytes - where to pack the structure into.
	/// \param[out] __index - the index of the byte after the last packed.
	///
	private void PackWireBytes(byte[] structBytes, ref int __index, int structSize)
	{
        structBytes[__index++] = (byte)( structSize >> 24);
        structBytes[__index++] = (byte)( structSize >> 16);
        structBytes[__index++] = (byte)( structSize >> 8);
        structBytes[__index++] = (byte)( structSize >> 0);
        
        
        var data_member__size1 = System.Text.Encoding.UTF8.GetBytes(deviceName);
        int member__size1 = data_member__size1.Length + 1;
        structBytes[__index++] = (byte)( member__size1 >> 24);
        structBytes[__index++] = (byte)( member__size1 >> 16);
        structBytes[__index++] = (byte)( member__size1 >> 8);
        structBytes[__index++] = (byte)( member__size1 >> 0);
        data_member__size1.CopyTo(structBytes, __index);
        __index += data_member__size1.Length;
        /* Terminating null character. */
        structBytes[__index++] = 0;

        // Each bool goes out as a 4-byte big-endian value of 0 or 1. These three zeros are its
        // high bytes.
        structBytes[__index++] = 0;
        structBytes[__index++] = 0;
        structBytes[__index++] = 0;


        if (enable != false)
            structBytes[__index] = 1;
        else
            structBytes[__index] = 0;
        __index += 1;

        structBytes[__index++] = 0;
        structBytes[__index++] = 0;
        structBytes[__index++] = 0;


        if (discoverable != false)
            structBytes[__index] = 1;
        else
            structBytes[__index] = 0;
        __index += 1;


        structBytes[__index++] = (byte)( inactivityTimeout >> 8);
        structBytes[__index++] = (byte)( inactivityTimeout >> 0);

	}

    /// Convert to JSON object
    ///
    public JsonNode ToJson()
    {
        return new JsonObject() {
            { "deviceName", deviceName },
            { "enable", enable },
            { "discoverable", discoverable },
            { "inactivityTimeout", inactivityTimeout },
        };
    }

    /// Unpack from JSON object
    ///
    public void FromJson(JsonNode jvalue) {
        deviceName = (string )jvalue["deviceName"]!;
        enable = (bool )jvalue["enable"]!;
        discoverable = (bool )jvalue["discoverable"]!;
        // The explicit ushort conversion throws if the JSON number is outside 0..65535 or is
        // fractional.
        inactivityTimeout = (ushort )jvalue["inactivityTimeout"]!;
    }

    /// Does the value of this instance match the value of the other instance?
    ///
    /// \param[in] __otherObj - Another instance of this class.
    ///
    /// \returns true if they are the same value.
    ///
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null)
        {
            return false;
        }

        // This is an unchecked cast. A different concrete type throws here instead of comparing
        // unequal.
        var otherValue = (BluetoothDevice.ControlConfiguration)(object)__otherObj;
            if (deviceName != otherValue.deviceName) {
                // deviceName not ValueEquals
                return false;
            }
            if (enable != otherValue.enable) {
                // enable not ValueEquals
                return false;
            }
            if (discoverable != otherValue.discoverable) {
                // discoverable not ValueEquals
                return false;
            }
            if (inactivityTimeout != otherValue.inactivityTimeout) {
                // inactivityTimeout not ValueEquals
                return false;
            }

        // True - value equals.
        return true;
    }
}
}
