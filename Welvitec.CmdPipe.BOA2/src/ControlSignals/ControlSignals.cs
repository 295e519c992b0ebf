using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.SmallDataStore;

namespace Welvitec.CmdPipe.BOA2.ControlSignals
{
/// <summary>
/// <para>
/// RouteStatus is a C# structure class with C# equivalent of the C++ struct.
/// </para>
/// <para>
/// RouteStatus class supports marshaling to and from its packed
/// wire byte form and C# to and from its JSON representation.
/// </para>
/// </summary>
[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1123:Do not place regions within elements")]
public sealed class RouteStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
#region Constructors/Destructors

    /// <summary>
    /// The id starts at 0 and the state at INVALID_ROUTESTATE until set or decoded.
    /// </summary>
    public RouteStatus()
    {
        id = 0;
        state = RouteState.INVALID_ROUTESTATE;
    }

#endregion // Constructors/Destructors

#region Public Properties

    /// <summary>
    /// Sent as a big-endian unsigned 32-bit value.
    /// </summary>
    public    uint    Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// Sent as a 32-bit signed value on the wire and as the enum member name in JSON.
    /// </summary>
    public    RouteState    State
    {
        get { return state; }
        set { state = value; }
    }


#endregion // Public Properties

#region Base Class Method Overrides

#region ITypedClass Method Implementations
    /// <summary>
    /// ValueType provides a callable way to determine the type of an object.
    /// </summary>
    public Type ValueType() { return typeof(RouteStatus); }
    /// <summary>
    /// Returns this same instance, not a copy.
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
    /// Always true: packs to 12 bytes no matter what the values are.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }
///
/// <summary>
/// <para>
/// UnpackWireBytes(byte[] __wireBytes, int __index, int __indexLimit): Unpacks this RouteStatus.
/// </para>
/// <para>
/// The specification for this RouteStatus is read out of the supplied __wireBytes starting
/// at the __index location.  After this method returns, __index is updated to the byte
/// immediately following this RouteStatus specification.  For example, if RouteStatus
/// is the only body in the supplied __wireBytes, then after this method returns, __index will
/// be set to the size of the __wireBytes.
/// </para>
/// </summary>
///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Treats the whole array as one RouteStatus starting at offset 0.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves by the header size, so extra trailing bytes from a newer sender are
    /// skipped; on failure it does not move.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;

        // Fewer than 4 bytes left means failure with nothing changed.
        bool __boolResult = (__currentIndex + kHEADERSIZE) <= __indexLimit;

        if(__boolResult) {
            // The __structSize represents the number of bytes the packed RouteStatus structure takes
            // up on the wire;  it always appears at the beginning of the structure's packed byte array.
            __structSize |= __wireBytes[__currentIndex++] << 24;
            // The big-endian header builds a signed int; sizes of 0x80000000 and up come out
            // negative and get rejected below.
            __structSize |= __wireBytes[__currentIndex++] << 16;
            __structSize |= __wireBytes[__currentIndex++] << 8;
            __structSize |= __wireBytes[__currentIndex++];


            // Boundary checking.  A __structSize that is short changes the alignment of
            // all members following.  There must be at least __structSize bytes left in __wireBytes.
            if(__structSize <= kHEADERSIZE || __index + __structSize > __indexLimit)
                return false;

            // Later field reads are held inside this body.
            __indexLimit = __index + __structSize;

            // A body with only a header keeps the current field values; a partial field fails.
            if(__currentIndex + 4 > __indexLimit) {
                // A leftover of 1 to 3 bytes is a misaligned body, so it is rejected.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, unsigned.
            id = (uint)__wireBytes[__currentIndex]<<24;
            // Cast to uint before shifting so the top byte lands in bit 31 without a sign issue.
            id |= (uint)__wireBytes[__currentIndex+1]<<16;
            id |= (uint)__wireBytes[__currentIndex+2]<<8;
            id |= (uint)__wireBytes[__currentIndex+3];
            // Four bytes of id read; the state needs another full four.
            __currentIndex += 4;

            // A body that ends after id keeps the current state.
            if(__currentIndex + 4 > __indexLimit) {
                // 1 to 3 bytes left after id means a truncated state field.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic enum type.
            state = (RouteState)
                ( (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) |
                  (__wireBytes[__currentIndex+2]<<8) | (__wireBytes[__currentIndex+3]) );
            // No range check: any 32-bit value becomes a RouteState, even one with no named
            // member.
            __currentIndex += 4;

        }

        // Reached only when every field present in the body decoded.
        if(__boolResult) {
            // Point this RouteStatus's body to the next RouteStatus body, if any,
            // by consuming all of this RouteStatus's body as specified by __structSize.
            // The contract specifies that this is the case only when unpack succeeds.
            __index += __structSize;
        }
        return __boolResult;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(): Packs the present state of this RouteStatus object.
    /// </para>
    /// <para>
    /// The RouteStatus object specification is packed into a wire byte array and returned.
    /// </para>
    /// </summary>
    public byte[] PackWireBytes()
    {
        // A fixed 12 bytes: header 4 + id 4 + state 4.
        int __structSize = kWIRESIZE;

        // Allocate a byte array large enough to pack this RouteStatus.
        byte[] __destination = new byte[__structSize];

        // Pack the RouteStatus contents into the contiguous byte array.
        int __indexer = 0;
        // The local index is thrown away; the returned array is always exactly 12 bytes.
        PackWireBytes(__destination, ref __indexer, __structSize);

        // Return the packed RouteStatus.
        return __destination;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(byte[] __destination, int __index): Packs the present state of this RouteStatus object.
    /// </para>
    /// <para>
    /// The state of this object is packed into the supplied __destination byte array.
    /// When this method returns, __index will point immediately beyond
    /// the last packed byte of this RouteStatus object specification.
    /// </para>
    /// <note>
    /// It is expected that the supplied byte array, __destination, is large enough to
    /// contain the entire RouteStatus object specification.
    /// </note>
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The caller has to make sure 12 bytes are free at __index; no bounds check is made.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Write order must match unpack: header, id, state.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Pack the number of bytes this RouteStatus object consumes.
        __destination[__index++] = (byte)(__structSize >> 24);
        // 12 packs as 00 00 00 0C.
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Pack basic type, unsigned.
        __destination[__index++] = (byte)(id>>24);
        // Big-endian, most significant byte first.
        __destination[__index++] = (byte)(id>>16);
        __destination[__index++] = (byte)(id>>8);
        __destination[__index++] = (byte)id;

        // Pack basic enum type.  Note: enums are signed and of either 16 or 32 bits.
        __destination[__index++] = (byte)((int)state >> 24);
        // Cast through int so negative enum values keep their two's-complement bytes.
        __destination[__index++] = (byte)((int)state >> 16);
        __destination[__index++] = (byte)((int)state >> 8);
        __destination[__index++] = (byte)(int)state;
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
    ///              <term>id</term>
    ///              <description>uint</description>
    ///          </item>
    ///          <item>
    ///              <term>state</term>
    ///              <description>ControlSignals.RouteState</description>
    ///          </item>
    ///      </list>
    /// </remarks>
    public JsonNode ToJson()
    {
        // The state is written by name, so the JSON survives changes to the numeric values but not
        // renamed members.
        var jNode = new JsonObject {
            { "id", this.id },
            { "state", this.state.ToString() }
        };

        // No "obj_type" or "name" keys are added here; only id and state are written.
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
        // A missing or non-numeric "id" throws; a negative or oversized number fails the uint
        // conversion.
        this.id = (uint)(jvalue["id"])!;
        // Case-sensitive parse of the member name; an unknown name throws ArgumentException. A
        // numeric string also parses, even when it is undefined.
        this.state = (RouteState)Enum.Parse(typeof(RouteState),jvalue["state"]!.ToString()!);

    }
#endregion // IBAJsonObject Method Implementations

#region IValueEquals Method Implementations
    /// <summary>
    /// Compares id and state; null returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // Throws when the argument is not a RouteStatus.
        RouteStatus __routeStatusRHS = (RouteStatus)__otherObj;
        if(this.id != __routeStatusRHS.id) return false;
        if(this.state != __routeStatusRHS.state) return false;

        return true;
    }
#endregion // IValueEquals Method Implementations

#endregion // Base Class Method Overrides

    private uint    id;
    private RouteState    state;

    /// <summary>
    /// Constants required by all classes based on IBAWireStructMarshalingClass interface.
    /// </summary>
    private const int     kHEADERSIZE = 4;
    /// <summary>
    /// Header 4 + id 4 + state 4.
    /// </summary>
    private const int     kWIRESIZE = 12;
}

/// <summary>
/// <para>
/// ConfigFile is a C# structure class with C# equivalent of the C++ struct.
/// </para>
/// <para>
/// ConfigFile class supports marshaling to and from its packed
/// wire byte form and C# to and from its JSON representation.
/// </para>
/// </summary>
[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1123:Do not place regions within elements")]
public sealed class ConfigFile : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
#region Constructors/Destructors

    /// <summary>
    /// Begins with an empty route list, which still packs a zero item count.
    /// </summary>
    public ConfigFile()
    {
        version = 0;
        unit = 0;
        routes = new List<Route>();

    }

#endregion // Constructors/Destructors

#region Public Properties

    /// <summary>
    /// Signed on the wire, big-endian.
    /// </summary>
    public int    Version
    {
        get { return version; }
        set { version = value; }
    }
    public uint    Unit
    {
        get { return unit; }
        set { unit = value; }
    }
    /// <summary>
    /// Read-only reference; callers add or remove routes in this list, and unpack or FromJson
    /// append to it.
    /// </summary>
    public List<Route>    Routes
    {
        get { return routes; }
    }


#endregion // Public Properties

#region Base Class Method Overrides

#region ITypedClass Method Implementations
    /// <summary>
    /// ValueType provides a callable way to determine the type of an object.
    /// </summary>
    public Type ValueType() { return typeof(ConfigFile); }
    /// <summary>
    /// Returns this same instance.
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
    public int WireByteSize
    {
        // Example: 3 routes come to 12 + 3*36 + 4 = 124 bytes.
        get {
            // Header 4 + version 4 + unit 4.
            int size = kFIXEDSIZE;
            // Size of the routes.
            size += (routes.Count * Route.kWIRESIZE) + kBODYARRAYSIZE;
            return size;
        }
    }
    /// <summary>
    /// False because the size grows with the number of routes.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }
///
/// <summary>
/// <para>
/// UnpackWireBytes(byte[] __wireBytes, int __index, int __indexLimit): Unpacks this ConfigFile.
/// </para>
/// <para>
/// The specification for this ConfigFile is read out of the supplied __wireBytes starting
/// at the __index location.  After this method returns, __index is updated to the byte
/// immediately following this ConfigFile specification.  For example, if ConfigFile
/// is the only body in the supplied __wireBytes, then after this method returns, __index will
/// be set to the size of the __wireBytes.
/// </para>
/// </summary>
///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Routes decoded from the array are appended to whatever is already in Routes.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves by the header size; a failure partway through can leave some routes
    /// already appended.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;

        // At least 4 bytes are needed for the size header.
        bool __boolResult = (__currentIndex + kHEADERSIZE) <= __indexLimit;

        if(__boolResult) {
            // The __structSize represents the number of bytes the packed ConfigFile structure takes
            // up on the wire;  it always appears at the beginning of the structure's packed byte array.
            __structSize |= __wireBytes[__currentIndex++] << 24;
            // Big-endian signed size; negative values fail the check below.
            __structSize |= __wireBytes[__currentIndex++] << 16;
            __structSize |= __wireBytes[__currentIndex++] << 8;
            __structSize |= __wireBytes[__currentIndex++];


            // Boundary checking.  A __structSize that is short changes the alignment of
            // all members following.  There must be at least __structSize bytes left in __wireBytes.
            if(__structSize <= kHEADERSIZE || __index + __structSize > __indexLimit)
                return false;

            // The routes sequence is bounded by this body and not by the outer buffer.
            __indexLimit = __index + __structSize;

            // A header-only body leaves version, unit and routes untouched.
            if(__currentIndex + 4 > __indexLimit) {
                // A truncated version field fails.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, int.
            version = __wireBytes[__currentIndex]<<24;
            // Signed int built from big-endian bytes; the top byte sets the sign.
            version |= __wireBytes[__currentIndex+1]<<16;
            version |= __wireBytes[__currentIndex+2]<<8;
            version |= __wireBytes[__currentIndex+3];
            __currentIndex += 4;

            // A body that ends after version leaves unit and routes alone.
            if(__currentIndex + 4 > __indexLimit) {
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, unsigned.
            unit = (uint)__wireBytes[__currentIndex]<<24;
            unit |= (uint)__wireBytes[__currentIndex+1]<<16;
            unit |= (uint)__wireBytes[__currentIndex+2]<<8;
            unit |= (uint)__wireBytes[__currentIndex+3];
            __currentIndex += 4;

            // A body that ends after unit has no sequence at all, and that is still a success.
            if(__currentIndex == __indexLimit) {
                __index += __structSize;
                return true;
            }

            // Routes are appended, not replaced; clear the list first to avoid duplicates when
            // decoding again.
            if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, routes))
                { return false; }

        }

        // Only after all present fields succeeded.
        if(__boolResult) {
            // Point this ConfigFile's body to the next ConfigFile body, if any,
            // by consuming all of this ConfigFile's body as specified by __structSize.
            // The contract specifies that this is the case only when unpack succeeds.
            __index += __structSize;
        }
        return __boolResult;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(): Packs the present state of this ConfigFile object.
    /// </para>
    /// <para>
    /// The ConfigFile object specification is packed into a wire byte array and returned.
    /// </para>
    /// </summary>
    public byte[] PackWireBytes()
    {
        // Computed from the current route count; the list must not change between sizing and
        // packing.
        int __structSize = WireByteSize;

        // Allocate a byte array large enough to pack this ConfigFile.
        byte[] __destination = new byte[__structSize];

        // Pack the ConfigFile contents into the contiguous byte array.
        int __indexer = 0;
        // One 'routes' snapshot sizes and fills the array.
        PackWireBytes(__destination, ref __indexer, __structSize);

        // Return the packed ConfigFile.
        return __destination;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(byte[] __destination, int __index): Packs the present state of this ConfigFile object.
    /// </para>
    /// <para>
    /// The state of this object is packed into the supplied __destination byte array.
    /// When this method returns, __index will point immediately beyond
    /// the last packed byte of this ConfigFile object specification.
    /// </para>
    /// <note>
    /// It is expected that the supplied byte array, __destination, is large enough to
    /// contain the entire ConfigFile object specification.
    /// </note>
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The header holds WireByteSize, so a route list changed by another thread during packing
        // makes the header and the bytes disagree.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Order is header, version, unit, count, then routes, matching unpack.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Pack the number of bytes this ConfigFile object consumes.
        __destination[__index++] = (byte)(__structSize >> 24);
        // Example: 1 route packs 00 00 00 34 (52 bytes).
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Pack basic type, int.
        __destination[__index++] = (byte)(version>>24);
        // Big-endian signed int.
        __destination[__index++] = (byte)(version>>16);
        __destination[__index++] = (byte)(version>>8);
        __destination[__index++] = (byte)version;

        // Pack basic type, unsigned.
        __destination[__index++] = (byte)(unit>>24);
        // Big-endian unsigned.
        __destination[__index++] = (byte)(unit>>16);
        __destination[__index++] = (byte)(unit>>8);
        __destination[__index++] = (byte)unit;

        // The count and each route's own header follow the fixed fields.
        __PackHelper1(routes, __destination, ref __index);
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
    ///              <term>version</term>
    ///              <description>int</description>
    ///          </item>
    ///          <item>
    ///              <term>unit</term>
    ///              <description>uint</description>
    ///          </item>
    ///          <item>
    ///              <term>routes</term>
    ///              <description>List&lt;ControlSignals.Route&gt;</description>
    ///          </item>
    ///      </list>
    /// </remarks>
    public JsonNode ToJson()
    {
        // Routes become a JSON array of Route objects in list order.
        var jNode = new JsonObject {
            { "version", this.version },
            { "unit", this.unit },
            { "routes", __ToJsonHelper1(this.routes) }
        };

        // No "obj_type" or "name" keys are added here.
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
        // A missing key throws; the ! only silences nullability warnings.
        this.version = (int)(jvalue["version"])!;
        // Negative numbers fail the uint conversion.
        this.unit = (uint)(jvalue["unit"])!;
        // Appends the parsed routes to the existing list; a missing "routes" or a non-array
        // throws.
        __FromJsonHelper1(jvalue["routes"]!, this.routes);

    }
#endregion // IBAJsonObject Method Implementations

#region IValueEquals Method Implementations
    /// <summary>
    /// Equal means the same version, the same unit, and routes equal item by item in the same
    /// order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // Throws when the argument is not a ConfigFile.
        ConfigFile __configFileRHS = (ConfigFile)__otherObj;
        if(this.version != __configFileRHS.version) return false;
        if(this.unit != __configFileRHS.unit) return false;
        // Order matters: the same routes in a different order compare unequal.
        if(!__CompareHelper1(this.routes, __configFileRHS.routes)) return false;

        return true;
    }
#endregion // IValueEquals Method Implementations

#endregion // Base Class Method Overrides
    /// <summary>
    /// Keeps the list order so the JSON array and the wire order agree.
    /// </summary>
    JsonNode __ToJsonHelper1(List<Route> __member) {
        var __theArray = new JsonArray();
        foreach(var entry in __member) {
            __theArray.Add(entry.ToJson());
        }
        return __theArray;
    }

    /// <summary>
    /// Each array element needs to be an object in Route's JSON shape; the new routes go onto the
    /// end of the list.
    /// </summary>
    void __FromJsonHelper1(JsonNode jvalue, List<Route> __l) {
        // The cast throws InvalidCastException when "routes" is not an array.
        foreach (JsonNode i in (JsonArray)jvalue) {
            var __v=new Route(); 
            __v.FromJson(i);
            __l.Add(__v);
        }
    }
    /// <summary>
    /// Reads the big-endian item count, then that many Route bodies, appending each to
    /// __sequenceList.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes
        , ref int __currentIndex, int __indexLimit,
        List<Route> __sequenceList)
    {
        // The 4-byte count has to fit inside the enclosing body.
        if(__currentIndex+kHEADERSIZE > __indexLimit) {
            return false;
        }

        // Get the sequence size.
        uint    __sizeOfArray = (uint)__wireBytes[__currentIndex] << 24;
        __sizeOfArray |= (uint)__wireBytes[__currentIndex + 1] << 16;
        __sizeOfArray |= (uint)__wireBytes[__currentIndex + 2] << 8;
        __sizeOfArray |= (uint)__wireBytes[__currentIndex + 3];
        // The count has no size header of its own; it is just 4 bytes.
        __currentIndex += kHEADERSIZE;

        // Unpack each structure item in the sequence.
        for(int __loop = 0; __loop < __sizeOfArray; ++__loop)
        {
            // A fresh instance per item so appended routes never share state.
            Route __structItem = new Route();
            // Protect from buffer overrun.  Cannot proceed
            // if size of buffer is less than the sequence size
            // reported.  Stop the process of unpacking as there
            // can't be anymore.
            if(__currentIndex == __indexLimit) {
                // Fewer items than the count still returns success with the routes read so far;
                // only a partly present route fails.
                break;  // sequenceList might have data provided successfully
            }
            // Each Route enforces its own size header inside __indexLimit and moves __currentIndex
            // past itself.
            if(!__structItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                // Can't successfully unpack - signal the error condition by failure.
                return false;
            }
            else {
                // Unpack completed -- add item and continue.
                __sequenceList.Add(__structItem);
            }
        }
        // Success even when the count was zero.
        return true;
    }

/// <summary>
/// Writes the count and then each route; this needs the array sized by WireByteSize for the same
/// list.
/// </summary>
private void __PackHelper1(List<Route> __member, byte[] __destination, ref int __index)
{
    // Pack the number of items in this sequence.
    int    __sizeOfArray = __member.Count;
    // Example: 2 routes give 00 00 00 02.
    __destination[__index++] = (byte)(__sizeOfArray >> 24);
    __destination[__index++] = (byte)(__sizeOfArray >> 16);
    __destination[__index++] = (byte)(__sizeOfArray >> 8);
    __destination[__index++] = (byte)__sizeOfArray;
    // Each route adds its own 36 bytes, header included.
    foreach(Route __iter in __member) {
        __iter.PackWireBytes(__destination, ref __index);
    }
}

    /// <summary>
    /// Walks both lists in step; any length difference or unequal pair gives false. Two empty lists
    /// are equal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<Route> __item1, IEnumerable<Route> __item2)
    {
        using IEnumerator<Route>  __iter1 = __item1.GetEnumerator();
        using IEnumerator<Route>  __iter2 = __item2.GetEnumerator();

        while(__iter1.MoveNext())
        {
            // The second list is shorter.
            if(!__iter2.MoveNext()) return false;

            if(!__iter1.Current.ValueEquals(__iter2.Current)) return false;
        }
        // Anything left in the second list means it is longer.
        return __iter2.MoveNext() ? false : true;
    }
    private int     version;
    private uint    unit;
    /// <summary>
    /// Readonly reference keeps the list shared with Routes callers.
    /// </summary>
    private readonly List<Route>    routes;

    /// <summary>
    /// Constants required by all classes based on IBAWireStructMarshalingClass interface.
    /// </summary>
    private const int     kHEADERSIZE = 4;

    // Header, version and unit.
    private const int     kFIXEDSIZE = 12;

    // Item count that precedes the routes on the wire.
    private const int     kBODYARRAYSIZE = 4;
}

/// <summary>
/// <para>
/// Destination is a C# structure class with C# equivalent of the C++ struct.
/// </para>
/// <para>
/// Destination class supports marshaling to and from its packed
/// wire byte form and C# to and from its JSON representation.
/// </para>
/// </summary>
[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1123:Do not place regions within elements")]
public sealed class Destination : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
#region Constructors/Destructors

    /// <summary>
    /// The unit starts at 0 and the port at INVALID_SERIALPORTS.
    /// </summary>
    public Destination()
    {
        unit = 0;
        port = SerialPorts.INVALID_SERIALPORTS;
    }

#endregion // Constructors/Destructors

#region Public Properties

    /// <summary>
    /// Big-endian unsigned 32-bit on the wire.
    /// </summary>
    public    uint    Unit
    {
        get { return unit; }
        set { unit = value; }
    }
    /// <summary>
    /// 32-bit signed on the wire, the member name in JSON.
    /// </summary>
    public    SerialPorts    Port
    {
        get { return port; }
        set { port = value; }
    }


#endregion // Public Properties

#region Base Class Method Overrides

#region ITypedClass Method Implementations
    /// <summary>
    /// ValueType provides a callable way to determine the type of an object.
    /// </summary>
    public Type ValueType() { return typeof(Destination); }
    /// <summary>
    /// Returns this same instance.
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
    /// Always 12 bytes.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }
///
/// <summary>
/// <para>
/// UnpackWireBytes(byte[] __wireBytes, int __index, int __indexLimit): Unpacks this Destination.
/// </para>
/// <para>
/// The specification for this Destination is read out of the supplied __wireBytes starting
/// at the __index location.  After this method returns, __index is updated to the byte
/// immediately following this Destination specification.  For example, if Destination
/// is the only body in the supplied __wireBytes, then after this method returns, __index will
/// be set to the size of the __wireBytes.
/// </para>
/// </summary>
///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Treats the whole array as one Destination.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves by the header size; on failure it stays put.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;

        // A header needs 4 bytes inside the limit.
        bool __boolResult = (__currentIndex + kHEADERSIZE) <= __indexLimit;

        if(__boolResult) {
            // The __structSize represents the number of bytes the packed Destination structure takes
            // up on the wire;  it always appears at the beginning of the structure's packed byte array.
            __structSize |= __wireBytes[__currentIndex++] << 24;
            // A negative or too-small size is rejected below.
            __structSize |= __wireBytes[__currentIndex++] << 16;
            __structSize |= __wireBytes[__currentIndex++] << 8;
            __structSize |= __wireBytes[__currentIndex++];


            // Boundary checking.  A __structSize that is short changes the alignment of
            // all members following.  There must be at least __structSize bytes left in __wireBytes.
            if(__structSize <= kHEADERSIZE || __index + __structSize > __indexLimit)
                return false;

            // Later fields stay inside this body.
            __indexLimit = __index + __structSize;

            // A header-only body keeps the current unit and port.
            if(__currentIndex + 4 > __indexLimit) {
                // A partial unit field fails.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, unsigned.
            unit = (uint)__wireBytes[__currentIndex]<<24;
            // uint casts keep bit 31 unsigned.
            unit |= (uint)__wireBytes[__currentIndex+1]<<16;
            unit |= (uint)__wireBytes[__currentIndex+2]<<8;
            unit |= (uint)__wireBytes[__currentIndex+3];
            __currentIndex += 4;

            // A body that ends after unit keeps the current port.
            if(__currentIndex + 4 > __indexLimit) {
                // A partial port field fails.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic enum type.
            port = (SerialPorts)
                ( (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) |
                  (__wireBytes[__currentIndex+2]<<8) | (__wireBytes[__currentIndex+3]) );
            // Any 32-bit value is accepted as a SerialPorts value, even one with no named member.
            __currentIndex += 4;

        }

        // Reached only when every present field decoded.
        if(__boolResult) {
            // Point this Destination's body to the next Destination body, if any,
            // by consuming all of this Destination's body as specified by __structSize.
            // The contract specifies that this is the case only when unpack succeeds.
            __index += __structSize;
        }
        return __boolResult;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(): Packs the present state of this Destination object.
    /// </para>
    /// <para>
    /// The Destination object specification is packed into a wire byte array and returned.
    /// </para>
    /// </summary>
    public byte[] PackWireBytes()
    {
        // Header 4 + unit 4 + port 4.
        int __structSize = kWIRESIZE;

        // Allocate a byte array large enough to pack this Destination.
        byte[] __destination = new byte[__structSize];

        // Pack the Destination contents into the contiguous byte array.
        int __indexer = 0;
        // The local index is thrown away.
        PackWireBytes(__destination, ref __indexer, __structSize);

        // Return the packed Destination.
        return __destination;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(byte[] __destination, int __index): Packs the present state of this Destination object.
    /// </para>
    /// <para>
    /// The state of this object is packed into the supplied __destination byte array.
    /// When this method returns, __index will point immediately beyond
    /// the last packed byte of this Destination object specification.
    /// </para>
    /// <note>
    /// It is expected that the supplied byte array, __destination, is large enough to
    /// contain the entire Destination object specification.
    /// </note>
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // 12 bytes must be free at __index; no bounds check is made.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Order: header, unit, port, matching unpack.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Pack the number of bytes this Destination object consumes.
        __destination[__index++] = (byte)(__structSize >> 24);
        // 12 packs as 00 00 00 0C.
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Pack basic type, unsigned.
        __destination[__index++] = (byte)(unit>>24);
        // Big-endian.
        __destination[__index++] = (byte)(unit>>16);
        __destination[__index++] = (byte)(unit>>8);
        __destination[__index++] = (byte)unit;

        // Pack basic enum type.  Note: enums are signed and of either 16 or 32 bits.
        __destination[__index++] = (byte)((int)port >> 24);
        // The int cast keeps negative enum values intact.
        __destination[__index++] = (byte)((int)port >> 16);
        __destination[__index++] = (byte)((int)port >> 8);
        __destination[__index++] = (byte)(int)port;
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
    ///              <term>unit</term>
    ///              <description>uint</description>
    ///          </item>
    ///          <item>
    ///              <term>port</term>
    ///              <description>SmallDataStore.SerialPorts</description>
    ///          </item>
    ///      </list>
    /// </remarks>
    public JsonNode ToJson()
    {
        // The port is written by member name.
        var jNode = new JsonObject {
            { "unit", this.unit },
            { "port", this.port.ToString() }
        };

        // Only unit and port are written.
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
        // A missing key or a negative number throws.
        this.unit = (uint)(jvalue["unit"])!;
        // An unknown member name throws; case-sensitive.
        this.port = (SerialPorts)Enum.Parse(typeof(SerialPorts),jvalue["port"]!.ToString()!);

    }
#endregion // IBAJsonObject Method Implementations

#region IValueEquals Method Implementations
    /// <summary>
    /// Compares unit and port; null returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // Throws when the argument is not a Destination.
        Destination __destinationRHS = (Destination)__otherObj;
        if(this.unit != __destinationRHS.unit) return false;
        if(this.port != __destinationRHS.port) return false;

        return true;
    }
#endregion // IValueEquals Method Implementations

#endregion // Base Class Method Overrides

    private uint    unit;
    private SerialPorts    port;

    /// <summary>
    /// Constants required by all classes based on IBAWireStructMarshalingClass interface.
    /// </summary>
    private const int     kHEADERSIZE = 4;
    /// <summary>
    /// Header 4 + unit 4 + port 4.
    /// </summary>
    private const int     kWIRESIZE = 12;
}

/// <summary>
/// <para>
/// Route is a C# structure class with C# equivalent of the C++ struct.
/// </para>
/// <para>
/// Route class supports marshaling to and from its packed
/// wire byte form and C# to and from its JSON representation.
/// </para>
/// </summary>
[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1123:Do not place regions within elements")]
public sealed class Route : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
#region Constructors/Destructors

    /// <summary>
    /// Makes its own Source and Destination; these never get replaced afterwards.
    /// </summary>
    public Route()
    {
        id = 0;
        src = new Source();
        dst = new Destination();
    }

#endregion // Constructors/Destructors

#region Public Properties

    /// <summary>
    /// Big-endian unsigned on the wire.
    /// </summary>
    public    uint    Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// Read-only reference; edit the Source in place.
    /// </summary>
    public    Source    Src
    {
        get { return src; }
    }
    /// <summary>
    /// Read-only reference; edit the Destination in place.
    /// </summary>
    public    Destination    Dst
    {
        get { return dst; }
    }


#endregion // Public Properties

#region Base Class Method Overrides

#region ITypedClass Method Implementations
    /// <summary>
    /// ValueType provides a callable way to determine the type of an object.
    /// </summary>
    public Type ValueType() { return typeof(Route); }
    /// <summary>
    /// Returns this same instance.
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
    /// Always kWIRESIZE, and ConfigFile's size sum relies on that.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }
///
/// <summary>
/// <para>
/// UnpackWireBytes(byte[] __wireBytes, int __index, int __indexLimit): Unpacks this Route.
/// </para>
/// <para>
/// The specification for this Route is read out of the supplied __wireBytes starting
/// at the __index location.  After this method returns, __index is updated to the byte
/// immediately following this Route specification.  For example, if Route
/// is the only body in the supplied __wireBytes, then after this method returns, __index will
/// be set to the size of the __wireBytes.
/// </para>
/// </summary>
///
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Treats the whole array as one Route.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves by the header size; nested src and dst are bounded by this body.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;

        // At least 4 bytes are needed for the header.
        bool __boolResult = (__currentIndex + kHEADERSIZE) <= __indexLimit;

        if(__boolResult) {
            // The __structSize represents the number of bytes the packed Route structure takes
            // up on the wire;  it always appears at the beginning of the structure's packed byte array.
            __structSize |= __wireBytes[__currentIndex++] << 24;
            // A negative or too-small size is rejected below.
            __structSize |= __wireBytes[__currentIndex++] << 16;
            __structSize |= __wireBytes[__currentIndex++] << 8;
            __structSize |= __wireBytes[__currentIndex++];


            // Boundary checking.  A __structSize that is short changes the alignment of
            // all members following.  There must be at least __structSize bytes left in __wireBytes.
            if(__structSize <= kHEADERSIZE || __index + __structSize > __indexLimit)
                return false;

            // src and dst cannot read past this route into the next one in a sequence.
            __indexLimit = __index + __structSize;

            // A header-only body keeps the current fields.
            if(__currentIndex + 4 > __indexLimit) {
                // A partial id fails.
                if(__currentIndex != __indexLimit) return false;

                __index += __structSize;
                return true;
            }

            // Unpack basic type, unsigned.
            id = (uint)__wireBytes[__currentIndex]<<24;
            // uint casts keep bit 31 unsigned.
            id |= (uint)__wireBytes[__currentIndex+1]<<16;
            id |= (uint)__wireBytes[__currentIndex+2]<<8;
            id |= (uint)__wireBytes[__currentIndex+3];
            __currentIndex += 4;

            // A body that ends after id keeps the current src and dst.
            if(__currentIndex == __indexLimit) {
                __index += __structSize;
                return true;
            }

            // Source checks its own header against this route's limit.
            if(!src.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                { return false; }

            // A body that ends after src keeps the current dst.
            if(__currentIndex == __indexLimit) {
                __index += __structSize;
                return true;
            }

            // The last field; any bytes left after dst are skipped through the header size.
            if(!dst.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                { return false; }

        }

        // Only after all present fields succeeded.
        if(__boolResult) {
            // Point this Route's body to the next Route body, if any,
            // by consuming all of this Route's body as specified by __structSize.
            // The contract specifies that this is the case only when unpack succeeds.
            __index += __structSize;
        }
        return __boolResult;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(): Packs the present state of this Route object.
    /// </para>
    /// <para>
    /// The Route object specification is packed into a wire byte array and returned.
    /// </para>
    /// </summary>
    public byte[] PackWireBytes()
    {
        // A fixed 36 bytes, assuming Source packs to 16 and Destination to 12.
        int __structSize = kWIRESIZE;

        // Allocate a byte array large enough to pack this Route.
        byte[] __destination = new byte[__structSize];

        // Pack the Route contents into the contiguous byte array.
        int __indexer = 0;
        // The local index is thrown away.
        PackWireBytes(__destination, ref __indexer, __structSize);

        // Return the packed Route.
        return __destination;
    }


    /// <summary>
    /// <para>
    /// PackWireBytes(byte[] __destination, int __index): Packs the present state of this Route object.
    /// </para>
    /// <para>
    /// The state of this object is packed into the supplied __destination byte array.
    /// When this method returns, __index will point immediately beyond
    /// the last packed byte of this Route object specification.
    /// </para>
    /// <note>
    /// It is expected that the supplied byte array, __destination, is large enough to
    /// contain the entire Route object specification.
    /// </note>
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The header says WireByteSize (36), so the nested packs have to add up to exactly 28
        // bytes after the header and id.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Order: header, id, src, dst, matching unpack.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Pack the number of bytes this Route object consumes.
        __destination[__index++] = (byte)(__structSize >> 24);
        // 36 packs as 00 00 00 24.
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Pack basic type, unsigned.
        __destination[__index++] = (byte)(id>>24);
        // Big-endian.
        __destination[__index++] = (byte)(id>>16);
        __destination[__index++] = (byte)(id>>8);
        __destination[__index++] = (byte)id;

        // Each nested struct writes its own header.
        src.PackWireBytes(__destination, ref __index);
        dst.PackWireBytes(__destination, ref __index);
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
    ///              <term>id</term>
    ///              <description>uint</description>
    ///          </item>
    ///          <item>
    ///              <term>src</term>
    ///              <description>ControlSignals.Source</description>
    ///          </item>
    ///          <item>
    ///              <term>dst</term>
    ///              <description>ControlSignals.Destination</description>
    ///          </item>
    ///      </list>
    /// </remarks>
    public JsonNode ToJson()
    {
        // src and dst nest as JSON objects in their own shapes.
        var jNode = new JsonObject {
            { "id", this.id },
            { "src", this.src.ToJson() },
            { "dst", this.dst.ToJson() }
        };

        // Only id, src and dst are written.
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
        // A missing key or a negative number throws.
        this.id = (uint)(jvalue["id"])!;
        // Fills the existing Source in place.
        this.src.FromJson(jvalue["src"]!);
        // Fills the existing Destination in place.
        this.dst.FromJson(jvalue["dst"]!);

    }
#endregion // IBAJsonObject Method Implementations

#region IValueEquals Method Implementations
    /// <summary>
    /// Compares id, then src, then dst; null returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // Throws when the argument is not a Route.
        Route __routeRHS = (Route)__otherObj;
        if(this.id != __routeRHS.id) return false;
        if(!this.src.ValueEquals(__routeRHS.src)) return false;
        if(!this.dst.ValueEquals(__routeRHS.dst)) return false;

        return true;
    }
#endregion // IValueEquals Method Implementations

#endregion // Base Class Method Overrides

    private uint    id;
    private readonly Source    src;
    private readonly Destination    dst;

    /// <summary>
    /// Constants required by all classes based on IBAWireStructMarshalingClass interface.
    /// </summary>
    private const int     kHEADERSIZE = 4;
    /// <summary>
    /// Public so ConfigFile can size its sequence: header 4 + id 4 + Source 16 + Destination 12 =
    /// 36. It has to change whenever Source or Destination does.
    /// </summary>
    public const int     kWIRESIZE = 36;
}

}
