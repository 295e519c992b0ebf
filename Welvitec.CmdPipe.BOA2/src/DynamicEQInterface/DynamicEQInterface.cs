/*
 * Defines how the dynamic EQ block's value types are converted to bytes and to JSON, and lists
 * that block's attribute table. Each of the three value classes writes a 4-byte big-endian size
 * prefix followed by 4-byte fields: enum values and counts in big-endian order, booleans as three
 * zero bytes and then a 0 or 1, and floats as BitConverter's bytes in reverse order. Configuration
 * nests a ConfigHeader and a counted list of BandTypeAttributes, and passes one shared index
 * through their pack and unpack calls, so each nested value moves the cursor past its own bytes.
 * Unpacking fills an existing instance in place, and ToJson and FromJson copy the same fields by
 * name. DynamicEQBlock uses these classes as the value types of some of its attributes.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.TypeRegistry;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ErrorsWarnings;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.Common;

// Interface classes for DynamicEQ.

namespace Welvitec.CmdPipe.BOA2.DynamicEQInterface
{
    /// <summary>
    /// One band's settings, stored as eight 4-byte wire fields after the size prefix. Configuration
    /// packs and unpacks a list of these as fixed 36-byte records.
    /// </summary>
    public sealed class BandTypeAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool bypass;
        private bool enabled;
        private bool useSoftKnee;
        /// <summary>
        /// Set to INVALID_THRESHOLDMODE until a pack, JSON or property write replaces it. A wire
        /// struct that ends before the mode field leaves this value in place.
        /// </summary>
        private Welvitec.CmdPipe.BOA2.DynamicEQInterface.ThresholdMode mode;
        private float frequency;
        private float bandwidth;
        private float gain;
        private float threshold;

        /// <summary>
        /// These defaults are what any field keeps when UnpackWireBytes accepts a struct that ends
        /// before that field. The same holds when no other write ever sets the field.
        /// </summary>
        public BandTypeAttributes()
        {
            this.bypass = false;
            this.enabled = false;
            this.useSoftKnee = false;
            this.mode = Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .ThresholdMode.INVALID_THRESHOLDMODE;
            this.frequency = 0.0f;
            this.bandwidth = 0.0f;
            this.gain = 0.0f;
            this.threshold = 0.0f;
        }

        /// <summary>
        /// Gives the concrete runtime type behind the shared interfaces, so generic callers can
        /// tell which class the value belongs to.
        /// </summary>
        public System.Type ValueType()
        {
            return (typeof(
                    Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes));
        }

        /// <summary>
        /// Returns this same instance, so changes made through the returned object show up in this
        /// object.
        /// </summary>
        public object AsValue()
        {
            return (this);
        }

        public bool Bypass { get { return (this.bypass); } set { this.bypass = value; } }

        public bool Enabled { get { return (this.enabled); } set { this.enabled = value; } }

        public bool UseSoftKnee { get { return (this.useSoftKnee); } set { this.useSoftKnee = value; } }

        public Welvitec.CmdPipe.BOA2.DynamicEQInterface.ThresholdMode Mode { get { return (this.mode); } set { this.mode = value; } }

        public float Frequency { get { return (this.frequency); } set { this.frequency = value; } }

        public float Bandwidth { get { return (this.bandwidth); } set { this.bandwidth = value; } }

        public float Gain { get { return (this.gain); } set { this.gain = value; } }

        public float Threshold { get { return (this.threshold); } set { this.threshold = value; } }

        /// <summary>
        /// Counts the 4-byte size prefix plus eight 4-byte fields: 4 + 8 × 4 = 36. PackWireBytes()
        /// sizes its buffer from this value and writes it as the prefix.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return ((int)36);
            }
        }

        /// <summary>
        /// True because every field has a fixed width, so every packed record takes exactly
        /// WireByteSize bytes.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return (true);
            }
        }

        /// <summary>
        /// Decodes a whole array starting at offset 0, using the array length as the limit. The
        /// index that the full overload moves forward is thrown away here.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes)
        {
            int __index = (int)0;
            return (this.UnpackWireBytes(
                        __wireBytes, ref __index, (int)__wireBytes.Length));
        }

        /// <summary>
        /// Decodes one record starting at __index and never reads at or past __indexLimit. It
        /// returns true on success and then moves __index forward by the record's own size prefix.
        /// On failure __index stays unchanged, but any fields decoded before the failing check keep
        /// their new values.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes, 
            ref int __index, 
            int     __indexLimit)
        {
            int start = (int)__index;
            int structSize = (int)0;
            bool result = ((bool)false);
            // The 4-byte size prefix must fit inside the limit, or the result stays false and
            // nothing is read.
            if ((start + 4 <= __indexLimit))
            {
                // Builds a signed big-endian int. Bytes 00 00 00 24 give 36. A first byte of 0x80
                // or higher gives a negative size, which the next check rejects.
                structSize = ((int)((__wireBytes[start] << 24) | 
                    ((__wireBytes[start + 1]) << 16) | 
                    ((__wireBytes[start + 2]) << 8) | 
                    (__wireBytes[start + 3])));
                start = (start + 4);
                // The size includes its own 4 prefix bytes, so 4 or less means the record has no
                // fields. A size that runs past the caller's limit is also rejected.
                if (((structSize <= 4) || 
                        (__index + structSize > __indexLimit)))
                {
                    result = false;
                }
                else
                {
                    // From here on the limit is the end of this record, so field reads cannot
                    // spill into the next record even when the caller's limit is larger.
                    __indexLimit = (int)(__index + structSize);
                    // A record may stop at any field boundary. The fields after that point keep
                    // their old values. With size 12, bypass and enabled are read, start then
                    // equals the limit, and the result is true. With size 14, start is 12, 12 + 4
                    // > 14 and 12 ≠ 14, so the result is false.
                    if ((start + 4 > __indexLimit))
                    {
                        result = (start == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte in the 4-byte word reads as true. Pack writes only 0 or
                        // 1 in the last byte.
                        this.bypass = ((__wireBytes[start] != 0) || 
                                (__wireBytes[start + 1] != 0) || 
                                (__wireBytes[start + 2] != 0) || 
                                (__wireBytes[start + 3] != 0));
                        start = (start + 4);
                        if ((start + 4 > __indexLimit))
                        {
                            result = (start == __indexLimit);
                        }
                        else
                        {
                            this.enabled = ((__wireBytes[start] != 0) || 
                                    (__wireBytes[start + 1] != 0) || 
                                    (__wireBytes[start + 2] != 0) || 
                                    (__wireBytes[start + 3] != 0));
                            start = (start + 4);
                            if ((start + 4 > __indexLimit))
                            {
                                result = (start == __indexLimit);
                            }
                            else
                            {
                                this.useSoftKnee = ((__wireBytes[start] != 
                                        0) || 
                                        (__wireBytes[start + 1] != 
                                        0) || 
                                        (__wireBytes[start + 2] != 
                                        0) || 
                                        (__wireBytes[start + 3] != 
                                        0));
                                start = (start + 4);
                                if ((start + 4 > __indexLimit))
                                {
                                    result = (start == __indexLimit);
                                }
                                else
                                {
                                    // The big-endian int is cast straight to ThresholdMode with no
                                    // range check, so a number that matches no named member is
                                    // still stored.
                                    this.mode = ((Welvitec.CmdPipe.BOA2.DynamicEQInterface.ThresholdMode)((__wireBytes[start] << 24) | 
                                            ((__wireBytes[start + 1]) << 16) | 
                                            ((__wireBytes[start + 2]) << 8) | 
                                            (__wireBytes[start + 3])));
                                    start = (start + 4);
                                    if ((start + 4 > __indexLimit))
                                    {
                                        result = (start == __indexLimit);
                                    }
                                    else
                                    {
                                        {
                                            // Reverses the four wire bytes before
                                            // BitConverter.ToSingle. This undoes the reversal in
                                            // PackWireBytes, so the two round-trip on any host.
                                            byte[] __swapped = new byte[4];
                                            __swapped[0] = 
                                                __wireBytes[start + 3];
                                            __swapped[1] = 
                                                __wireBytes[start + 2];
                                            __swapped[2] = 
                                                __wireBytes[start + 1];
                                            __swapped[3] = 
                                                __wireBytes[start];
                                            this.frequency = 
                                              BitConverter.ToSingle(__swapped, 
                                                    0);
                                        }
                                        start = (start + 4);
                                        if ((start + 4 > __indexLimit))
                                        {
                                            result = (start == __indexLimit);
                                        }
                                        else
                                        {
                                            {
                                                byte[] __swapped = new byte
                                                    [4];
                                                __swapped[0] = 
                                                    __wireBytes[start + 3];
                                                __swapped[1] = 
                                                    __wireBytes[start + 2];
                                                __swapped[2] = 
                                                    __wireBytes[start + 1];
                                                __swapped[3] = 
                                                    __wireBytes[start];
                                                this.bandwidth = BitConverter
                                                    .ToSingle(__swapped, 0);
                                            }
                                            start = (start + 4);
                                            if ((start + 4 > __indexLimit))
                                            {
                                                result = (start == 
                                                        __indexLimit);
                                            }
                                            else
                                            {
                                                {
                                                    byte[] __swapped = new 
                                                        byte[4];
                                                    __swapped[0] = 
                                                        __wireBytes[start + 3];
                                                    __swapped[1] = 
                                                        __wireBytes[start + 2];
                                                    __swapped[2] = 
                                                        __wireBytes[start + 1];
                                                    __swapped[3] = 
                                                        __wireBytes[start];
                                                    this.gain = 
                                                      BitConverter.ToSingle(
                                                            __swapped, 0);
                                                }
                                                start = (start + 4);
                                                if ((start + 4 > 
                                                        __indexLimit))
                                                {
                                                    result = (start == 
                                                            __indexLimit);
                                                }
                                                else
                                                {
                                                    {
                                                        byte[] __swapped = 
                                                            new byte[4];
                                                        __swapped[0] = 
                                                            __wireBytes[start + 
                                                            3];
                                                        __swapped[1] = 
                                                            __wireBytes[start + 
                                                            2];
                                                        __swapped[2] = 
                                                            __wireBytes[start + 
                                                            1];
                                                        __swapped[3] = 
                                                            __wireBytes[start];
                                                        this.threshold = 
                                                          BitConverter.ToSingle
                                                                (__swapped, 0);
                                                    }
                                                    start = (start + 4);
                                                    // All eight fields are now read. If the size prefix
                                                    // is larger than 36, the extra bytes up to that size
                                                    // are skipped without being read.
                                                    result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The index moves by the declared size, not by the bytes read. A record prefixed 40
            // moves the cursor 40 bytes even though only 36 were decoded.
            if (result)
            {
                __index = (__index + structSize);
            }
            return (result);
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs into them from offset 0, so the result is
        /// always a new 36-byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = (int)this.WireByteSize;
            byte[]  destination = new byte[structSize];
            int __index = (int)0;
            this.PackWireBytes(destination, ref __index, (int)structSize);
            return (destination);
        }

        /// <summary>
        /// Writes this record into a buffer the caller owns, starting at __index, and leaves
        /// __index just past it. The buffer must have WireByteSize bytes free there, or an array
        /// index exception is thrown partway through the write.
        /// </summary>
        public void PackWireBytes(
            byte[]  __destination, 
            ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, (int)this
                    .WireByteSize);
        }

        /// <summary>
        /// Writes the given size as the prefix, then the eight fields in the same order
        /// UnpackWireBytes reads them. Every caller passes WireByteSize.
        /// </summary>
        private void PackWireBytes(
            byte[]  __destination, 
            ref int __index, 
            int     __structSize)
        {
            {
                // The prefix goes out most significant byte first. For 36 the bytes are 00 00 00
                // 24.
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 24);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 16);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 8);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)__structSize;
            }
            {
                // Each boolean takes a whole 4-byte word: three zero bytes, then 1 for true or 0
                // for false.
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(this.bypass? 1: 0);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(this.enabled? 1: 0);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)0;
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(this.useSoftKnee? 1: 0);
            }
            {
                // The enum's int value is written big-endian, mirroring the shifts in
                // UnpackWireBytes.
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(((int)this.mode) >> 24);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(((int)this.mode) >> 16);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(((int)this.mode) >> 8);
            }

            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)((int)this.mode);
            }
            {
                // BitConverter.GetBytes returns bytes in the host's order. Writing them as [3],
                // [2], [1], [0] gives big-endian output on a little-endian host, matching the
                // integer fields.
                byte[] __swapped = BitConverter.GetBytes((float)this.frequency
                    );
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
            {
                byte[] __swapped = BitConverter.GetBytes((float)this.bandwidth
                    );
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
            {
                byte[] __swapped = BitConverter.GetBytes((float)this.gain);
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
            {
                byte[] __swapped = BitConverter.GetBytes((float)this.threshold
                    );
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
        }

        /// <summary>
        /// Builds a JSON object with one key per field. FromJson reads the same key names.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __jnode = new System.Text.Json.Nodes
                    .JsonObject();
            __jnode["bypass"] = this.bypass;
            __jnode["enabled"] = this.enabled;
            __jnode["useSoftKnee"] = this.useSoftKnee;
            // The mode is stored by name. A value that matches no named member turns into its
            // digits, and FromJson's Enum.Parse also accepts those digits.
            __jnode["mode"] = this.mode.ToString();
            __jnode["frequency"] = this.frequency;
            __jnode["bandwidth"] = this.bandwidth;
            __jnode["gain"] = this.gain;
            __jnode["threshold"] = this.threshold;
            return (__jnode);
        }

        /// <summary>
        /// Overwrites every field from the node using the keys that ToJson writes. Each value goes
        /// through JsonNode's explicit conversions, so its JSON kind must match the field's type.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.bypass = (bool)jvalue["bypass"];
            this.enabled = (bool)jvalue["enabled"];
            this.useSoftKnee = (bool)jvalue["useSoftKnee"];
            // This Enum.Parse overload is case-sensitive and accepts either a member name or a
            // numeric string.
            this.mode = (Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .ThresholdMode)Enum.Parse(
                    typeof(Welvitec.CmdPipe.BOA2.DynamicEQInterface.ThresholdMode)
                    , jvalue["mode"].ToString());
            this.frequency = (float)jvalue["frequency"];
            this.bandwidth = (float)jvalue["bandwidth"];
            this.gain = (float)jvalue["gain"];
            this.threshold = (float)jvalue["threshold"];
        }

        /// <summary>
        /// Compares field by field and returns false at the first difference. A null argument gives
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ((__otherObj == null))
            {
                return (false);
            }
            // A direct cast, so passing any other class that implements the interface throws
            // InvalidCastException instead of returning false.
            Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes __o = (Welvitec
                    .CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes)
                    __otherObj;
            if ((this.bypass != __o.bypass))
            {
                return (false);
            }
            if ((this.enabled != __o.enabled))
            {
                return (false);
            }
            if ((this.useSoftKnee != __o.useSoftKnee))
            {
                return (false);
            }
            if ((this.mode != __o.mode))
            {
                return (false);
            }
            // Floats are compared with !=, so a NaN field makes an object unequal even to an exact
            // copy of itself. Also, 0.0 and -0.0 count as equal.
            if ((this.frequency != __o.frequency))
            {
                return (false);
            }
            if ((this.bandwidth != __o.bandwidth))
            {
                return (false);
            }
            if ((this.gain != __o.gain))
            {
                return (false);
            }
            if ((this.threshold != __o.threshold))
            {
                return (false);
            }
            return (true);
        }
    }

    
    /// <summary>
    /// The block's whole configuration: a header, a global bypass flag and a variable-length list
    /// of bands. The wire and JSON code delegate each band to BandTypeAttributes.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once and never replaced, so callers change the header in place through Hdr.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        private bool bypassAll;
        /// <summary>
        /// Readonly and exposed without a setter. Callers edit this list in place, and both unpack
        /// and FromJson append to it.
        /// </summary>
        private readonly List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .BandTypeAttributes>  bands;

        public Configuration()
        {
            this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            this.bypassAll = false;
            this.bands = (new List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                    .BandTypeAttributes>());
        }

        public System.Type ValueType()
        {
            return (typeof(Welvitec.CmdPipe.BOA2.DynamicEQInterface.Configuration)
                );
        }

        public object AsValue()
        {
            return (this);
        }

        /// <summary>
        /// Returns the same header instance that packing and ValueEquals use.
        /// </summary>
        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return (this.hdr); } }

        public bool BypassAll { get { return (this.bypassAll); } set { this.bypassAll = value; } }

        /// <summary>
        /// Returns the live list. Adding or removing bands changes WireByteSize at once.
        /// </summary>
        public List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .BandTypeAttributes> Bands { get { return (this.bands); } }

        /// <summary>
        /// Each band adds 36 bytes and the 4 is the band count word. The 16 covers the size prefix,
        /// the header and the bypassAll word. With two bands the size is 16 + 4 + 72 = 92.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return ((int)(16 + (4 + this.bands.Count * 36)));
            }
        }

        /// <summary>
        /// False because the size grows with the number of bands.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return (false);
            }
        }

        /// <summary>
        /// Decodes a whole array starting at offset 0, using the array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes)
        {
            int __index = (int)0;
            return (this.UnpackWireBytes(
                        __wireBytes, ref __index, (int)__wireBytes.Length));
        }

        /// <summary>
        /// Reads the size prefix, then the header, bypassAll and the band list, each held within
        /// this record's limit. On success __index moves by the declared size. Bands are appended
        /// to the existing list, not replacing it.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes, 
            ref int __index, 
            int     __indexLimit)
        {
            int start = (int)__index;
            int structSize = (int)0;
            bool result = ((bool)false);
            // The 4-byte size prefix must fit inside the caller's limit.
            if ((start + 4 <= __indexLimit))
            {
                structSize = ((int)((__wireBytes[start] << 24) | 
                    ((__wireBytes[start + 1]) << 16) | 
                    ((__wireBytes[start + 2]) << 8) | 
                    (__wireBytes[start + 3])));
                start = (start + 4);
                // The same size checks as in BandTypeAttributes: a size of 4 or less, or one
                // running past the limit, fails without moving __index.
                if (((structSize <= 4) || 
                        (__index + structSize > __indexLimit)))
                {
                    result = false;
                }
                else
                {
                    // Narrows the limit to this record, so the header and band decoders cannot
                    // read past its end.
                    __indexLimit = (int)(__index + structSize);
                    // After the prefix, the header is decoded with the shared cursor start. A
                    // false return from the header fails the whole record.
                    if ((start == __indexLimit))
                    {
                        result = true;
                    }
                    else if ((this.hdr.UnpackWireBytes(
                                __wireBytes, ref start, __indexLimit) == 
                            false))
                    {
                        result = ((bool)false);
                    }
                    else if ((start + 4 > __indexLimit))
                    {
                        // A record that ends right after the header is accepted and bypassAll
                        // keeps its old value. Any other short remainder fails.
                        result = (start == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte in the word sets bypassAll, just as with the band
                        // flags.
                        this.bypassAll = ((__wireBytes[start] != 0) || 
                                (__wireBytes[start + 1] != 0) || 
                                (__wireBytes[start + 2] != 0) || 
                                (__wireBytes[start + 3] != 0));
                        start = (start + 4);
                        // A record that ends after bypassAll is accepted without touching the band
                        // list.
                        if ((start == __indexLimit))
                        {
                            result = true;
                        }
                        else if (this.__UnpackHelper1(
                                __wireBytes, ref start, __indexLimit, 
                                this.bands) == false)
                        {
                            // A band list that fails to decode makes the result false. Bands
                            // decoded before the failure stay in the list.
                            result = ((bool)false);
                        }
                        else { result = true; }
                    }
                }
            }
            // Success moves the caller's index past the whole declared record, skipping any bytes
            // that the list decoder left unread.
            if (result)
            {
                __index = (__index + structSize);
            }
            return (result);
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, which depends on the current band count, and packs
        /// into them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = (int)this.WireByteSize;
            byte[]  destination = new byte[structSize];
            int __index = (int)0;
            this.PackWireBytes(destination, ref __index, (int)structSize);
            return (destination);
        }

        /// <summary>
        /// Packs into a caller-owned buffer starting at __index. The buffer needs WireByteSize
        /// bytes free there, and the band list must not change between the size calculation and the
        /// write.
        /// </summary>
        public void PackWireBytes(
            byte[]  __destination, 
            ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, (int)this
                    .WireByteSize);
        }

        /// <summary>
        /// Writes the prefix, the header, bypassAll, then the band count and each band, in the
        /// order UnpackWireBytes expects.
        /// </summary>
        private void PackWireBytes(
            byte[]  __destination, 
            ref int __index, 
            int     __structSize)
        {
            // Same big-endian prefix as the band records. For 92 the bytes are 00 00 00 5C.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // The header writes itself at the shared index and moves it past its own bytes.
            this.hdr.PackWireBytes(__destination, ref __index);
            // bypassAll takes a full word: three zeros, then 0 or 1.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.bypassAll? 1: 0);
            // Writes the 4-byte band count followed by each band's 36-byte record.
            this.__PackHelper1(this.bands, __destination, ref __index);
        }

        /// <summary>
        /// Writes only bypassAll and the bands. The header is left out, so JSON does not carry it.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __jnode = new System.Text.Json.Nodes
                    .JsonObject();
            __jnode["bypassAll"] = this.bypassAll;
            // The bands become a JSON array of band objects in list order.
            __jnode["bands"] = this.__ToJsonHelper1(this.bands);
            return (__jnode);
        }

        /// <summary>
        /// Sets bypassAll and appends the array's bands to the current list. The header is not
        /// touched, so it keeps whatever value it already had.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.bypassAll = (bool)jvalue["bypassAll"];
            this.__FromJsonHelper1(jvalue["bands"], this.bands);
        }

        /// <summary>
        /// Converts each band with its own ToJson, keeping list order.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<Welvitec
                .CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes>  __member)
        {
            System.Text.Json.Nodes.JsonArray __jnode = new System.Text.Json.Nodes
                    .JsonArray();
            foreach (Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes __el in 
                    __member)
            {
                __jnode.Add(__el.ToJson());
            }
            return (__jnode);
        }

        /// <summary>
        /// Builds a new band for each array element and appends it to __l. Existing entries are
        /// kept, so loading into a fresh Configuration gives exactly the JSON's bands.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, 
            List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .BandTypeAttributes>  __l)
        {
            // The node is cast directly to JsonArray, so any other JSON kind throws
            // InvalidCastException.
            foreach (System.Text.Json.Nodes.JsonNode __j in 
                    ((System.Text.Json.Nodes.JsonArray)jvalue))
            {
                Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes __value = new Welvitec
                        .CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes();
                __value.FromJson(__j);
                __l.Add(__value);
            }
        }

        /// <summary>
        /// Compares the header, bypassAll and the bands in order. Because the header is included
        /// here but not in JSON, two objects with the same JSON can still compare unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ((__otherObj == null))
            {
                return (false);
            }
            Welvitec.CmdPipe.BOA2.DynamicEQInterface.Configuration __o = (Welvitec
                    .CmdPipe.BOA2.DynamicEQInterface.Configuration)
                    __otherObj;
            // Header equality is delegated to ConfigHeader's own ValueEquals.
            if ((this.hdr.ValueEquals(__o.hdr) == false))
            {
                return (false);
            }
            if ((this.bypassAll != __o.bypassAll))
            {
                return (false);
            }
            // Bands must match one-to-one in the same order.
            if (this.__CompareHelper1(this.bands, __o.bands) == 
                    false)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Reads a 4-byte big-endian band count, then that many band records through the shared
        /// cursor. Each record's own size prefix sets how far the cursor moves, and every record
        /// must stay within __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, 
            ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .BandTypeAttributes>  __sequenceList)
        {
            // Without room for the count word the list cannot be decoded and false is returned.
            if ((__currentIndex + 4 <= __indexLimit))
            {
                // The count is read as unsigned, so a high first byte gives a large count instead
                // of a negative one. The loop then simply runs out of bytes and fails.
                uint __sequenceLength = ((uint)(((uint)__wireBytes[
                                __currentIndex]) << 24 | 
                        ((uint)__wireBytes[__currentIndex + 1]) << 16 | 
                        ((uint)__wireBytes[__currentIndex + 2]) << 8 | 
                        (uint)__wireBytes[__currentIndex + 3]));
                __currentIndex = (int)((uint)__currentIndex + 4);
                // i is an int compared against a uint, so C# widens both to long and the
                // comparison cannot wrap.
                for (int i = (int)0; i < __sequenceLength; i++)
                {
                    Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes __el = (Welvitec
                            .CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes
                            )new Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes
                            ();
                    // A band cannot start exactly at the limit. If the count promises more bands
                    // than the bytes hold, this returns false.
                    if ((__currentIndex == __indexLimit))
                    {
                        return ((bool)false);
                    }
                    // Each band checks its own prefix against the limit and moves __currentIndex
                    // past its declared size.
                    if ((__el.UnpackWireBytes(__wireBytes, ref __currentIndex, 
                                __indexLimit) == false))
                    {
                        return ((bool)false);
                    }
                    // A band is added only after it decodes fully, but bands added in earlier
                    // passes stay in the list if a later one fails.
                    __sequenceList.Add(__el);
                }
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Writes the current list length as a big-endian count, then packs each band in order at
        /// the shared index.
        /// </summary>
        private void __PackHelper1(List<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                    .BandTypeAttributes>  __member, 
            byte[]                                                             __destination, 
            ref int                                                          __index)
        {
            // Read once, so the count written always matches the number of bands packed by the
            // loop below.
            int __memberCount = (int)__member.Count;
            __destination[__index++] = (byte)(__memberCount >> 24);
            __destination[__index++] = (byte)(__memberCount >> 16);
            __destination[__index++] = (byte)(__memberCount >> 8);
            __destination[__index++] = (byte)(__memberCount);
            // Each band advances __index by 36 through its public PackWireBytes overload.
            foreach (Welvitec.CmdPipe.BOA2.DynamicEQInterface.BandTypeAttributes __el in 
                    __member)
            {
                __el.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step and returns true only if they have the same length and each
        /// pair is ValueEquals.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Welvitec.CmdPipe
                .BOA2.DynamicEQInterface.BandTypeAttributes>  __item1, 
            IEnumerable<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                .BandTypeAttributes>  __item2)
        {
            using (IEnumerator<Welvitec.CmdPipe.BOA2.DynamicEQInterface
                    .BandTypeAttributes>  __emLeft = __item1.GetEnumerator()
                    , __emRight = __item2.GetEnumerator())
            {
                // If the left side is longer, the right enumerator runs out first. For [a, b]
                // against [a], the second step returns false.
                while (__emLeft.MoveNext())
                {
                    if ((__emRight.MoveNext() == false))
                    {
                        return (false);
                    }
                    if ((__emLeft.Current.ValueEquals(__emRight.Current) == 
                            false))
                    {
                        return (false);
                    }
                }
                // If the right side still has an element after the left is used up, the lengths
                // differ. [a] against [a, b] ends here with false.
                return (__emRight.MoveNext() == false);
            }
        }

    }

    /// <summary>
    /// A fixed 12-byte wire value holding a frequency and a gain. It uses the same prefix and float
    /// rules as BandTypeAttributes.
    /// </summary>
    public sealed class FrequencyGainTuple : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        private float frequency;
        private float gain;

        public FrequencyGainTuple()
        {
            this.frequency = 0.0f;
            this.gain = 0.0f;
        }

        public System.Type ValueType()
        {
            return (typeof(
                    Welvitec.CmdPipe.BOA2.DynamicEQInterface.FrequencyGainTuple));
        }

        public object AsValue()
        {
            return (this);
        }

        public float Frequency { get { return (this.frequency); } set { this.frequency = value; } }

        public float Gain { get { return (this.gain); } set { this.gain = value; } }

        /// <summary>
        /// 4 bytes of size prefix plus two 4-byte floats: 4 + 2 × 4 = 12.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return ((int)12);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return (true);
            }
        }

        /// <summary>
        /// Decodes a whole array starting at offset 0, using the array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes)
        {
            int __index = (int)0;
            return (this.UnpackWireBytes(
                        __wireBytes, ref __index, (int)__wireBytes.Length));
        }

        /// <summary>
        /// Same steps as the band decoder: check the prefix, narrow the limit to the record, then
        /// read floats while whole words remain. Success moves __index by the declared size.
        /// </summary>
        public bool UnpackWireBytes(
            byte[]  __wireBytes, 
            ref int __index, 
            int     __indexLimit)
        {
            int start = (int)__index;
            int structSize = (int)0;
            bool result = ((bool)false);
            if ((start + 4 <= __indexLimit))
            {
                structSize = ((int)((__wireBytes[start] << 24) | 
                    ((__wireBytes[start + 1]) << 16) | 
                    ((__wireBytes[start + 2]) << 8) | 
                    (__wireBytes[start + 3])));
                start = (start + 4);
                // Sizes of 4 or less, including negative ones from a high first byte, are
                // rejected, as are sizes past the caller's limit.
                if (((structSize <= 4) || 
                        (__index + structSize > __indexLimit)))
                {
                    result = false;
                }
                else
                {
                    __indexLimit = (int)(__index + structSize);
                    // A record of size 8 holds only the frequency and is accepted. A size of 10
                    // fails because 10 is not a field boundary.
                    if ((start + 4 > __indexLimit))
                    {
                        result = (start == __indexLimit);
                    }
                    else
                    {
                        {
                            // Reverses the wire bytes before ToSingle, undoing the reversal done
                            // during packing.
                            byte[] __swapped = new byte[4];
                            __swapped[0] = __wireBytes[start + 3];
                            __swapped[1] = __wireBytes[start + 2];
                            __swapped[2] = __wireBytes[start + 1];
                            __swapped[3] = __wireBytes[start];
                            this.frequency = 
                              BitConverter.ToSingle(__swapped, 0);
                        }
                        start = (start + 4);
                        if ((start + 4 > __indexLimit))
                        {
                            result = (start == __indexLimit);
                        }
                        else
                        {
                            {
                                byte[] __swapped = new byte[4];
                                __swapped[0] = __wireBytes[start + 3];
                                __swapped[1] = __wireBytes[start + 2];
                                __swapped[2] = __wireBytes[start + 1];
                                __swapped[3] = __wireBytes[start];
                                this.gain = BitConverter.ToSingle(
                                        __swapped, 0);
                            }
                            start = (start + 4);
                            // Both floats are read. Any bytes up to a larger declared size are
                            // skipped by the index update below.
                            result = true;
                        }
                    }
                }
            }
            // On success the cursor moves by the declared size. On failure it stays put.
            if (result)
            {
                __index = (__index + structSize);
            }
            return (result);
        }

        /// <summary>
        /// Allocates exactly 12 bytes and packs into them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = (int)this.WireByteSize;
            byte[]  destination = new byte[structSize];
            int __index = (int)0;
            this.PackWireBytes(destination, ref __index, (int)structSize);
            return (destination);
        }

        /// <summary>
        /// Packs 12 bytes into the caller's buffer at __index and leaves __index after them.
        /// </summary>
        public void PackWireBytes(
            byte[]  __destination, 
            ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, (int)this
                    .WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix, then frequency and gain in the order UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(
            byte[]  __destination, 
            ref int __index, 
            int     __structSize)
        {
            {
                // Prefix most significant byte first. For 12 the bytes are 00 00 00 0C.
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 24);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 16);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)(__structSize >> 8);
            }
            {
                int temp = (int)__index;
                __index = (temp + 1);
                __destination[temp] = (byte)__structSize;
            }
            {
                // The float's bytes are written in reverse of BitConverter's order, which gives
                // big-endian output on a little-endian host.
                byte[] __swapped = BitConverter.GetBytes((float)this.frequency
                    );
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
            {
                // The gain uses the same reversal as the frequency.
                byte[] __swapped = BitConverter.GetBytes((float)this.gain);
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[3];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[2];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[1];
                }
                {
                    int __temp = __index;
                    __index = __temp + 1;
                    __destination[__temp] = __swapped[0];
                }
            }
        }

        /// <summary>
        /// Writes both floats as JSON numbers under the keys FromJson reads.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __jnode = new System.Text.Json.Nodes
                    .JsonObject();
            __jnode["frequency"] = this.frequency;
            __jnode["gain"] = this.gain;
            return (__jnode);
        }

        /// <summary>
        /// Both keys are read through JsonNode's explicit float conversion.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.frequency = (float)jvalue["frequency"];
            this.gain = (float)jvalue["gain"];
        }

        /// <summary>
        /// Returns false for null and compares both floats with !=, so a NaN in either field makes
        /// the values unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ((__otherObj == null))
            {
                return (false);
            }
            // A direct cast, so an argument of another class throws InvalidCastException.
            Welvitec.CmdPipe.BOA2.DynamicEQInterface.FrequencyGainTuple __o = (Welvitec
                    .CmdPipe.BOA2.DynamicEQInterface.FrequencyGainTuple)
                    __otherObj;
            if ((this.frequency != __o.frequency))
            {
                return (false);
            }
            if ((this.gain != __o.gain))
            {
                return (false);
            }
            return (true);
        }
    }

    /// <summary>
    /// Describes the dynamic EQ block to the shared Block machinery. It gives the block type and a
    /// table of attribute descriptors, some of whose value types are the classes above.
    /// </summary>
    public class DynamicEQBlock : Block
    {
        /// <summary>
        /// The block type code that identifies this block among the DSPBlockType values.
        /// </summary>
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType {
            get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.DYNAMIC_EQ;
        /// <summary>
        /// Keyed by attribute ID. Each key repeats the first constructor argument of its
        /// AttributeInformation, so when adding an entry the two must be kept equal. The IDs
        /// currently run from 32768 to 32780.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes {
            get; } = new Dictionary<int, AttributeInformation>
            {
                {32768, new AttributeInformation(
                        32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.DynamicEQInterface.Configuration), 0, true, true, false)},
                {32769, new AttributeInformation(
                        32769, "k_bypassAll", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, true)},
                {32770, new AttributeInformation(
                        32770, "k_bypass", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false)},
                {32771, new AttributeInformation(
                        32771, "k_enabled", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false)},
                {32772, new AttributeInformation(
                        32772, "k_softKnee", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false)},
                {32773, new AttributeInformation(
                        32773, "k_mode", typeof(Welvitec.CmdPipe.BOA2.EnumAttribute<ThresholdMode>), 1, true, true, false)},
                {32774, new AttributeInformation(
                        32774, "k_maxGain", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)},
                {32775, new AttributeInformation(
                        32775, "k_frequency", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)},
                {32776, new AttributeInformation(
                        32776, "k_frequencyMaxGain", typeof(Welvitec.CmdPipe.BOA2.DynamicEQInterface.FrequencyGainTuple), 1, true, true, false)},
                {32777, new AttributeInformation(
                        32777, "k_bandwidth", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)},
                {32778, new AttributeInformation(
                        32778, "k_threshold", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)},
                {32779, new AttributeInformation(
                        32779, "k_currentGain", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, false, true)},
                {32780, new AttributeInformation(
                        32780, "k_currentGains", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<FloatAttribute>), 0, true, false, true)}
            };
        /// <summary>
        /// This block declares no services, so the dictionary is empty.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services {
            get; } = new Dictionary<int, ServiceInformation>
            {
            };
    }


}
