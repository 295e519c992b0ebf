/*
 * Holds an AEC input channel's on/off flag, gain and phantom-power flag and converts them to and
 * from a 16-byte big-endian wire struct and a JSON object. The wire struct is a 4-byte length that
 * counts itself, followed by three 4-byte slots in field order. Unpacking reads the slots in that
 * same order, accepts a struct cut short at a slot boundary, and writes directly into this
 * instance's fields.
 */
using System;
using System.Text;




namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC {
    /// <summary>
    /// Value-class ChannelAttributes_AECInput.
    /// </summary>
    public sealed class ChannelAttributes_AECInput : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass   {

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an object ChannelAttributes_AECInput with the default values
        /// </summary>
        public ChannelAttributes_AECInput() {

            // These defaults stay in place for any slot that a short wire struct leaves out.
            audioOn = false;
            gain = 0.0f;
            phantomPower = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AECInput::audioOn in this instance.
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
        /// Gets or sets the value of the field ChannelAttributes_AECInput::gain in this instance.
        /// </summary>
        public float Gain {
            get {
                return gain;
            }
            set {
                gain = value;
            }
        }

        private float gain;

        /// <summary>
        /// Gets or sets the value of the field ChannelAttributes_AECInput::phantomPower in this instance.
        /// </summary>
        public bool PhantomPower {
            get {
                return phantomPower;
            }
            set {
                phantomPower = value;
            }
        }

        private bool phantomPower;

        #endregion

        #region IBAMarshalingClass

        /// <summary>
        /// Always 16 bytes: length, audioOn, gain and phantomPower take 4 bytes each.
        /// </summary>
        public int WireByteSize {
            get {
                return 4 /* length */ 
                     + 4 /* property audioOn  */
                     + sizeof(float) /* property gain  */
                     + 4 /* property phantomPower  */
                ;
            }
        }

        public bool SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType() { return typeof(ChannelAttributes_AECInput); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }    

        /// <summary>
        /// The declared length bounds UnpackFields. On success __index advances by that length,
        /// even when it exceeds the 16 bytes actually read, and on failure __index is unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __tmp_index = __index;

            int __structSize = 0;
            bool success = __tmp_index + 4 <= __indexLimit;

            if (success) {
                __structSize = __wireBytes[__tmp_index] << 24 | __wireBytes[__tmp_index + 1] << 16
                    | __wireBytes[__tmp_index + 2] << 8 | __wireBytes[__tmp_index + 3];
                __tmp_index += 4;

                success = __structSize > 4
                    && __index + __structSize <= __indexLimit
                    && UnpackFields(__wireBytes, __tmp_index, __index + __structSize);
            }

            if(success) 
                __index += __structSize;

            return success;
        }

        /// <summary>
        /// Example: a declared length of 8 sets only audioOn and succeeds, while a length of 10
        /// fails because the gain slot is cut.
        /// </summary>
        private bool UnpackFields(byte[] __wireBytes, int __tmp_index, int __indexLimit) {
            // A shorter struct is accepted; the fields it leaves out keep their current values.
            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            this.audioOn = __wireBytes[__tmp_index] != 0 || __wireBytes[__tmp_index + 1] != 0
                || __wireBytes[__tmp_index + 2] != 0 || __wireBytes[__tmp_index + 3] != 0;
            __tmp_index += 4;

            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            // The wire bytes are reversed before BitConverter, so on a little-endian host the
            // first wire byte becomes the most significant: 3F 80 00 00 reads as 1.0.
            this.gain = BitConverter.ToSingle(
                          new byte[] {  __wireBytes[__tmp_index + 3], __wireBytes[__tmp_index + 2], 
                                        __wireBytes[__tmp_index + 1], __wireBytes[__tmp_index] }, 0);
            __tmp_index += 4;

            if (__tmp_index + 4 > __indexLimit)
                return __tmp_index == __indexLimit;
            // Any nonzero byte in the slot makes the flag true.
            this.phantomPower = __wireBytes[__tmp_index] != 0 || __wireBytes[__tmp_index + 1] != 0
                || __wireBytes[__tmp_index + 2] != 0 || __wireBytes[__tmp_index + 3] != 0;

            return true;
        }

        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Example output for audioOn true, gain 1.0 and phantomPower false on a little-endian
        /// host: 00 00 00 10, 00 00 00 01, 3F 80 00 00, 00 00 00 00.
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
            __destination[__index++] = (byte)(this.audioOn == true ? 1 : 0);

            {
                // GetBytes returns host byte order, so writing index 3 first gives big-endian on a
                // little-endian host, matching the reversal on the read side.
                var temp1 = BitConverter.GetBytes(this.gain);
                __destination[__index++] = temp1[3];

                __destination[__index++] = temp1[2];

                __destination[__index++] = temp1[1];

                __destination[__index++] = temp1[0];

            }


            // fill padding bytes with zero

            __destination[__index++] = 0;

            __destination[__index++] = 0;

            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.phantomPower == true ? 1 : 0);


        }
        #endregion

        #region IBAJsonClass

        /// <summary>
        /// gain is stored as a JSON number and both flags as JSON booleans, under keys that
        /// FromJson must read back exactly.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
                     return new System.Text.Json.Nodes.JsonObject {
                        { "audioOn", this.audioOn }
                         ,{ "gain", this.gain }
                         ,{ "phantomPower", this.phantomPower }
            };
        }
        
        
        
        /// <summary>
        /// A missing or mistyped value makes its cast fail, and any fields assigned before that
        /// point keep their new values.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.audioOn = (bool)(jvalue["audioOn"]);
            this.gain = (float)(jvalue["gain"]);
            this.phantomPower = (bool)(jvalue["phantomPower"]);
        }    
        #endregion


        /// <summary>
        /// gain is compared with float !=, so a NaN gain never equals anything, not even a copy of
        /// itself, and 0.0 equals -0.0. A non-null argument of another type throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null) return false;
            ChannelAttributes_AECInput __temp = (ChannelAttributes_AECInput) __otherObj;
            if ( this.audioOn != __temp.audioOn ) return false;

            if ( this.gain != __temp.gain ) return false;

            if ( this.phantomPower != __temp.phantomPower ) return false;

            return true;
                      
        }
    } 

}
