using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
/// \brief BT Connection Device Properties.
///
/// Describes a BT Connection: device MAC address and friendly name.
///
public sealed class ConnectedBluetoothDeviceType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// Construct a ConnectedBluetoothDeviceType instance.
    public ConnectedBluetoothDeviceType()
    {
        macAddress = string.Empty;
        friendlyName = string.Empty;
    }
                   /// \brief MAC Address
               ///
               /// MAC address of BT Connection device.
               ///
private string macAddress;
/// Get/Set Mac address of this BTConnection device.
   public string MacAddress
    {
        get { return macAddress; }
        set { macAddress = value; }
    }
    
                   /// \brief Friendly Name
               ///
               /// Friendly name of the connected BT device. It may be the name of the ssid connected or the name of the device connected.
               ///
private string friendlyName;
/// Get/Set friendly name of device.
    public string FriendlyName
    {
        get { return friendlyName; }
        set { friendlyName = value; }
    }
    
    /// Marshalling size:
	///
	///  size of 32-bit int
	///+ size of the structure in wire bytes.
	///= size in wire bytes.
	///
    public int WireByteSize { get { 
        // Worked example: MAC "AA" and an empty friendly name give 4 + (2 + 4 + 1) + (0 + 4 + 1) =
        // 16 bytes. The UTF-8 byte count is used, not the character count, so multi-byte
        // characters enlarge the size.
        return /* size of 32-bit int */ 4
             /* size of member macAddress */ + ( System.Text.Encoding.UTF8.GetBytes(macAddress).Length + sizeof(int) + 1 )
             /* size of member friendlyName */ + ( System.Text.Encoding.UTF8.GetBytes(friendlyName).Length + sizeof(int) + 1 )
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
    public System.Type ValueType () { return typeof(BluetoothDevice.ConnectedBluetoothDeviceType); }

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

		// Every read checks against __indexLimit before touching __wireBytes, so a short buffer
		// returns false instead of throwing.
		if (__tempIndex + 4 > __indexLimit)
			return false;

		structSize = (int)__wireBytes[__tempIndex + 0] << 24;
		structSize |= (int)__wireBytes[__tempIndex + 1] << 16;
		structSize |= (int)__wireBytes[__tempIndex + 2] << 8;
		structSize |= (int)__wireBytes[__tempIndex + 3] << 0;
		__tempIndex += 4;
		// The leading size counts itself, so 4 or less cannot hold any member. A size past the
		// caller's limit means the buffer was cut short.
		if (structSize <= 4 || __index + structSize > __indexLimit)
			return false;
		// From here on the struct's own size is the limit, so member reads can never run into the
		// bytes of whatever follows it.
		__indexLimit = __index + structSize;
		
		uint member__size1;
		if (__tempIndex + 4 > __indexLimit)
		{
			// The struct ending exactly at a member boundary counts as success. Members not sent
			// keep the values they already had, which lets a shorter struct still unpack.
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

		// The length prefix counts the trailing null, so a declared length of 5 covers 4 text
		// bytes plus the terminator.
		if (__tempIndex + (long)member__size1 > __indexLimit)
			return false;

        // A length of 0 or 1 carries no text. Skipping the decode also avoids a negative count
        // when the length is 0.
        if (member__size1 > 1) {
            // Has at least one character, plus terminator.
            macAddress = System.Text.Encoding.UTF8.GetString(__wireBytes, __tempIndex, (int)member__size1 - 1);
        } else
        {
            // Is empty or just a terminator. i.e. an empty string. Don't do UTF-8 conversion.
            macAddress = string.Empty;
        }

        __tempIndex += (int)member__size1;
        uint member__size2;
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}

        member__size2 = (uint)__wireBytes[__tempIndex + 0] << 24;
        member__size2 |= (uint)__wireBytes[__tempIndex + 1] << 16;
        member__size2 |= (uint)__wireBytes[__tempIndex + 2] << 8;
        member__size2 |= (uint)__wireBytes[__tempIndex + 3] << 0;
        __tempIndex += 4;

		if (__tempIndex + (long)member__size2 > __indexLimit)
			return false;

        if (member__size2 > 1) {
            // Has at least one character, plus terminator.
            friendlyName = System.Text.Encoding.UTF8.GetString(__wireBytes, __tempIndex, (int)member__size2 - 1);
        } else
        {
            // Is empty or just a terminator. i.e. an empty string. Don't do UTF-8 conversion.
            friendlyName = string.Empty;
        }

        __tempIndex += (int)member__size2;
		// __index moves by the declared structSize, not by __tempIndex, so trailing bytes a newer
		// sender adds are skipped over.
		if (unpackResult)
            __index += structSize;
		return unpackResult;
	}


    /// Pack this structure for sending to the Bt Connection Device as part of
    /// a parameter block.
    ///
    /// \returns wire format packed structure.
    ///
    public byte[] PackWireBytes()
    {
        // The array is sized from WireByteSize. The private pack writes exactly that many bytes,
        // so the two must change together.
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
		// The caller must supply a __destination with at least WireByteSize bytes free from
		// __index. No bounds check is made here.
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
        
        
        var data_member__size1 = System.Text.Encoding.UTF8.GetBytes(macAddress);
        // The length sent includes the null terminator. This matches the unpack side, which strips
        // one byte.
        int member__size1 = data_member__size1.Length + 1;
        structBytes[__index++] = (byte)( member__size1 >> 24);
        structBytes[__index++] = (byte)( member__size1 >> 16);
        structBytes[__index++] = (byte)( member__size1 >> 8);
        structBytes[__index++] = (byte)( member__size1 >> 0);
        data_member__size1.CopyTo(structBytes, __index);
        __index += data_member__size1.Length;
        /* Terminating null character. */
        structBytes[__index++] = 0;

        var data_member__size2 = System.Text.Encoding.UTF8.GetBytes(friendlyName);
        int member__size2 = data_member__size2.Length + 1;
        structBytes[__index++] = (byte)( member__size2 >> 24);
        structBytes[__index++] = (byte)( member__size2 >> 16);
        structBytes[__index++] = (byte)( member__size2 >> 8);
        structBytes[__index++] = (byte)( member__size2 >> 0);
        data_member__size2.CopyTo(structBytes, __index);
        __index += data_member__size2.Length;
        /* Terminating null character. */
        structBytes[__index++] = 0;

	}

    /// Convert to JSON object
    ///
    public JsonNode ToJson()
    {
        return new JsonObject() {
            { "macAddress", macAddress },
            { "friendlyName", friendlyName },
        };
    }

    /// Unpack from JSON object
    ///
    public void FromJson(JsonNode jvalue) {
        // A missing key or a JSON null leaves null in the field. WireByteSize and packing would
        // then fail on UTF8.GetBytes.
        macAddress = (string )jvalue["macAddress"]!;
        friendlyName = (string )jvalue["friendlyName"]!;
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

        // The value is cast without a type check, so passing another IBAWireStructMarshalingClass
        // type throws InvalidCastException instead of returning false.
        var otherValue = (BluetoothDevice.ConnectedBluetoothDeviceType)(object)__otherObj;
            if (macAddress != otherValue.macAddress) {
                // macAddress not ValueEquals
                return false;
            }
            if (friendlyName != otherValue.friendlyName) {
                // friendlyName not ValueEquals
                return false;
            }

        // True - value equals.
        return true;
    }
}
}
