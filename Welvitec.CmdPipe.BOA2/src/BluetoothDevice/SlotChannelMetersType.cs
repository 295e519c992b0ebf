using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
/// \brief Slot Channel Meters type
///
public sealed class SlotChannelMetersType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// Construct a SlotChannelMetersType instance.
    public SlotChannelMetersType()
    {
        slot = 0;
        channel = 0;
        _value = new BluetoothDevice.InputMeters();
    }
                   /// \brief Slot
               ///
               /// Slot Number
               ///
private uint slot;
/// Get/Set Slot Number.
    public uint Slot
    {
        get { return slot; }
        set { slot = value; }
    }
    
                   /// \brief Channel
               ///
               /// Channel Number
               ///
private uint channel;
/// Get/Set Channel Number.
    public uint Channel
    {
        get { return channel; }
        set { channel = value; }
    }
    
               /// \brief _Value
               ///
               /// Input Meters Value Type
               ///
private readonly BluetoothDevice.InputMeters _value;
/// Get InputMeters object structure that may be updated.
    public BluetoothDevice.InputMeters Value
    {
        get { return _value; }
    }

    ///	Marshalling size:
	///
	///  size of 32-bit int
	///+ size of the structure.
	///= total marshalling size of the structure.
	///
    public int WireByteSize { get { return 20; } }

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
    public System.Type ValueType () { return typeof(BluetoothDevice.SlotChannelMetersType); }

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
    ///								(in: __index), one after the last byte unpacked (out: __index).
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
		if (structSize <= 4 || __index + structSize > __indexLimit)
			return false;
		// The nested InputMeters unpack receives this struct's end as its limit, so it cannot read
		// past this struct.
		__indexLimit = __index + structSize;

        if (__tempIndex + 4 > __indexLimit)
        {
            unpackResult = __tempIndex == __indexLimit;
            if (unpackResult)
                __index += structSize;
            return unpackResult;
        }

        slot = (uint)__wireBytes[__tempIndex + 0] << 24;
        slot |= (uint)__wireBytes[__tempIndex + 1] << 16;
        slot |= (uint)__wireBytes[__tempIndex + 2] << 8;
        slot |= (uint)__wireBytes[__tempIndex + 3] << 0;

		__tempIndex += 4;
		if (__tempIndex + 4 > __indexLimit)
		{
			unpackResult = __tempIndex == __indexLimit;
			if (unpackResult)
				__index += structSize;
			return unpackResult;
		}

        channel = (uint)__wireBytes[__tempIndex + 0] << 24;
        channel |= (uint)__wireBytes[__tempIndex + 1] << 16;
        channel |= (uint)__wireBytes[__tempIndex + 2] << 8;
        channel |= (uint)__wireBytes[__tempIndex + 3] << 0;

		__tempIndex += 4;
		// A struct ending after channel is complete. The nested meters value keeps its previous
		// state.
		if (__tempIndex == __indexLimit)
		{
			__index += structSize;
			return true;
		}

		// The nested unpack moves only __tempIndex. __index still advances by this struct's
		// declared size, so gaps after the nested block are skipped.
		if (!_value.UnpackWireBytes(__wireBytes, ref __tempIndex, __indexLimit))
			unpackResult = false;

        if (unpackResult)
            __index += structSize;
        return unpackResult;
    }
    
	/// Pack this structure into a new byte array.
	///
	/// \return a new byte[] array containing the packed structure.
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
	/// \param[in] __destination - where to pack the structure into.
	/// \param[in,out] __index - the index of the byte after the last packed.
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

        structBytes[__index++] = (byte)( slot >> 24);
        structBytes[__index++] = (byte)( slot >> 16);
        structBytes[__index++] = (byte)( slot >> 8);
        structBytes[__index++] = (byte)( slot >> 0);

        structBytes[__index++] = (byte)( channel >> 24);
        structBytes[__index++] = (byte)( channel >> 16);
        structBytes[__index++] = (byte)( channel >> 8);
        structBytes[__index++] = (byte)( channel >> 0);

        // The nested struct writes its own 4-byte size header, 8 bytes in total, which completes
        // the 20 bytes from WireByteSize.
        _value.PackWireBytes(structBytes, ref __index);
    }

    /// Convert to JSON object
    ///
    public JsonNode ToJson()
    {
        return new JsonObject() {
            { "slot", slot },
            { "channel", channel },
            { "_value", _value.ToJson() },
        };
    }

    /// Unpack from JSON object
    ///
    public void FromJson(JsonNode jvalue) {
        slot = (uint )jvalue["slot"]!;
        channel = (uint )jvalue["channel"]!;
        // _value is readonly and filled in place. A missing "_value" key passes null here, and
        // InputMeters.FromJson would then throw.
        _value.FromJson(jvalue["_value"]);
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

        var otherValue = (BluetoothDevice.SlotChannelMetersType)(object)__otherObj;
            if (slot != otherValue.slot) {
                // slot not ValueEquals
                return false;
            }
            if (channel != otherValue.channel) {
                // channel not ValueEquals
                return false;
            }
            // This comparison delegates to InputMeters.ValueEquals, so it compares the peak flag
            // rather than object identity.
            if (!this._value.ValueEquals(otherValue._value)) {
                // _value not ValueEquals
                return false;
            }

        // True - value equals.
        return true;
    }
}
}
