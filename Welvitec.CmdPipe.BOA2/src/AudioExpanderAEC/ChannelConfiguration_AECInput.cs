/*
 * Pairs an AEC input channel's attributes with its remaining configuration and moves both through
 * one wire struct and one JSON object. The wire form is a 4-byte big-endian length that counts
 * itself, then chnlAttrs and chnlConfig, each with its own prefix. Unpacking reads them in that
 * order and may stop cleanly after chnlAttrs.
 */
using System;





namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC {



    /// <summary>
    /// Value-class ChannelConfiguration_AECInput.
    /// </summary>
    public sealed class ChannelConfiguration_AECInput : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass   {

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an object ChannelConfiguration_AECInput with the default values
        /// </summary>
        public ChannelConfiguration_AECInput() {

            // The readonly fields keep these two instances for the object's whole life, and
            // unpacking and FromJson fill them in place.
            chnlAttrs = new ChannelAttributes_AECInput();
            chnlConfig = new ChannelConfigurationSansAttributes_AECInput();
        }
        #endregion

        /// <summary>
        /// Gets the value of the field ChannelConfiguration_AECInput::chnlAttrs in this instance.
        /// </summary>
        public ChannelAttributes_AECInput ChnlAttrs {
            get {
                return chnlAttrs;
            }
        }

        private readonly ChannelAttributes_AECInput chnlAttrs;

        /// <summary>
        /// Gets the value of the field ChannelConfiguration_AECInput::chnlConfig in this instance.
        /// </summary>
        public ChannelConfigurationSansAttributes_AECInput ChnlConfig {
            get {
                return chnlConfig;
            }
        }

        private readonly ChannelConfigurationSansAttributes_AECInput chnlConfig;

        #region IBAMarshalingClass

        /// <summary>
        /// ChannelAttributes_AECInput is a fixed 16 bytes, so the total is 20 plus chnlConfig's
        /// size.
        /// </summary>
        public int WireByteSize {
            get {
                return 4 /* length */ 
                     + chnlAttrs.WireByteSize /* property chnlAttrs  */
                     + chnlConfig.WireByteSize /* property chnlConfig  */
                ;
            }
        }

        public bool SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType() { return typeof(ChannelConfiguration_AECInput); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }    

        /// <summary>
        /// Reads the header with in-order post-increments, requires a length above 4 that fits
        /// within the caller's limit, and then narrows __indexLimit to this struct's end. Example:
        /// at __index 0 with a declared length of 20, chnlAttrs fills bytes 4 to 19. chnlConfig is
        /// then skipped because the position equals the limit, and __index becomes 20.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __tmp_index = __index;

            int __structSize = 0;
            bool success =

                (((__tmp_index + 4 <= __indexLimit)

                && ((__structSize = (__wireBytes[__tmp_index++] << 24 | __wireBytes[__tmp_index++] << 16 
                    | __wireBytes[__tmp_index++] << 8 | __wireBytes[__tmp_index++])) > 4 
                    && (__index + __structSize <= __indexLimit) 
                    && ((__indexLimit = __index + __structSize) > 0)) )


     
                &&
    (
            (__tmp_index == __indexLimit)

          ||
           (chnlAttrs.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )

     
                &&
    (
            (__tmp_index == __indexLimit)

          ||
           (chnlConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )


                );

            // Advances by the declared length only when every step succeeded, so any bytes after
            // chnlConfig within that length are skipped.
            if(success) 
                __index += __structSize;

            return success;
        }

        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        
        /// <summary>
        /// Writes at __index into an array the caller has sized and leaves __index just past this
        /// struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {

            __destination[__index++] = (byte)(__structSize >> 24);

            __destination[__index++] = (byte)(__structSize >> 16);

            __destination[__index++] = (byte)(__structSize >> 8);

            __destination[__index++] = (byte)__structSize;

            chnlAttrs.PackWireBytes(__destination, ref __index);
            chnlConfig.PackWireBytes(__destination, ref __index);

        }
        #endregion

        #region IBAJsonClass

        public System.Text.Json.Nodes.JsonNode ToJson() {
                     return new System.Text.Json.Nodes.JsonObject {
                        { "chnlAttrs", chnlAttrs.ToJson() }
                         ,{ "chnlConfig", chnlConfig.ToJson() }
            };
        }
        
        
        
        /// <summary>
        /// A missing chnlAttrs key passes null into ChannelAttributes_AECInput.FromJson, which
        /// throws when it indexes it. chnlAttrs is always updated before chnlConfig.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            this.chnlConfig.FromJson(jvalue["chnlConfig"]);
        }    
        #endregion


        /// <summary>
        /// Compares both nested objects by value. A non-null argument of another type throws on the
        /// cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null) return false;
            ChannelConfiguration_AECInput __temp = (ChannelConfiguration_AECInput) __otherObj;
            if(!this.chnlAttrs.ValueEquals(__temp.chnlAttrs)) return false; 
 
            if(!this.chnlConfig.ValueEquals(__temp.chnlConfig)) return false; 

            return true;
                      
        }
    } 

}
