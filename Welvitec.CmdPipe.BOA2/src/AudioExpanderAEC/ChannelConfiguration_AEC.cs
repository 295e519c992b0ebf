/*
 * Combines one AEC channel's attributes with two configuration records of the same type,
 * chnlConfig and chnlCtrlConfig, into a single wire struct and JSON object. On the wire a 4-byte
 * big-endian length that counts itself comes first, then chnlAttrs, chnlConfig and chnlCtrlConfig,
 * each with its own length prefix. Because the last two share a type, only their position and JSON
 * key tell them apart. Pack, unpack, JSON and ValueEquals must therefore all keep them in the same
 * order.
 */
using System;





namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC {



    /// <summary>
    /// Value-class ChannelConfiguration_AEC.
    /// </summary>
    public sealed class ChannelConfiguration_AEC : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass   {

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an object ChannelConfiguration_AEC with the default values
        /// </summary>
        public ChannelConfiguration_AEC() {

            // All three nested objects are created once here, and parsing and FromJson update
            // these instances in place.
            chnlAttrs = new ChannelAttributes_AEC();
            chnlConfig = new ChannelConfigurationSansAttributes_AEC();
            // A separate instance from chnlConfig, so the two records never share state.
            chnlCtrlConfig = new ChannelConfigurationSansAttributes_AEC();
        }
        #endregion

        /// <summary>
        /// Gets the value of the field ChannelConfiguration_AEC::chnlAttrs in this instance.
        /// </summary>
        public ChannelAttributes_AEC ChnlAttrs {
            get {
                return chnlAttrs;
            }
        }

        private readonly ChannelAttributes_AEC chnlAttrs;

        /// <summary>
        /// Gets the value of the field ChannelConfiguration_AEC::chnlConfig in this instance.
        /// </summary>
        public ChannelConfigurationSansAttributes_AEC ChnlConfig {
            get {
                return chnlConfig;
            }
        }

        private readonly ChannelConfigurationSansAttributes_AEC chnlConfig;

        /// <summary>
        /// Gets the value of the field ChannelConfiguration_AEC::chnlCtrlConfig in this instance.
        /// </summary>
        public ChannelConfigurationSansAttributes_AEC ChnlCtrlConfig {
            get {
                return chnlCtrlConfig;
            }
        }

        private readonly ChannelConfigurationSansAttributes_AEC chnlCtrlConfig;

        #region IBAMarshalingClass

        /// <summary>
        /// The total is 4 plus all three nested sizes. chnlAttrs alone brings its 24 fixed bytes
        /// plus its own nested sizes.
        /// </summary>
        public int WireByteSize {
            get {
                return 4 /* length */ 
                     + chnlAttrs.WireByteSize /* property chnlAttrs  */
                     + chnlConfig.WireByteSize /* property chnlConfig  */
                     + chnlCtrlConfig.WireByteSize /* property chnlCtrlConfig  */
                ;
            }
        }

        public bool SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType() { return typeof(ChannelConfiguration_AEC); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }    

        /// <summary>
        /// Reads the length with in-order post-increments and requires it to exceed 4 and to fit
        /// under the caller's limit. It then narrows __indexLimit to this struct's end; the &gt; 0
        /// test only lets that assignment live inside the &amp;&amp; chain.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __tmp_index = __index;

            int __structSize = 0;
            // Each nested group succeeds at once when the position has reached the struct's end,
            // so a short struct can stop after chnlAttrs or chnlConfig and leave the remaining
            // records as they were. Otherwise the group needs the nested unpack to return true
            // within the narrowed limit.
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

     
                &&
    (
            (__tmp_index == __indexLimit)

          ||
           (chnlCtrlConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )


                );

            // Advancing by the declared length skips any bytes after chnlCtrlConfig. A failed
            // parse leaves __index where it was, though nested objects parsed before the failure
            // keep their new values.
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
        /// Used by enclosing structs: writes this struct at __index and leaves __index just past
        /// it. The array needs WireByteSize bytes free at that position.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The prefix and the nested order must match the parse order in UnpackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {

            __destination[__index++] = (byte)(__structSize >> 24);

            __destination[__index++] = (byte)(__structSize >> 16);

            __destination[__index++] = (byte)(__structSize >> 8);

            __destination[__index++] = (byte)__structSize;

            chnlAttrs.PackWireBytes(__destination, ref __index);
            chnlConfig.PackWireBytes(__destination, ref __index);
            chnlCtrlConfig.PackWireBytes(__destination, ref __index);

        }
        #endregion

        #region IBAJsonClass

        public System.Text.Json.Nodes.JsonNode ToJson() {
                     return new System.Text.Json.Nodes.JsonObject {
                        { "chnlAttrs", chnlAttrs.ToJson() }
                         ,{ "chnlConfig", chnlConfig.ToJson() }
                         ,{ "chnlCtrlConfig", chnlCtrlConfig.ToJson() }
            };
        }
        
        
        
        /// <summary>
        /// A missing chnlAttrs key passes null into ChannelAttributes_AEC.FromJson, which throws
        /// when it indexes it. The nested objects are updated in order, so a later failure leaves
        /// the earlier ones changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            this.chnlConfig.FromJson(jvalue["chnlConfig"]);
            this.chnlCtrlConfig.FromJson(jvalue["chnlCtrlConfig"]);
        }    
        #endregion


        /// <summary>
        /// chnlConfig is compared only with chnlConfig and chnlCtrlConfig only with chnlCtrlConfig,
        /// never across. A non-null argument of another type throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null) return false;
            ChannelConfiguration_AEC __temp = (ChannelConfiguration_AEC) __otherObj;
            if(!this.chnlAttrs.ValueEquals(__temp.chnlAttrs)) return false; 
 
            if(!this.chnlConfig.ValueEquals(__temp.chnlConfig)) return false; 
 
            if(!this.chnlCtrlConfig.ValueEquals(__temp.chnlCtrlConfig)) return false; 

            return true;
                      
        }
    } 

}
