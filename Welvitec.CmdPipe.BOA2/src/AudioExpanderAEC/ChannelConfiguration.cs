/*
 * Groups the input, AEC and reference channel configurations into one wire struct and one JSON
 * object. The wire form is a 4-byte big-endian length that counts itself, followed by the three
 * nested structs in that order, each with its own prefix. The JSON form uses one key per nested
 * object. All real work is delegated to the nested objects, which the constructor creates and the
 * readonly fields keep, so unpacking and FromJson fill them in place.
 */
using System;








namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC {



    /// <summary>
    /// Value-class ChannelConfiguration.
    /// </summary>
    public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass   {

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an object ChannelConfiguration with the default values
        /// </summary>
        public ChannelConfiguration() {

            aECInputConfig = new ChannelConfiguration_AECInput();
            aECConfig = new ChannelConfiguration_AEC();
            aECReferenceConfig = new ChannelConfiguration_AECReference();
        }
        #endregion

        /// <summary>
        /// Gets the value of the field ChannelConfiguration::aECInputConfig in this instance.
        /// </summary>
        public ChannelConfiguration_AECInput AECInputConfig {
            get {
                return aECInputConfig;
            }
        }

        private readonly ChannelConfiguration_AECInput aECInputConfig;

        /// <summary>
        /// Gets the value of the field ChannelConfiguration::aECConfig in this instance.
        /// </summary>
        public ChannelConfiguration_AEC AECConfig {
            get {
                return aECConfig;
            }
        }

        private readonly ChannelConfiguration_AEC aECConfig;

        /// <summary>
        /// Gets the value of the field ChannelConfiguration::aECReferenceConfig in this instance.
        /// </summary>
        public ChannelConfiguration_AECReference AECReferenceConfig {
            get {
                return aECReferenceConfig;
            }
        }

        private readonly ChannelConfiguration_AECReference aECReferenceConfig;

        #region IBAMarshalingClass

        /// <summary>
        /// The total is 4 plus the three nested sizes. It is written as the length prefix, so it
        /// must equal the bytes the nested PackWireBytes calls actually produce.
        /// </summary>
        public int WireByteSize {
            get {
                return 4 /* length */ 
                     + aECInputConfig.WireByteSize /* property aECInputConfig  */
                     + aECConfig.WireByteSize /* property aECConfig  */
                     + aECReferenceConfig.WireByteSize /* property aECReferenceConfig  */
                ;
            }
        }

        public bool SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType() { return typeof(ChannelConfiguration); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }    

        /// <summary>
        /// The whole parse is one short-circuit expression evaluated left to right. The header
        /// bytes are read with post-increments, which C# evaluates in order, so the first byte
        /// lands in the top 8 bits. The length must exceed 4 and fit under the caller's limit, and
        /// __indexLimit is then narrowed to this struct's end. The &gt; 0 test only lets that
        /// assignment sit inside the &amp;&amp; chain.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __tmp_index = __index;

            int __structSize = 0;
            // Each nested group passes at once when the position already sits at the struct's end,
            // which leaves that nested object and all later ones untouched. Otherwise the group
            // needs the nested unpack to return true or the position to end at the limit. Example:
            // a length of 4 plus the input config's size parses only aECInputConfig.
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
           (aECInputConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )

     
                &&
    (
            (__tmp_index == __indexLimit)

          ||
           (aECConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )

     
                &&
    (
            (__tmp_index == __indexLimit)

          ||
           (aECReferenceConfig.UnpackWireBytes(__wireBytes, ref __tmp_index, __indexLimit))
          ||
           (__tmp_index == __indexLimit)
    )


                );

            // __index jumps by the declared length, so any bytes after aECReferenceConfig are
            // skipped. On failure __index is left unchanged, although nested objects parsed before
            // the failure keep their new values.
            if(success) 
                __index += __structSize;

            return success;
        }

        /// <summary>
        /// Returns a fresh array of exactly WireByteSize bytes.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        
        /// <summary>
        /// Needs WireByteSize bytes free in __destination from __index, and leaves __index just
        /// past this struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The write order must match the parse order: input, then AEC, then reference.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {

            __destination[__index++] = (byte)(__structSize >> 24);

            __destination[__index++] = (byte)(__structSize >> 16);

            __destination[__index++] = (byte)(__structSize >> 8);

            __destination[__index++] = (byte)__structSize;

            aECInputConfig.PackWireBytes(__destination, ref __index);
            aECConfig.PackWireBytes(__destination, ref __index);
            aECReferenceConfig.PackWireBytes(__destination, ref __index);

        }
        #endregion

        #region IBAJsonClass

        /// <summary>
        /// The keys must match the ones FromJson reads exactly, since JsonObject lookups are
        /// case-sensitive by default.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
                     return new System.Text.Json.Nodes.JsonObject {
                        { "aECInputConfig", aECInputConfig.ToJson() }
                         ,{ "aECConfig", aECConfig.ToJson() }
                         ,{ "aECReferenceConfig", aECReferenceConfig.ToJson() }
            };
        }
        
        
        
        /// <summary>
        /// Updates the nested objects in order, so an exception in a later one leaves the earlier
        /// ones already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.aECInputConfig.FromJson(jvalue["aECInputConfig"]);
            this.aECConfig.FromJson(jvalue["aECConfig"]);
            this.aECReferenceConfig.FromJson(jvalue["aECReferenceConfig"]);
        }    
        #endregion


        /// <summary>
        /// Compares the three nested objects pairwise with their ValueEquals. A non-null argument
        /// of another type throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null) return false;
            ChannelConfiguration __temp = (ChannelConfiguration) __otherObj;
            if(!this.aECInputConfig.ValueEquals(__temp.aECInputConfig)) return false; 
 
            if(!this.aECConfig.ValueEquals(__temp.aECConfig)) return false; 
 
            if(!this.aECReferenceConfig.ValueEquals(__temp.aECReferenceConfig)) return false; 

            return true;
                      
        }
    } 

}
