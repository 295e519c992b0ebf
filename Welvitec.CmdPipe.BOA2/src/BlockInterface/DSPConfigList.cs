/*
 * Holds a list of DSPTaskClass items and converts it to and from a byte layout and a JSON array.
 * The wire form is a four-byte total size, a four-byte element count, then each item's own packed
 * bytes, with counts big-endian. WireByteSize sums the item sizes, so it changes as the list
 * changes. The private helpers do the per-list work for size, packing, unpacking, JSON and
 * comparison. Unpacking and FromJson add to the existing list rather than replacing it.
 */
#nullable disable
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.Primitives;
namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
	public  sealed class DSPConfigList: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass{
		public DSPConfigList()
		{
			// The list is created once here and the field is readonly, so callers fill it through
			// the DSPTask getter.
			dSPTask = new List<DSPTaskClass>();
		}

		public List<DSPTaskClass> DSPTask{get{return dSPTask;}}



		/// <summary>
		/// An empty list gives 8 bytes: the struct header plus the count.
		/// </summary>
		public int WireByteSize{get{return 4 + __MemberSizeHelper1(dSPTask);}}
		public bool SizeIsConstant{ get{ return false;}}
		public System.Type ValueType(){return typeof(DSPConfigList);}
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

			// The list is read within this struct's bounds, and __index advances by the header
			// size only when the list parsed.
			bool ok = ci == __indexLimit || __UnpackHelper1(__wireBytes,ref ci,__indexLimit,dSPTask);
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
			__PackHelper1(dSPTask,__destination,ref __index);

		}


		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			var result = new System.Text.Json.Nodes.JsonObject{
					{"dSPTask", __ToJsonHelper1(dSPTask)}};
			return result;
		}

		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["dSPTask"],dSPTask);
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj){
			if(__otherObj == null){
				return false;
			}

			DSPConfigList __other = (DSPConfigList)__otherObj;
			if(!__CompareHelper1(dSPTask, __other.dSPTask)){
				return false;
			}
			return true;
		}
		
		private readonly List<DSPTaskClass>  dSPTask;
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<DSPTaskClass>  __member){
			var arr = new System.Text.Json.Nodes.JsonArray();
			foreach(var e in __member){
				arr.Add(e.ToJson());
			}
			return arr;
		}
		private  void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue,List<DSPTaskClass>  __l){
			// Each JSON element becomes a new item, appended after any items the list already
			// holds. The cast requires jvalue to be a JSON array.
			foreach(var __e in ((System.Text.Json.Nodes.JsonArray)jvalue)){
				var __new_element = new DSPTaskClass();
				__new_element.FromJson(__e);
				__l.Add(__new_element);
			}
		}

		private int __MemberSizeHelper1(List<DSPTaskClass>  __member){
			int len = 4;
			foreach(var e in __member){
				len+= e.WireByteSize;
			}
			return len;
		}

		/// <summary>
		/// Reads the count, then up to that many items, and stops early without error when the
		/// bytes end exactly at the limit. For example, a count of 3 with room for only two items
		/// yields two items and true. A failed item returns false, and items parsed before it stay
		/// in the list.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPTaskClass>  __sequenceList){
			bool r = true; //默认解析成功
			if(__currentIndex + 4 <= __indexLimit){
				// The count is read as unsigned, so a value with the top bit set becomes a large
				// positive bound rather than a negative one; the early stop at the limit still
				// ends the loop.
				uint length =(uint) ((__wireBytes[__currentIndex]<<24)
					| (__wireBytes[__currentIndex+1]<<16)
					| (__wireBytes[__currentIndex+2]<<8)
					|  __wireBytes[__currentIndex+3]);
				__currentIndex+=4;
				for(int i = 0; i< length ; i++){
					var one = new DSPTaskClass();
					if(__currentIndex == __indexLimit){ //解析完成提前break
						r = true;
						break;
					}
					if(!one.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)){
						r = false;
						break;
					}
					__sequenceList.Add(one);
				}
				return r;
			}
			// If fewer than four bytes remain for the count, the whole unpack fails.
			return false;
		}

		/// <summary>
		/// Writes Count as four big-endian bytes, then each item through its own PackWireBytes,
		/// matching what __UnpackHelper1 reads.
		/// </summary>
		private void __PackHelper1(List<DSPTaskClass>  __member, byte[] __destination, ref int __index){
			int __array_length = __member.Count;
			__destination[__index++] = (byte)(__array_length >> 24);
			__destination[__index++] = (byte)(__array_length >> 16);
			__destination[__index++] = (byte)(__array_length >> 8);
			__destination[__index++] = (byte)(__array_length);
			foreach(var e in __member){
				e.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// The lists are equal when they have the same length and each pair at the same position is
		/// ValueEquals; the final MoveNext catches a longer second list.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<DSPTaskClass>  __item1, IEnumerable<DSPTaskClass>  __item2){
			var item1_enumerator = __item1.GetEnumerator();
			var item2_enumerator = __item2.GetEnumerator();
			try
			{
				while (item1_enumerator.MoveNext())
				{
					if (!item2_enumerator.MoveNext())
					{
						return false;
					}
					if (!item1_enumerator.Current.ValueEquals(item2_enumerator.Current))
					{
						return false;
					}
				}
				return !item2_enumerator.MoveNext();
			}
			finally
			{
				item1_enumerator.Dispose();
				item2_enumerator.Dispose();
			}
		}
	}
}
