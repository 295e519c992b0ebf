using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
/// \brief Input Meters type
///
/// Input Meters Value Type
///
public sealed class InputMeters: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// Construct a InputMeters instance.
    public InputMeters()
    {
        peak = false;
    }
                   /// \brief Input Level Meter Peak?
               ///
               /// Input Level Peak.
               ///
private bool peak;
/// Get/Set true for peak input. 
    public bool Peak
    {
        get { return peak; }
        set { peak = value; }
    }
    
    ///	Marshalling size: 
	///
	///  size of 32-bit int
	///+ size of the structure.
	///= total marshalling size of the structure.
	///
    public int WireByteSize { get { return 8; } }

	/// Is the size of the instances constant?
	///
	/// Constant objects are ones which do not use strings, vectors, or models. These
	/// objects always unpack or pack the same number of bytes every time.
	///
	/// Returns 0 if false, 1 if true.
	///
	public bool SizeIsConstant { get { return true; } }

    /// Return the Codex name of this class.
    ///
    public System.Type ValueType () { return typeof(InputMeters); }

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
        return UnpackWireBytes(__wireBytes, ref  __index, __wireBytes.Length);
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
    ///								(in: __index), one after the last byte unpacked (out: __index)
    /// \param[in] __indexLimit - the limiting index for __wireBytes that may be unpacked.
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
		// This size is read from the data and not compared to 8. A larger declared size is
		// accepted and its extra bytes are skipped.
		if (structSize <= 4 || __index + structSize > __indexLimit)
			return false;
		__indexLimit = __index + structSize;
		
		// A struct that holds only its size header leaves peak unchanged and still succeeds.
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}

        peak = false;
        // Any non-zero byte of the four sets peak. Packing only ever writes 0 or 1 in the last
        // byte.
        peak = peak || (__wireBytes[__tempIndex + 0] != 0);
        peak = peak || (__wireBytes[__tempIndex + 1] != 0);
        peak = peak || (__wireBytes[__tempIndex + 2] != 0);
        peak = peak || (__wireBytes[__tempIndex + 3] != 0);

		__tempIndex += 4;
		if (unpackResult)
            __index += structSize;
		return unpackResult;
	}
    
	/// Pack this structure into a new byte array.
	///
	/// \return a byte[] containing the packed form.
	///
    public byte[] PackWireBytes()
    {
        int structSize = WireByteSize;
        var	structBytes = new byte[structSize];
        int	tempIndex = 0;

		PackWireBytes(structBytes, ref tempIndex, structSize);
     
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
	/// \param[in] structBytes - where to pack the structure into.
	/// \param[in,out] __index - the index of the byte after the last packed.
	///
	private void PackWireBytes(byte[] structBytes, ref int __index, int structSize)
	{
        structBytes[__index++] = (byte)( structSize >> 24);
        structBytes[__index++] = (byte)( structSize >> 16);
        structBytes[__index++] = (byte)( structSize >> 8);
        structBytes[__index++] = (byte)( structSize >> 0);

        // High three bytes of the 4-byte big-endian bool. They are always zero.
        structBytes[__index++] = 0;
        structBytes[__index++] = 0;
        structBytes[__index++] = 0;


        if (peak != false)
            structBytes[__index] = 1;
        else
            structBytes[__index] = 0;
        __index += 1;

	}

    /// Convert to JSON object
    ///
    public JsonNode ToJson()
    {
        return new JsonObject() {
            { "peak", peak },
        };
    }

    /// Unpack from JSON object
    ///
    public void FromJson(JsonNode jvalue) {
        peak = (bool )jvalue["peak"]!;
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

        // This cast throws if __otherObj is not an InputMeters.
        var otherValue = (BluetoothDevice.InputMeters)(object)__otherObj;
            if (peak != otherValue.peak) {
                // peak not ValueEquals
                return false;
            }

        // True - value equals.
        return true;
    }
}
}
