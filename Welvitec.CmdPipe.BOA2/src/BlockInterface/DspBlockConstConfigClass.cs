/*
 * Pairs an int partition with an XmlBlockConstConfigClass and converts both to and from a byte
 * layout and JSON. The wire form is a four-byte total size, the four-byte partition, then the
 * nested object's packed bytes. The nested object is created once, held readonly and filled in
 * place by UnpackWireBytes and FromJson, so callers reach it through Data.
 */
#nullable disable
using Welvitec.CmdPipe.BOA2.Primitives;
namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
	public  sealed class DspBlockConstConfigClass: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass{
		public DspBlockConstConfigClass()
		{
			__partition = 0;
			data = new XmlBlockConstConfigClass();
		}



		public int Partition{get{return __partition;} set{__partition=value;}}

		public XmlBlockConstConfigClass Data{get{return data;}}



		/// <summary>
		/// The size is 8 plus whatever the nested object reports, so it varies with that object.
		/// </summary>
		public int WireByteSize{get{return 4 + sizeof(int) + data.WireByteSize;}}
		public bool SizeIsConstant{ get{ return false;}}
		public System.Type ValueType(){return typeof(DspBlockConstConfigClass);}
		public object AsValue(){return this;}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int idx = 0;
			return UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int ci = __index;
			int struct_size = 0;
			if(ci + 4 > __indexLimit)
			{
				return false;
			}
			struct_size = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
			ci += 4;
			if (struct_size <= 4 || __index + struct_size > __indexLimit)
			{
				return false;
			}
			__indexLimit = __index + struct_size;

			bool ok = true;
			// The header check already requires more than 4 bytes, so a size of 5 to 7 lands here
			// with ci short of the limit and fails.
			if(ci + sizeof(int) > __indexLimit)
			{
				ok = ci == __indexLimit;
			}
			else
			{
				__partition = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
				ci += sizeof(int);
				// A size of exactly 8 ends after the partition, so the nested object stays as it
				// was and the read succeeds. Otherwise the nested object must parse within this
				// struct's limit.
				if (ci != __indexLimit && !data.UnpackWireBytes(__wireBytes,ref ci, __indexLimit))
				{
					ok = false;
				}
			}

			// Any bytes the nested object leaves unused before the limit are skipped, because
			// __index advances by the full header size.
			if(ok)
			{
				__index = __index + struct_size;
			}
			return ok;
		}

		public byte[] PackWireBytes()
		{
			int __struct_size = WireByteSize;
			byte[] __result = new byte[__struct_size];
			int __index = 0;
			PackWireBytes(__result, ref __index, __struct_size);
			return __result;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			__destination[__index++] = (byte)(__partition >> 24);
			__destination[__index++] = (byte)(__partition >> 16);
			__destination[__index++] = (byte)(__partition >> 8);
			__destination[__index++] = (byte)(__partition);
			// The nested bytes follow the partition, matching the read order in UnpackWireBytes.
			data.PackWireBytes(__destination, ref __index);

		}


		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			var result = new System.Text.Json.Nodes.JsonObject{
					{"partition", (int)__partition },
					{"data", data.ToJson()}};
			return result;
		}

		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			__partition = (int) jvalue["partition"];
			data.FromJson(jvalue["data"]);
		}

		/// <summary>
		/// Equal when the partitions match and the nested objects report ValueEquals. A non-null
		/// argument of another class makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj){
			if(__otherObj == null){
				return false;
			}

			DspBlockConstConfigClass __other = (DspBlockConstConfigClass)__otherObj;
			if(__partition != __other.__partition){
				return false;
			}
			if(!data.ValueEquals(__other.data)){
				return false;
			}
			return true;
		}
		
		private int __partition;

		private readonly XmlBlockConstConfigClass data;
		
	}
}
