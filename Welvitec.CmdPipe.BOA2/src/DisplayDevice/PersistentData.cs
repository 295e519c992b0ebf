/*
 * Holds two brightness levels and two timeouts as unsigned values, and converts them to and from a
 * fixed 20-byte big-endian wire form and a JSON object. The wire form is a 4-byte size prefix
 * followed by the four values in declaration order, each written as 4 bytes with the most
 * significant byte first. UnpackWireBytes uses the prefix to bound and skip the struct. A shorter
 * struct therefore leaves its trailing fields unchanged, and a longer one has its extra bytes
 * passed over.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DataTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.DisplayDevice
{
   public sealed class PersistentData :
      IBAWireStructMarshalingClass,
      IBAJsonClass,
      IBAObjectClass
   {
      private uint normalBrightness;
      private uint dimBrightness;
      private uint dimTimeoutSecs;
      private uint sleepTimeoutSecs;

      // Default constructor
      public PersistentData()
      {
         normalBrightness = 0;
         dimBrightness = 0;
         dimTimeoutSecs = 0;
         sleepTimeoutSecs = 0;
      }


      #region Properties

      public uint NormalBrightness
      {
         get { return normalBrightness; }
         set { normalBrightness = value; }
      }

      public uint DimBrightness
      {
         get { return dimBrightness; }
         set { dimBrightness = value; }
      }

      public uint DimTimeoutSecs
      {
         get { return dimTimeoutSecs; }
         set { dimTimeoutSecs = value; }
      }

      public uint SleepTimeoutSecs
      {
         get { return sleepTimeoutSecs; }
         set { sleepTimeoutSecs = value; }
      }
      #endregion


      #region IBAWireStructMarshalingClass Interface


      /// <summary>
      /// The 4-byte size prefix plus four 4-byte values: 4 + 4 × 4 = 20.
      /// </summary>
      public int WireByteSize
      {
         get
         { 
            return 20; 
         }
      }
      /// <summary>
      /// True because no field varies in length, so WireByteSize is the same for every instance.
      /// </summary>
      public bool SizeIsConstant
      { 
         get{ return true; } 
      }

      public System.Type ValueType()
      {
         return typeof(PersistentData);
      }

      public object AsValue()
      {
         return this;
      }

      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int i = 0;
         return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
      }

      /// <summary>
      /// On success __index moves by the prefix's size; on failure __index stays put, although
      /// values already read remain assigned.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int structSize = 0;
         int i = __index;
         bool valid = (i + 4) <= __indexLimit;
         if (valid)
         {
            structSize = (int)((((uint)__wireBytes[i]) << 24) | (((uint)__wireBytes[i + 1]) << 16) | (((uint)__wireBytes[i + 2]) << 8) | ((uint)__wireBytes[i + 3]));
            i += 4;
            // With a prefix of 12 the limit narrows to __index + 12, so normalBrightness and
            // dimBrightness are read and the last two keep their values. A prefix of 10 fails,
            // because after the first value only 2 bytes remain and i does not sit exactly at the
            // limit.
            if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
               valid = false;
            else
               __indexLimit = __index + structSize;
         }
			// normalBrightness
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					// Big-endian: the bytes 00 00 01 2C give 300.
					normalBrightness = ((uint)__wireBytes[i]) << 24 | ((uint)__wireBytes[i + 1]) << 16 | ((uint)__wireBytes[i + 2]) << 8 | ((uint)__wireBytes[i + 3]);
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}
			// dimBrightness
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					dimBrightness = ((uint)__wireBytes[i]) << 24 | ((uint)__wireBytes[i + 1]) << 16 | ((uint)__wireBytes[i + 2]) << 8 | ((uint)__wireBytes[i + 3]);
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}
			// dimTimeoutSecs
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					dimTimeoutSecs = ((uint)__wireBytes[i]) << 24 | ((uint)__wireBytes[i + 1]) << 16 | ((uint)__wireBytes[i + 2]) << 8 | ((uint)__wireBytes[i + 3]);
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}
			// sleepTimeoutSecs
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					sleepTimeoutSecs = ((uint)__wireBytes[i]) << 24 | ((uint)__wireBytes[i + 1]) << 16 | ((uint)__wireBytes[i + 2]) << 8 | ((uint)__wireBytes[i + 3]);
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}//sleepTimeoutSecs

         // A prefix larger than 20 is accepted, and its extra bytes are skipped by moving __index
         // the full structSize.
         if (valid)
            __index += structSize;

         return valid;
      }//UnpackWireBytes

      /// <summary>
      /// Always returns a 20-byte array, since WireByteSize is constant.
      /// </summary>
      public byte[] PackWireBytes()
      {
         int structSize = WireByteSize;
         byte[] bytes = new byte[structSize];
         int i = 0;
         PackWireBytes(bytes, ref i, structSize);
         return bytes;
      }

      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      /// <summary>
      /// Writes the prefix and then each uint with its most significant byte first, the exact order
      /// UnpackWireBytes reads.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 8) & 0xff);
			__destination[__index++] = (byte)(__structSize & 0xff);
			__destination[__index++] = (byte)((normalBrightness >> 24) & 0xff);
			__destination[__index++] = (byte)((normalBrightness >> 16) & 0xff);
			__destination[__index++] = (byte)((normalBrightness >> 8) & 0xff);
			__destination[__index++] = (byte)(normalBrightness & 0xff);
			__destination[__index++] = (byte)((dimBrightness >> 24) & 0xff);
			__destination[__index++] = (byte)((dimBrightness >> 16) & 0xff);
			__destination[__index++] = (byte)((dimBrightness >> 8) & 0xff);
			__destination[__index++] = (byte)(dimBrightness & 0xff);
			__destination[__index++] = (byte)((dimTimeoutSecs >> 24) & 0xff);
			__destination[__index++] = (byte)((dimTimeoutSecs >> 16) & 0xff);
			__destination[__index++] = (byte)((dimTimeoutSecs >> 8) & 0xff);
			__destination[__index++] = (byte)(dimTimeoutSecs & 0xff);
			__destination[__index++] = (byte)((sleepTimeoutSecs >> 24) & 0xff);
			__destination[__index++] = (byte)((sleepTimeoutSecs >> 16) & 0xff);
			__destination[__index++] = (byte)((sleepTimeoutSecs >> 8) & 0xff);
			__destination[__index++] = (byte)(sleepTimeoutSecs & 0xff);
      }

      /// <summary>
      /// Each uint becomes a JSON number under its field name.
      /// </summary>
      public JsonNode ToJson()
      {
         var value = new JsonObject{
{"normalBrightness", (System.Text.Json.Nodes.JsonNode)this.normalBrightness}, 
{"dimBrightness", (System.Text.Json.Nodes.JsonNode)this.dimBrightness}, 
{"dimTimeoutSecs", (System.Text.Json.Nodes.JsonNode)this.dimTimeoutSecs}, 
{"sleepTimeoutSecs", (System.Text.Json.Nodes.JsonNode)this.sleepTimeoutSecs}
			};
         return (JsonNode)value;
      }

      /// <summary>
      /// Reads back the four keys ToJson writes.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.normalBrightness = (uint)jvalue["normalBrightness"];
         this.dimBrightness = (uint)jvalue["dimBrightness"];
         this.dimTimeoutSecs = (uint)jvalue["dimTimeoutSecs"];
         this.sleepTimeoutSecs = (uint)jvalue["sleepTimeoutSecs"];
      }

      /// <summary>
      /// Compares the four values in order. A null argument gives false, and an argument of another
      /// class throws InvalidCastException.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null)
            return false;
         var otherValue = (PersistentData)__otherObj;
         if(normalBrightness != otherValue.normalBrightness)
            return false;
         if(dimBrightness != otherValue.dimBrightness)
            return false;
         if(dimTimeoutSecs != otherValue.dimTimeoutSecs)
            return false;
         if(sleepTimeoutSecs != otherValue.sleepTimeoutSecs)
            return false;
         return true;
      }
      #endregion
   }
}
