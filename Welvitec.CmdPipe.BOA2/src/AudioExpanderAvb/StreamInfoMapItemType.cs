using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb {
/// <summary>
/// Type: StreamInfoMapItemType - Pairing of StreamHandleType with StreamInfoType.
/// </summary>
public sealed class StreamInfoMapItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

    private ushort handle;
    private readonly StreamInfoType info;

    public StreamInfoMapItemType() {
        this.handle = 0;
        this.info = new StreamInfoType();
    }

    public ushort Handle { get { return this.handle; } set { handle = value; } }
    public StreamInfoType Info { get { return this.info; } }

    public int WireByteSize {
        get {
            // Fixed part is the 4-byte size prefix plus the 2-byte handle; info brings its own
            // size prefix inside its WireByteSize.
            int __totalSize = 6;
            __totalSize += this.info.WireByteSize;
            return __totalSize;
        }
    }
    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() { return this.GetType(); }
    public System.Object AsValue() {
        return this;
    }

    /// <summary>
    /// Unpacks the WireBytes into this object
    /// </summary>
    /// <param name="__wireBytes">Incoming data to be used to fill the properties of this object.</param>
    /// <returns>true if the WireBytes were properly unpacked</returns>
    public bool UnpackWireBytes(byte[] __wireBytes) {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Unpacks the WireBytes into this object
    /// </summary>
    /// <param name="__wireBytes">Incoming data to be used to fill the properties of this object.</param>
    /// <param name="__index">Zero-based index of the first byte in the array to be read for the marshaling.</param>
    /// <param name="__indexLimit">This limit is 1 greater than the highest index that is allowed to be read for the marshaling.</param>
    /// <returns>true if the WireBytes were properly unpacked</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        // Copy the currentIndex to the localIndex
        int __currentIndex = __index;

        int __varLenStructSize = 0;
        bool __returnStatus = true;
    
        if ((__currentIndex+4) > __indexLimit) { 
            return false; 
        }
        __varLenStructSize = (int)(((__wireBytes[__currentIndex+0] << 24) | 
            (__wireBytes[__currentIndex+1] << 16) |
            (__wireBytes[__currentIndex+2] << 8) | 
            (__wireBytes[__currentIndex+3])));
        __currentIndex = __currentIndex + 4;
        // The size prefix counts itself, so a value of 4 or less leaves no room for members.
        if ((__varLenStructSize <= 4) || ((__index + __varLenStructSize) > __indexLimit)) {
            return false;
        }
        // Reads are narrowed to this struct so info cannot run past its end.
        __indexLimit = __index + __varLenStructSize;

        __returnStatus = __UnpackMembers(__wireBytes, __currentIndex, __indexLimit);

        // If the members were unpacked then it has been a successful unmarshaling
        // so we update the real index and return the report.
        if (__returnStatus) {
            // The caller's index advances by the declared size, skipping any bytes the members
            // left unread.
            __index = __index + __varLenStructSize;
        }
        return __returnStatus;
    }

    private bool __UnpackMembers(byte[] __wireBytes, int __currentIndex, int __indexLimit) {
        if ((__currentIndex+2) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.handle = (ushort) ((__wireBytes[__currentIndex] << 8) |
            (__wireBytes[__currentIndex + 1]));
        __currentIndex += 2;
        // A struct holding only the handle is accepted and info keeps its current contents.
        if (__currentIndex == __indexLimit) {
            return true;
        }
        // info checks its own size prefix against the narrowed limit.
        if (!this.info.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            return false;

        return true;
    }

    public byte[] PackWireBytes() {
        int __structSize = this.WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = (byte)(this.handle >> 8);
        __destination[__index++] = (byte)(this.handle);
        // info writes its own size prefix, so this struct's size is the 6 fixed bytes plus info's
        // full size.
        this.info.PackWireBytes(__destination, ref __index);
    }

    public JsonNode ToJson() {
        return new JsonObject {
            { "handle", this.handle },
            { "info", this.info.ToJson() }
        };
    }

    public void FromJson(JsonNode jvalue) {
        this.handle = (ushort) jvalue["handle"];
        // info is filled in place, not replaced, because the field is readonly.
        this.info.FromJson(jvalue["info"]);
    }


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) { return false; }
        StreamInfoMapItemType __theOther = (StreamInfoMapItemType) __otherObj;
        if (this.handle != __theOther.handle) { return false; }
        if (!(this.info.ValueEquals(__theOther.info))) { return false; }
        return true;
    }
}

}
