using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.FilterDefs;

namespace Welvitec.CmdPipe.BOA2.CrossoverInterface
{
/// <summary>
/// <para>
/// PerFilterAttrs is a C# structure class with C# equivalent of the C++ struct.
/// </para>
/// <para>
/// PerFilterAttrs class supports marshaling to and from its packed
/// wire byte form and C# to and from its JSON representation.
/// </para>
/// </summary>
[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1123:Do not place regions within elements")]
public sealed class PerFilterAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
#region Constructors/Destructors

    /// <summary>
    /// Starts at frequency 0 with a fresh FilterTypeSlope, so a default instance packs to a full
    /// 20-byte body.
    /// </summary>
    public PerFilterAttrs()
    {
        frequency = 0.0f;
        typeSlope = new FilterDefs.FilterTypeSlope();
    }

#endregion // Constructors/Destructors

#region Public Properties

    /// <summary>
    /// Frequency travels on the wire as a 4-byte big-endian IEEE single and in JSON as a number.
    /// </summary>
    public float    Frequency
    {
        get { return frequency; }
        set { frequency = value; }
    }
    /// <summary>
    /// Read-only reference: callers change the slope by mutating this instance, which stays owned
    /// by this object and is never replaced, not even by FromJson.
    /// </summary>
    public FilterDefs.FilterTypeSlope    TypeSlope
    {
        get { return typeSlope; }
    }


#endregion // Public Properties

#region Base Class Method Overrides

#region ITypedClass Method Implementations
    /// <summary>
    /// ValueType provides a callable way to determine the type of an object.
    /// </summary>
    public Type ValueType() { return typeof(PerFilterAttrs); }
    /// <summary>
    /// Returns this same instance, not a copy, so changes made through the result show up here.
    /// </summary>
    public object AsValue() {
        return this;
    }
#endregion // ITypedClass Method Implementations

#region IBAWireStructMarshalingClass Method Implementations
    /// <summary>
    /// Property that returns number of bytes this object consumes on the wire.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:Elements should appear in the correct order")]
    public int WireByteSize { get { return kWIRESIZE; } }
    /// <summary>
    /// Always true: the packed size is fixed at kWIRESIZE no matter what the field values are.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }
///
/// <summary>
/// <para>
/// UnpackWireBytes(byte[] __wireBytes, int __index, int __indexLimit): Unpacks this PerFilterAttrs.
/// </para>
/// <para>
/// The specification for this PerFilterAttrs is read out of the supplied __wireBytes starting
/// at the __index location.  After this method returns, __index is updated to the byte
/// immediately following this PerFilterAttrs specification.  For example, if PerFilterAttrs
/// is the only body in the supplied __wireBytes, then after this method returns, __index will
/// be set to the size of the __wireBytes.
/// </para>
/// </summary>
///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Reads from offset 0 and lets the whole array be the limit; the updated index is thrown
        // away.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves forward by the size read from the header, not by the bytes actually
    /// decoded, so unknown trailing fields from a larger sender are skipped. On failure __index is
    /// left where it was.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;

        // Fewer than 4 bytes left for the size header makes the whole unpack fail with nothing
        // read.
        bool __boolResult = (__currentIndex + kHEADERSIZE) <= __indexLimit;

        if(__boolResult) {
            // The __structSize represents the number of bytes the packed PerFilterAttrs structure takes
            // up on the wire;  it always appears at the beginning of the structure's packed byte array.
            __structSize |= __wireBytes[__currentIndex++] << 24;
            // The header is a big-endian 32-bit signed size; a top byte of 0x80 or more makes it
            // negative, and the <= kHEADERSIZE test below turns that down.
            __structSize |= __wireBytes[__currentIndex++] << 16;
            __structSize |= __wireBytes[__currentIndex++] << 8;
            __structSize |= __wireBytes[__currentIndex++];


            // Boundary checking.  A __structSize that is short changes the alignment of
            // all members following.  There must be at least __structSize bytes left in __wireBytes.
            if(__structSize <= kHEADERSIZE || __index + __structSize > __indexLimit)
                return false;

            // From here on every field must fit inside this body, so a nested field cannot read
            // into the next struct.
            __indexLimit = __index + __structSize;

            // A body that stops right after the header is accepted and the fields keep their
            // current values; a partial field (1 to 3 bytes) is rejected.
            if(__currentIndex + 4 > __indexLimit) {
                // Only a body that ends exactly at a field boundary counts as a shorter struct;
                // anything else is misaligned.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, float.
            byte[] __floatWire = new byte[4];
            // Flip the big-endian wire bytes into the order BitConverter expects. This assumes a
            // little-endian host, because BitConverter uses host order.
            __floatWire[0] = __wireBytes[__currentIndex + 3];
            __floatWire[1] = __wireBytes[__currentIndex + 2];
            __floatWire[2] = __wireBytes[__currentIndex + 1];
            __floatWire[3] = __wireBytes[__currentIndex + 0];
            frequency = BitConverter.ToSingle(__floatWire, 0);
            __currentIndex += 4;


            // A body that ends after frequency leaves typeSlope unchanged, so a shorter sender
            // still decodes.
            if(__currentIndex == __indexLimit) {
                __index += __structSize;
                return true;
            }

            // The nested slope reads its own size header and is bounded by this body's limit.
            if(!typeSlope.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                { return false; }

        }

        // Only reached when every present field decoded; early returns handle their own index
        // advance.
        if(__boolResult) {
            // Point this PerFilterAttrs's body to the next PerFilterAttrs body, if any,
            // by consuming all of this PerFilterAttrs's body as specified by __structSize.
            // The contract specifies that this is the case only when unpack succeeds.
            __index += __structSize;
        }
        return __boolResult;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(): Packs the present state of this PerFilterAttrs object.
    /// </para>
    /// <para>
    /// The PerFilterAttrs object specification is packed into a wire byte array and returned.
    /// </para>
    /// </summary>
    public byte[] PackWireBytes()
    {
        // A fixed 20 bytes: a 4-byte header, a 4-byte float, and 12 bytes for the nested
        // FilterTypeSlope, which itself carries its own header.
        int __structSize = kWIRESIZE;

        // Allocate a byte array large enough to pack this PerFilterAttrs.
        byte[] __destination = new byte[__structSize];

        // Pack the PerFilterAttrs contents into the contiguous byte array.
        int __indexer = 0;
        // The index goes to a local, so the caller only gets the array back.
        PackWireBytes(__destination, ref __indexer, __structSize);

        // Return the packed PerFilterAttrs.
        return __destination;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(byte[] __destination, int __index): Packs the present state of this PerFilterAttrs object.
    /// </para>
    /// <para>
    /// The state of this object is packed into the supplied __destination byte array.
    /// When this method returns, __index will point immediately beyond
    /// the last packed byte of this PerFilterAttrs object specification.
    /// </para>
    /// <note>
    /// It is expected that the supplied byte array, __destination, is large enough to
    /// contain the entire PerFilterAttrs object specification.
    /// </note>
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The header always holds WireByteSize; the caller has to make sure 20 bytes are free at
        // __index, because no bounds check is made here.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Field order here must match UnpackWireBytes exactly: size header, frequency, then typeSlope.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Pack the number of bytes this PerFilterAttrs object consumes.
        __destination[__index++] = (byte)(__structSize >> 24);
        // Big-endian size; 20 packs as 00 00 00 14.
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Pack basic type, float.
        byte[] __floatWire = BitConverter.GetBytes(frequency);
        // Bytes are reversed to make them big-endian, which matches the swap done on unpack on a
        // little-endian host.
        __destination[__index++] = __floatWire[3];
        __destination[__index++] = __floatWire[2];
        __destination[__index++] = __floatWire[1];
        __destination[__index++] = __floatWire[0];

        // The nested struct writes its own header and moves __index past its bytes.
        typeSlope.PackWireBytes(__destination, ref __index);
    }
#endregion // IBAWireStructMarshalingClass Method Implementations

#region IBAJsonObject Method Implementations
    /// <summary>
    /// Pack this values into a Json node for JSON marshaling.
    /// </summary>
    /// <remarks>
    /// The json stream includes these elements:
    ///      "name" - appears only when this is an object child.
    ///      "obj_type" - always contains the name of the class
    ///      <list type="">
    ///          <listheader>
    ///              <term>member-name</term>
    ///              <description>type</description>
    ///          </listheader>
    ///          <item>
    ///              <term>frequency</term>
    ///              <description>float</description>
    ///          </item>
    ///          <item>
    ///              <term>typeSlope</term>
    ///              <description>FilterDefs.FilterTypeSlope</description>
    ///          </item>
    ///      </list>
    /// </remarks>
    public JsonNode ToJson()
    {
        // The JSON keys here are the camel-case field names, and FromJson reads the same names, so
        // renaming one breaks round-trips.
        var jNode = new JsonObject {
            { "frequency", this.frequency },
            { "typeSlope", this.typeSlope.ToJson() }
        };

        return jNode;
    }

    /// <summary>
    /// Unpack a JSON node into this instance.
    /// </summary>
    /// <remarks>
    /// Unlike normal construction this will unpack a Json node
    /// into a existing instance.
    /// </remarks>
    public void FromJson(JsonNode jvalue)
    {
        // A missing "frequency" key gives null and the explicit cast then throws; the ! only
        // silences the compiler.
        this.frequency = (float)(jvalue["frequency"])!;
        // Fills the existing typeSlope in place instead of replacing it.
        this.typeSlope.FromJson(jvalue["typeSlope"]!);

    }
#endregion // IBAJsonObject Method Implementations

#region IValueEquals Method Implementations
    /// <summary>
    /// Equal means the same frequency and an equal slope; a null argument returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // The hard cast throws InvalidCastException when the argument is some other wire class.
        PerFilterAttrs __perFilterAttrsRHS = (PerFilterAttrs)__otherObj;
        // Exact float comparison: NaN never equals itself, and 0.0 equals -0.0.
        if(this.frequency != __perFilterAttrsRHS.frequency) return false;
        if(!this.typeSlope.ValueEquals(__perFilterAttrsRHS.typeSlope)) return false;

        return true;
    }
#endregion // IValueEquals Method Implementations

#endregion // Base Class Method Overrides

    private float    frequency;
    /// <summary>
    /// Readonly reference keeps the nested slope object shared with TypeSlope callers for the
    /// object's whole life.
    /// </summary>
    private readonly FilterDefs.FilterTypeSlope    typeSlope;

    /// <summary>
    /// Constants required by all classes based on IBAWireStructMarshalingClass interface.
    /// </summary>
    private const int     kHEADERSIZE = 4;
    /// <summary>
    /// Header 4 + float 4 + nested slope 12 = 20; it has to change together with FilterTypeSlope's
    /// packed size.
    /// </summary>
    private const int     kWIRESIZE = 20;
}

}
