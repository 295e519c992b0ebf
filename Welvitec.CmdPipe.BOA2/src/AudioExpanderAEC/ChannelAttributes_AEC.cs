/*
 * Holds one AEC channel's settings and converts them to and from a big-endian wire struct and a
 * JSON object. The wire form starts with a 4-byte length that counts itself. The scalar fields
 * follow, then the four nested config structs, each with its own length prefix, and micType last.
 * PackWireBytes, UnpackFields and WireByteSize all walk the fields in the same order, so a change
 * to one has to be mirrored in the other two. Unpacking and FromJson write straight into this
 * instance and into the nested objects, which the constructor creates once and the readonly fields
 * keep.
 */
using System;


using Welvitec.CmdPipe.BOA2.AecCommon;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC {



    /// <summary>
    /// Value-class ChannelAttributes_AEC.
    /// </summary>
    public sealed class ChannelAttributes_AEC : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass   {

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an object ChannelAttributes_AEC with the default values
        /// </summary>
        public ChannelAttributes_AEC() {

            // Scalars start at false or zero. The nested objects are built here because their
            // fields are readonly, and unpacking and FromJson fill these same instances in place
            // instead of replacing them.
            audioOn = false;
            scaledFactorLevel = 0;
            mute = false;
            invert = false;
            aecConfig = new AECConfig();
            agcConfig = new AGCConfig();
            aecPreCondConfig = new AECPreCondConfig();
          allControlFlags = new AllFlags ();
            // A fresh object keeps STANDARD_MIC if the wire struct it later unpacks is too short
            // to reach micType.
            micType = AECMicType.STANDARD_MIC;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AEC::audioOn in this instance.
        /// </summary>
        public bool AudioOn {
            get {
                return audioOn;
            }
            set {
                audioOn = value;
            }
        }

        private bool audioOn;

        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AEC::scaledFactorLevel in this instance.
        /// </summary>
        public uint ScaledFactorLevel {
            get {
                return scaledFactorLevel;
            }
            set {
                scaledFactorLevel = value;
            }
        }

        private uint scaledFactorLevel;

        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AEC::mute in this instance.
        /// </summary>
        public bool Mute {
            get {
                return mute;
            }
            set {
                mute = value;
            }
        }

        private bool mute;

        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AEC::invert in this instance.
        /// </summary>
        public bool Invert {
            get {
                return invert;
            }
            set {
                invert = value;
            }
        }

        private bool invert;

        /// <summary>
        /// Gets the value of the field ChannelAttributes_AEC::aecConfig in this instance.
        /// </summary>
        public AECConfig AecConfig {
            // There is only a getter, so callers change AEC settings through the returned object,
            // which stays owned by this instance.
            get {
                return aecConfig;
            }
        }

        private readonly AECConfig aecConfig;

        /// <summary>
        /// Gets the value of the field ChannelAttributes_AEC::agcConfig in this instance.
        /// </summary>
        public AGCConfig AgcConfig {
            get {
                return agcConfig;
            }
        }

        private readonly AGCConfig agcConfig;

        /// <summary>
        /// Gets the value of the field ChannelAttributes_AEC::aecPreCondConfig in this instance.
        /// </summary>
        public AECPreCondConfig AecPreCondConfig {
            get {
                return aecPreCondConfig;
            }
        }

        private readonly AECPreCondConfig aecPreCondConfig;

        /// <summary>
        /// Gets the value of the field ChannelAttributes_AEC::allControlFlags in this instance.
        /// </summary>
        public AllFlags AllControlFlags {
            get {
                return allControlFlags;
            }
        }

        private readonly AllFlags allControlFlags;

        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AEC::micType in this instance.
        /// </summary>
        public AECMicType MicType {
            get {
                return micType;
            }
            set {
                micType = value;
            }
        }

        private AECMicType micType;

        #endregion

        #region IBAMarshalingClass

        /// <summary>
        /// Each bool takes a full 4-byte slot even though only its last byte carries the value. The
        /// six fixed slots (length, audioOn, scaledFactorLevel, mute, invert, micType) add up to 24
        /// bytes, and the four nested sizes make up the rest. Pack writes this value as the length
        /// prefix, so it must equal the number of bytes actually written.
        /// </summary>
        public int WireByteSize {
            get {
                return 4 /* length */ 
                     + 4 /* property audioOn  */
                     + sizeof(uint) /* property scaledFactorLevel  */
                     + 4 /* property mute  */
                     + 4 /* property invert  */
                     + aecConfig.WireByteSize /* property aecConfig  */
                     + agcConfig.WireByteSize /* property agcConfig  */
                     + aecPreCondConfig.WireByteSize /* property aecPreCondConfig  */
                     + allControlFlags.WireByteSize /* property allControlFlags  */
                     + 4 /* property micType  */
                ;
            }
        }

        public bool SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType() { return typeof(ChannelAttributes_AEC); }
        public Object AsValue() { return this; }

        /// <summary>
        /// Parses a struct that starts at offset 0 and uses the whole array as the limit, so any
        /// bytes after the declared length are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }    

        /// <summary>
        /// Reads the big-endian length at __index and parses fields only within that length, so the
        /// caller's limit can span several structs in a row. On success __index moves by the
        /// declared length, not by the bytes consumed. On failure __index stays put, although
        /// fields already read may have changed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __tmp_index = __index;

            int __structSize = 0;
            // The 4 length bytes have to fit before anything is read.
            bool success = __tmp_index + 4 <= __indexLimit;

            if (success) {
                // A length with the top bit set becomes a negative int and is rejected below, just
                // like any value of 4 or less.
                __structSize = __wireBytes[__tmp_index] << 24 | __wireBytes[__tmp_index + 1] << 16
                    | __wireBytes[__tmp_index + 2] << 8 | __wireBytes[__tmp_index + 3];
                __tmp_index += 4;

                // Example: at __index 10 with length 40 and limit 60, fields are parsed up to
                // offset 50 and __index becomes 50. A length of 4 or less leaves no room for
                // fields and fails.
                success = __structSize > 4
                    && __index + __structSize <= __indexLimit
                    && UnpackFields(__wireBytes, __tmp_index, __index + __structSize);
            }

            if(success) 
                __index += __structSize;

            return success;
        }

        /// <summary>
        /// Each fixed field needs 4 whole bytes before the limit. Landing exactly on the limit ends
        /// the parse with success, while 1 to 3 leftover bytes mean a cut field and fail. Example:
        /// a declared length of 12 ends cleanly after scaledFactorLevel, but a length of 14 fails
        /// at mute.
        /// </summary>
        private bool UnpackFields(byte[] __wireBytes, int __tmp_index, int __indexLimit) {
            // A shorter struct is accepted; the fields it leaves out keep their current values.
            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            // Any nonzero byte in the slot reads as true. This is looser than the packer, which
            // writes only 0 or 1, and only in the last byte.
            this.audioOn = __wireBytes[__tmp_index] != 0 || __wireBytes[__tmp_index + 1] != 0
                || __wireBytes[__tmp_index + 2] != 0 || __wireBytes[__tmp_index + 3] != 0;
            __tmp_index += 4;

            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            // Big-endian uint: bytes 00 00 01 02 give 258.
            this.scaledFactorLevel = (uint)(__wireBytes[__tmp_index] << 24 | __wireBytes[__tmp_index + 1] << 16
                | __wireBytes[__tmp_index + 2] << 8 | __wireBytes[__tmp_index + 3]);
            __tmp_index += 4;

            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            this.mute = __wireBytes[__tmp_index] != 0 || __wireBytes[__tmp_index + 1] != 0
                || __wireBytes[__tmp_index + 2] != 0 || __wireBytes[__tmp_index + 3] != 0;
            __tmp_index += 4;

            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            this.invert = __wireBytes[__tmp_index] != 0 || __wireBytes[__tmp_index + 1] != 0
                || __wireBytes[__tmp_index + 2] != 0 || __wireBytes[__tmp_index + 3] != 0;
            __tmp_index += 4;

            // Nested structs are optional in the same way: at the limit the parse stops with
            // success, and otherwise a false result from the nested call fails this whole struct.
            if (__tmp_index == __indexLimit)
                return true;
            if (!aecConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
                return false;

            if (__tmp_index == __indexLimit)
                return true;
            if (!agcConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
                return false;

            if (__tmp_index == __indexLimit)
                return true;
            if (!aecPreCondConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
                return false;

            if (__tmp_index == __indexLimit)
                return true;
            if (!allControlFlags.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
                return false;

            // micType is read as a raw int and cast, and the cast does not check that the number
            // names an AECMicType member.
            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            this.micType = (AECMicType)(__wireBytes[__tmp_index] << 24 | __wireBytes[__tmp_index + 1] << 16
                | __wireBytes[__tmp_index + 2] << 8 | __wireBytes[__tmp_index + 3]);

            // Bytes left after micType but still inside the declared length are not examined.
            return true;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        
        /// <summary>
        /// The caller's array must have at least WireByteSize bytes free from __index. Afterwards
        /// __index points just past this struct, which is how enclosing structs chain their nested
        /// writes.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length prefix first, then each field in the order UnpackFields reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {

            __destination[__index++] = (byte)(__structSize >> 24);

            __destination[__index++] = (byte)(__structSize >> 16);

            __destination[__index++] = (byte)(__structSize >> 8);

            __destination[__index++] = (byte)__structSize;


            // fill padding bytes with zero

            __destination[__index++] = 0;

            __destination[__index++] = 0;

            __destination[__index++] = 0;
            // The bool lands in the last byte of its slot, so true packs as 00 00 00 01.
            __destination[__index++] = (byte)(this.audioOn == true ? 1 : 0);


            __destination[__index++] = (byte)(this.scaledFactorLevel >> 24);

            __destination[__index++] = (byte)(this.scaledFactorLevel >> 16);

            __destination[__index++] = (byte)(this.scaledFactorLevel >> 8);
            __destination[__index++] = (byte)(this.scaledFactorLevel);


            // fill padding bytes with zero

            __destination[__index++] = 0;

            __destination[__index++] = 0;

            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.mute == true ? 1 : 0);


            // fill padding bytes with zero

            __destination[__index++] = 0;

            __destination[__index++] = 0;

            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.invert == true ? 1 : 0);

            // These calls must together advance __index by exactly the nested WireByteSize values,
            // or the length prefix written above will not match the bytes that follow.
            aecConfig.PackWireBytes(__destination, ref __index);
            agcConfig.PackWireBytes(__destination, ref __index);
            aecPreCondConfig.PackWireBytes(__destination, ref __index);
            allControlFlags.PackWireBytes(__destination, ref __index);

            // The enum's underlying int is written big-endian, mirroring the read in UnpackFields.
            __destination[__index++] = (byte)(((int)this.micType) >> 24);

            __destination[__index++] = (byte)(((int)this.micType) >> 16);

            __destination[__index++] = (byte)(((int)this.micType) >> 8);
            __destination[__index++] = (byte)(((int)this.micType));

        }
        #endregion

        #region IBAJsonClass

        /// <summary>
        /// micType is stored by name through ToString, unlike the wire form, which stores the
        /// number. An undefined value yields its number as text, which Enum.Parse in FromJson also
        /// accepts.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
                     return new System.Text.Json.Nodes.JsonObject {
                        { "audioOn", this.audioOn }
                         ,{ "scaledFactorLevel", this.scaledFactorLevel }
                         ,{ "mute", this.mute }
                         ,{ "invert", this.invert }
                         ,{ "aecConfig", aecConfig.ToJson() }
                         ,{ "agcConfig", agcConfig.ToJson() }
                         ,{ "aecPreCondConfig", aecPreCondConfig.ToJson() }
                         ,{ "allControlFlags", allControlFlags.ToJson() }
                         ,{ "micType", this.micType.ToString() }
            };
        }
        
        
        
        /// <summary>
        /// A missing micType key makes the ToString call throw on null, and the other casts fail on
        /// a missing or mistyped value. Fields are assigned one by one, so a failure partway leaves
        /// the earlier fields already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.audioOn = (bool)(jvalue["audioOn"]);
            this.scaledFactorLevel = (uint)(jvalue["scaledFactorLevel"]);
            this.mute = (bool)(jvalue["mute"]);
            this.invert = (bool)(jvalue["invert"]);
            this.aecConfig.FromJson(jvalue["aecConfig"]);
            this.agcConfig.FromJson(jvalue["agcConfig"]);
            this.aecPreCondConfig.FromJson(jvalue["aecPreCondConfig"]);
            this.allControlFlags.FromJson(jvalue["allControlFlags"]);
            this.micType = (AECMicType)Enum.Parse(typeof(AECMicType), jvalue["micType"].ToString());
        }    
        #endregion


        /// <summary>
        /// Any non-null argument is cast to ChannelAttributes_AEC, so passing another marshaling
        /// type throws instead of returning false. Nested configs are compared with their own
        /// ValueEquals, not by reference.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null) return false;
            ChannelAttributes_AEC __temp = (ChannelAttributes_AEC) __otherObj;
            if ( this.audioOn != __temp.audioOn ) return false;

            if ( this.scaledFactorLevel != __temp.scaledFactorLevel ) return false;

            if ( this.mute != __temp.mute ) return false;

            if ( this.invert != __temp.invert ) return false;
 
            if(!this.aecConfig.ValueEquals(__temp.aecConfig)) return false; 
 
            if(!this.agcConfig.ValueEquals(__temp.agcConfig)) return false; 
 
            if(!this.aecPreCondConfig.ValueEquals(__temp.aecPreCondConfig)) return false; 
 
            if(!this.allControlFlags.ValueEquals(__temp.allControlFlags)) return false; 

            if ( this.micType != __temp.micType ) return false;

            return true;
                      
        }
    } 

}
