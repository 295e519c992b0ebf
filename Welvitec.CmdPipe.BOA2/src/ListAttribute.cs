/*
 * Holds an ordered list of attribute elements of type T and gives it the same wire, JSON and
 * comparison operations as the scalar attributes. On the wire the list is a four-byte big-endian
 * element count followed by each element's own encoding in order. Its size is 4 plus the element
 * sizes, so it varies with content. Each element type supplies its own packing, unpacking and
 * JSON, and the new() constraint lets the list build fresh elements while reading. Unpacking and
 * FromJson replace the whole list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class ListAttribute<T> : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass where T : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, new()
    {
        private List<T> list;

        public ListAttribute()
        {
            list = new List<T>();
        }

        public List<T> Value
        {
            get => this.list;
            set => this.list = value;
        }

        #region IBAWireStructMarshalingClass

        public int WireByteSize
        {
            get 
            { 
                // Four bytes for the count plus every element's own size; three Int32Attribute
                // elements give 4 + 3*4 = 16.
                int retVal = 4;
                for (int __i = 0; __i < list.Count; __i++){
                    retVal += list[__i].WireByteSize;
                }
                return retVal; 
            }
        }
        
        public Boolean SizeIsConstant {
            get => false;
        }

        public Type ValueType() {
            // A throwaway element supplies the element value type, so
            // ListAttribute<Int32Attribute> reports List<Int32>.
            T __elementInstance = new T();
            return typeof(List<>).MakeGenericType(__elementInstance.ValueType());
        }

        public Object AsValue() {
            T __elementInstance = new T();
            // Builds, through reflection, a typed list of each element's AsValue result that
            // matches ValueType.
            IList __listInstance = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(__elementInstance.ValueType()));
            foreach(T element in list) {
                __listInstance.Add(element.AsValue());
            }
            return __listInstance;
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            Boolean __retVal = true;
            // Fewer than four bytes for the count returns false and leaves both list and __index
            // as they were.
            if ((__index + 4) > __indexLimit) {
                __retVal = false;
            }
            else {
                uint list_count = ((uint)__wireBytes[__index] << 24) + ((uint)__wireBytes[__index + 1] << 16) + ((uint)__wireBytes[__index + 2] << 8) + ((uint)__wireBytes[__index + 3]);
                // Unlike the scalar types, __index is advanced in place. After a failed element it
                // points past the count and past every element read before the failure.
                __index = __index + 4;
                // The old list is replaced before reading, so a failure part-way leaves only the
                // elements read so far.
                list = new List<T>();
                for (ulong __i = 0; __i < list_count; __i++) {
                    T list2 = new T(); 
                    // Reaching the limit before list_count elements stops the loop and still
                    // reports success. For example, a count of 5 followed by two Int32 elements
                    // that end at the limit yields a two-element list and true.
                    if(__index == __indexLimit) { 
                        __retVal = true;
                        break;
                    }
                    if(!list2.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {
                        __retVal = false;
                        break;
                    }
                    list.Add(list2);
                }
            }
            return __retVal;
        }

        public Byte [] PackWireBytes() {
            int __size = WireByteSize;
            Byte [] __bytes = new Byte[__size];
            int __index = 0;
            PackWireBytes(__bytes, ref __index, __size);
            return __bytes;
        }

        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the count big-endian, then lets each element pack itself and advance the shared
        /// index; the destination needs WireByteSize free bytes from __index.
        /// </summary>
        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            int list_count = list.Count;
            __destination[__index++] = (Byte)(list_count >> 24);
            __destination[__index++] = (Byte)(list_count >> 16);
            __destination[__index++] = (Byte)(list_count >> 8);
            __destination[__index++] = (Byte)list_count;
            foreach(T list2 in list) {
                list2.PackWireBytes(__destination, ref __index);
            }
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            JsonArray list_json = new JsonArray();
            foreach (T list2 in list) {
                list_json.Add(list2.ToJson());
            }
            return list_json;
        }

        public void FromJson(JsonNode jvalue) {
            // Anything other than a JSON array is ignored, and the current list is kept.
            JsonArray jarray = jvalue as JsonArray;
            if (jarray != null)
            {
                list = new List<T>();
                for (int i = 0; i < jarray.Count; i++)
                {
                    var elem = new T();
                    elem.FromJson(jarray[i]);
                    list.Add(elem); 
                }
            }
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast throws InvalidCastException if the other object is not the same
            // ListAttribute<T> type.
            ListAttribute<T> __other = (ListAttribute<T>)__otherObj;
            // Equal when both hold as many elements and each pair is value-equal, in order.
            if (this.list.Count != __other.list.Count || !this.list.Zip(__other.list).All(p => p.First.ValueEquals(p.Second))) return false;
            return true;
        }
        #endregion
    }
}
