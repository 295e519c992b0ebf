/*
 * Holds one network configuration record and converts it to and from two forms: a big-endian,
 * length-prefixed byte layout and a System.Text.Json node tree. It can also compare two records by
 * value. Packing first asks WireByteSize for the total length, writes that length as a 4-byte
 * header, then writes the members in a fixed order. The nested DNS record and each list element
 * pack themselves through their own PackWireBytes. Unpacking reads the header, confines itself to
 * the declared span and reads the members in the same order, accepting a record that ends early at
 * certain field boundaries. The two lists and the DNS record are created once in the constructor
 * and filled in place by unpacking and JSON loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.NetworkManager {
	#pragma warning disable 0219
	#pragma warning disable 0162
	/// <summary>
		/// Network configuration
		/// </summary>
	public sealed class NetworkConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		private uint schemaVersion;
		private string hostname;
		/// <summary>
		/// Created once and never replaced. Unpacking and FromJson add elements to this same list,
		/// and the getter hands out the list itself for callers to edit.
		/// </summary>
		private readonly List<NetworkInterfaceConfigWithNameType> networkInterfaceConfigsWithName;
		/// <summary>
		/// Created once and filled in place by its own UnpackWireBytes and FromJson. It sits on the
		/// wire between the interface list and the mDNS flag.
		/// </summary>
		private readonly DNSConfigType dnsConfig;
		private bool mDNSEnabled;
		private bool telnetDisabled;
		private bool sshDisabled;
		private NetworkPortModeType networkPortMode;
		private bool rstpEnabled;
		private bool httpsEnabled;
		private bool igmpEnabled;
		private bool port1MediaFilterEnabled;
		/// <summary>
		/// Same ownership as the interface list: a single instance, filled in place and exposed
		/// directly through PoeEnabled.
		/// </summary>
		private readonly List<POEPortState> poeEnabled;
		private WhSwitchPortModeType switchPortMode;
		private VltSwitchPortModeType volteraSwitchPortMode;
	
		/// <summary>
			/// Constructor.
			/// </summary>
		public NetworkConfigType() {
			// When a new instance is unpacked from a record that stops early, these values remain
			// in every field the record leaves out.
			schemaVersion = 0;
			hostname = string.Empty;
			networkInterfaceConfigsWithName = new List<NetworkInterfaceConfigWithNameType>();
			dnsConfig = new DNSConfigType();
			mDNSEnabled = false;
			telnetDisabled = false;
			sshDisabled = false;
			// Starts as the INVALID_ member, which stays in place when a record ends before this
			// field.
			networkPortMode = NetworkPortModeType.INVALID_NETWORKPORTMODETYPE;
			rstpEnabled = false;
			httpsEnabled = false;
			igmpEnabled = false;
			port1MediaFilterEnabled = false;
			poeEnabled = new List<POEPortState>();
			switchPortMode = WhSwitchPortModeType.SWITCH_PORT_MODE_CONTROL_AND_MEDIA;
			volteraSwitchPortMode = VltSwitchPortModeType.SWITCH_PORT_MODE_VLT_CONTROL_AND_MEDIA;
		}
		/// <summary>
			/// SchemaVersion field
			/// </summary>
		public uint SchemaVersion { get { return schemaVersion; } set { schemaVersion = value; } }
		/// <summary>
			/// Hostname field
			/// </summary>
		public string Hostname { get { return hostname; } set { hostname = value; } }
		/// <summary>
			/// NetworkInterfaceConfigsWithName field
			/// </summary>
		public List<NetworkInterfaceConfigWithNameType> NetworkInterfaceConfigsWithName { get { return networkInterfaceConfigsWithName; } }
		/// <summary>
			/// DnsConfig field
			/// </summary>
		public DNSConfigType DnsConfig { get { return dnsConfig; } }
		/// <summary>
			/// MDNSEnabled field
			/// </summary>
		public bool MDNSEnabled { get { return mDNSEnabled; } set { mDNSEnabled = value; } }
		/// <summary>
			/// TelnetDisabled field
			/// </summary>
		public bool TelnetDisabled { get { return telnetDisabled; } set { telnetDisabled = value; } }
		/// <summary>
			/// SshDisabled field
			/// </summary>
		public bool SshDisabled { get { return sshDisabled; } set { sshDisabled = value; } }
		/// <summary>
			/// networkPortMode field
			/// </summary>
		public NetworkPortModeType NetworkPortMode { get { return networkPortMode; } set { networkPortMode = value; } }
		/// <summary>
			/// RstpEnabled field
			/// </summary>
		public bool RstpEnabled { get { return rstpEnabled; } set { rstpEnabled = value; } }
		/// <summary>
			/// HttpsEnabled field
			/// </summary>
		public bool HttpsEnabled { get { return httpsEnabled; } set { httpsEnabled = value; } }
		/// <summary>
			/// IgmpEnabled field
			/// </summary>
		public bool IgmpEnabled { get { return igmpEnabled; } set { igmpEnabled = value; } }
		/// <summary>
			/// Port1MediaFilterEnabled field
			/// </summary>
		public bool Port1MediaFilterEnabled { get { return port1MediaFilterEnabled; } set { port1MediaFilterEnabled = value; } }
		/// <summary>
			/// PoeEnabled field
			/// </summary>
		public List<POEPortState> PoeEnabled { get { return poeEnabled; } }
		/// <summary>
			/// SwitchPortMode field
			/// </summary>
		public WhSwitchPortModeType SwitchPortMode { get { return switchPortMode; } set { switchPortMode = value; } }
		/// <summary>
			/// VolteraSwitchPortMode field
			/// </summary>
		public VltSwitchPortModeType VolteraSwitchPortMode { get { return volteraSwitchPortMode; } set { volteraSwitchPortMode = value; } }
	
		/// <summary>
			/// Size of the structure on the wire, in bytes.
			/// </summary>
		public int WireByteSize {
			get {
				// The 48 fixed bytes are 4 for the size header, 4 for schemaVersion, 28 for seven
				// booleans at 4 bytes each and 12 for three enums at 4 bytes each.
				int __size = 48;
				// The +5 covers the 4-byte length prefix and the zero byte written after the UTF-8
				// text, so the hostname "abc" adds 3 + 5 = 8 bytes.
				__size += System.Text.Encoding.UTF8.GetBytes(hostname).Length + 5;
				// Each list helper already includes that list's 4-byte element count.
				__size += __MemberSizeHelper1(networkInterfaceConfigsWithName);
				__size += dnsConfig.WireByteSize;
				__size += __MemberSizeHelper2(poeEnabled);
				// Example: an empty hostname with both lists empty gives 48 + 5 + 4 + 4 = 61
				// bytes, plus the DNS record's own size.
				return __size;
			}
		}
	
		/// <summary>
			/// is this a constant sized type or not
			/// </summary>
		public bool SizeIsConstant {
			get {
				// False because the hostname and both lists change the length, so callers must ask
				// each instance for its WireByteSize.
				return false;
			}
		}
	
		/// <summary>
			/// Get the System.Type that corresponds to this object.
			/// Used so that system functions like "typeof" give the proper response for a Variable.
			/// </summary>
		public Type ValueType() {
			return typeof(NetworkConfigType);
		}
	
		/// <summary>
			/// Returns the object as a value type.
			/// </summary>
		public object AsValue() {
			return this;
		}
	
	
		/// <summary>
			/// Unpack the contents of this object from a byte array already in the right byte order.
			/// </summary>
			/// <param name="__wireBytes">the array to unpack bytes from.</param>
		public bool UnpackWireBytes(byte[] __wireBytes) {
			int __tmpIndex = 0;
			// Treats the whole array as one record starting at offset 0. Bytes past the record's
			// declared size are ignored.
			return UnpackWireBytes(__wireBytes, ref __tmpIndex, __wireBytes.Length);
		}
	
		/// <summary>
		/// Unpack the contents of this object using network byte ordering.
		/// Will also return the index new_ptr.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			// Works on a copy of the index, so the caller's __index moves only when the whole
			// record decodes.
			int __currentIndex = __index;
			int __structSize = 0;
			bool __operationStatus = false;
			// The first 4 bytes hold the record's total size, big-endian, and that total counts
			// these 4 header bytes.
			if (__currentIndex + 4 <= __indexLimit) {
				__structSize = (int)__wireBytes[__currentIndex++] << 24;
				__structSize |= (int)__wireBytes[__currentIndex++] << 16;
				__structSize |= (int)__wireBytes[__currentIndex++] << 8;
				__structSize |= (int)__wireBytes[__currentIndex++];
				// A size of 4 or less cannot hold any member, and a size reaching past the
				// caller's limit means the buffer is short. Both cases fail without moving
				// __index.
				if (__structSize <= 4 || __index + __structSize > __indexLimit) {
					return false;
				}
				// Narrows the limit to this record's end, so member reads cannot run into bytes
				// that belong to whatever follows the record.
				__indexLimit = __index + __structSize;
				__operationStatus = __UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit);
			} else { return false; }
			// Advances by the declared size rather than by how far the members were read. Any
			// trailing bytes inside the record that this type does not read are therefore skipped.
			if (__operationStatus)
				__index = __index + __structSize;
			return __operationStatus;
		}
	
		/// <summary>
		/// Reads the members in the same order PackWireBytes writes them. Whenever fewer than 4
		/// bytes remain for a fixed-size field, it returns true only if the record ended exactly at
		/// that boundary, and false if stray bytes are left. Fields and lists filled before a
		/// failure keep what was written into them.
		/// </summary>
		private bool __UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit) {
			if (__currentIndex + 4 <= __indexLimit) {
				schemaVersion = (uint)__wireBytes[__currentIndex++] << 24;
				schemaVersion |= (uint)__wireBytes[__currentIndex++] << 16;
				schemaVersion |= (uint)__wireBytes[__currentIndex++] << 8;
				schemaVersion |= (uint)__wireBytes[__currentIndex++];
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				// The hostname length counts the trailing zero byte, so only n - 1 bytes are
				// decoded as UTF-8.
				uint __n = (uint)__wireBytes[__currentIndex++] << 24;
				__n |= (uint)__wireBytes[__currentIndex++] << 16;
				__n |= (uint)__wireBytes[__currentIndex++] << 8;
				__n |= (uint)__wireBytes[__currentIndex++];
				// Rejects a length that reaches past the end of the record.
				if (__currentIndex + __n > __indexLimit)
					return false;
				// An n of 0 or 1 yields an empty hostname. For example, n = 4 decodes 3 bytes and
				// then skips all 4, including the zero byte.
				if (__n > 1)
					hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__n - 1);
				else
					hostname = string.Empty;
				__currentIndex += (int)__n;
			} else { return (__currentIndex == __indexLimit); }
			// A record may end right after the hostname, in which case the lists and the DNS
			// record keep their current contents.
			if (__currentIndex == __indexLimit) {
				return true;
			}
			// If any bytes follow the hostname, the interface list with its count must be present.
			if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, networkInterfaceConfigsWithName)) {
				return false;
			}
			// A record may also end right after the interface list, leaving the DNS record and
			// every later field unchanged.
			if (__currentIndex == __indexLimit) {
				return true;
			}
			// Once bytes follow the interface list, the DNS record is required and must decode in
			// full, with its own size header.
			if (!dnsConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
				return false;
			}
			if (__currentIndex + 4 <= __indexLimit) {
				// Each boolean takes 4 bytes and reads as true if any of them is nonzero. Packing
				// always writes 0 or 1, and only in the last of the four bytes.
				mDNSEnabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				telnetDisabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				sshDisabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				// Enums travel as 4-byte big-endian signed integers. The cast accepts any value,
				// including ones with no named member.
				int __tmp = (int)__wireBytes[__currentIndex++] << 24;
				__tmp |= (int)__wireBytes[__currentIndex++] << 16;
				__tmp |= (int)__wireBytes[__currentIndex++] << 8;
				__tmp |= (int)__wireBytes[__currentIndex++];
				networkPortMode = (NetworkPortModeType)__tmp;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				rstpEnabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				httpsEnabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				igmpEnabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				port1MediaFilterEnabled = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
				__currentIndex += 4;
			} else { return (__currentIndex == __indexLimit); }
			// A record may end after port1MediaFilterEnabled, leaving the PoE list and both
			// switch-port modes as they were.
			if (__currentIndex == __indexLimit) {
				return true;
			}
			// If bytes remain, the PoE list must be present, starting with its 4-byte count.
			if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, poeEnabled)) {
				return false;
			}
			if (__currentIndex + 4 <= __indexLimit) {
				int __tmp = (int)__wireBytes[__currentIndex++] << 24;
				__tmp |= (int)__wireBytes[__currentIndex++] << 16;
				__tmp |= (int)__wireBytes[__currentIndex++] << 8;
				__tmp |= (int)__wireBytes[__currentIndex++];
				switchPortMode = (WhSwitchPortModeType)__tmp;
			} else { return (__currentIndex == __indexLimit); }
			if (__currentIndex + 4 <= __indexLimit) {
				int __tmp = (int)__wireBytes[__currentIndex++] << 24;
				__tmp |= (int)__wireBytes[__currentIndex++] << 16;
				__tmp |= (int)__wireBytes[__currentIndex++] << 8;
				__tmp |= (int)__wireBytes[__currentIndex++];
				volteraSwitchPortMode = (VltSwitchPortModeType)__tmp;
			} else { return (__currentIndex == __indexLimit); }
			// Bytes after volteraSwitchPortMode are left unread here, and the caller skips them
			// using the declared size.
			return true;
		}
	
		/// <summary>
			/// Pack the contents of this object into a new byte array in network byte order.
			/// </summary>
		public byte[] PackWireBytes() {
			// Allocates exactly WireByteSize bytes, so the packed record fills the array with
			// nothing left over.
			int __structSize;
			byte[] __destination;
			int __tmpIndex = 0;
			__structSize = WireByteSize;
			__destination = new byte[__structSize];
			PackWireBytes(__destination, ref __tmpIndex, __structSize);
			return __destination;
		}
	
		/// <summary>
		/// Pack the contents of this object using network byte ordering.
		/// Will also return the index new_ptr.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize bytes free from __index. Writing past the end
			// of the array throws IndexOutOfRangeException.
			int __structSize = WireByteSize;
			PackWireBytes(__destination, ref __index, __structSize);
		}
		
		/// <summary>
		/// __structSize goes into the header, but the members are always written from the fields.
		/// The two public overloads both pass WireByteSize, which keeps the header equal to the
		/// bytes that follow.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			int __currentIndex = __index;
			// The header is the record's total length, most significant byte first, matching what
			// UnpackWireBytes reads back.
			__destination[__currentIndex++] = (byte)(__structSize >> 24);
			__destination[__currentIndex++] = (byte)(__structSize >> 16);
			__destination[__currentIndex++] = (byte)(__structSize >> 8);
			__destination[__currentIndex++] = (byte)__structSize;
			__destination[__currentIndex++] = (byte)(schemaVersion >> 24);
			__destination[__currentIndex++] = (byte)(schemaVersion >> 16);
			__destination[__currentIndex++] = (byte)(schemaVersion >> 8);
			__destination[__currentIndex++] = (byte)(schemaVersion);
			// The hostname is written as a 4-byte length (UTF-8 byte count + 1), then the bytes,
			// then a single zero byte that the length includes.
			byte[] __hostnameBytes = System.Text.Encoding.UTF8.GetBytes(hostname);
			int __hostnameLen = __hostnameBytes.Length + 1;
			__destination[__currentIndex++] = (byte)(__hostnameLen >> 24);
			__destination[__currentIndex++] = (byte)(__hostnameLen >> 16);
			__destination[__currentIndex++] = (byte)(__hostnameLen >> 8);
			__destination[__currentIndex++] = (byte)(__hostnameLen & 0xff);
			__hostnameBytes.CopyTo(__destination, __currentIndex);
			__currentIndex = __currentIndex + __hostnameBytes.Length;
			__destination[__currentIndex++] = 0;
			// The order from here on must match both __UnpackMembers and the field sum in
			// WireByteSize, or sizes and decoded values will drift.
			__PackHelper1(networkInterfaceConfigsWithName, __destination, ref __currentIndex);
			dnsConfig.PackWireBytes(__destination, ref __currentIndex);
			// Each boolean is widened to 4 bytes: three zero bytes followed by 1 or 0.
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(mDNSEnabled == true ? 1 : 0);
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(telnetDisabled == true ? 1 : 0);
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(sshDisabled == true ? 1 : 0);
			{
				// Enums are written as their int value, big-endian. The >>> operator shifts in
				// zeros, and only the low 8 bits survive each byte cast.
				int __tmp = (int)networkPortMode;
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 24);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 16);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 8);
				__destination[__currentIndex++] = (byte)__tmp;
			}
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(rstpEnabled == true ? 1 : 0);
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(httpsEnabled == true ? 1 : 0);
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(igmpEnabled == true ? 1 : 0);
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = 0;
			__destination[__currentIndex++] = (byte)(port1MediaFilterEnabled == true ? 1 : 0);
			// The PoE list follows the four trailing booleans and comes before the two switch-port
			// enums, the same position that __UnpackMembers expects.
			__PackHelper2(poeEnabled, __destination, ref __currentIndex);
			{
				int __tmp = (int)switchPortMode;
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 24);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 16);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 8);
				__destination[__currentIndex++] = (byte)__tmp;
			}
			{
				int __tmp = (int)volteraSwitchPortMode;
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 24);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 16);
				__destination[__currentIndex++] = (byte)((int)__tmp >>> 8);
				__destination[__currentIndex++] = (byte)__tmp;
			}
			// Leaves __index just past the last byte written, which is the start position plus
			// WireByteSize.
			__index = __currentIndex;
		}
	
		/// <summary>
		/// Turn the contents of this object into a JsonNode.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson() {
			// Enum fields are written as their member names, and each list becomes an array
			// holding every element's own JSON, in list order.
			return new System.Text.Json.Nodes.JsonObject {
				{ "schemaVersion", this.schemaVersion },
				{ "hostname", this.hostname },
				{ "networkInterfaceConfigsWithName", __ToJsonHelper1(networkInterfaceConfigsWithName) },
				{ "dnsConfig", dnsConfig.ToJson() },
				{ "mDNSEnabled", this.mDNSEnabled },
				{ "telnetDisabled", this.telnetDisabled },
				{ "sshDisabled", this.sshDisabled },
				{ "networkPortMode", this.networkPortMode.ToString() },
				{ "rstpEnabled", this.rstpEnabled },
				{ "httpsEnabled", this.httpsEnabled },
				{ "igmpEnabled", this.igmpEnabled },
				{ "port1MediaFilterEnabled", this.port1MediaFilterEnabled },
				{ "poeEnabled", __ToJsonHelper2(poeEnabled) },
				{ "switchPortMode", this.switchPortMode.ToString() },
				{ "volteraSwitchPortMode", this.volteraSwitchPortMode.ToString() },
			};
		}
	
		/// <summary>
		/// Restore the contents of this object from JSON.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
			// Expects every key that ToJson writes. Enum names are parsed back with Enum.Parse,
			// which throws on a name that is not a member. Interface and PoE entries are added to
			// the lists already held.
			schemaVersion = (uint)jvalue["schemaVersion"];
			hostname = (string)jvalue["hostname"];
			__FromJsonHelper1(networkInterfaceConfigsWithName, jvalue["networkInterfaceConfigsWithName"]);
			dnsConfig.FromJson(jvalue["dnsConfig"]);
			mDNSEnabled = (bool)jvalue["mDNSEnabled"];
			telnetDisabled = (bool)jvalue["telnetDisabled"];
			sshDisabled = (bool)jvalue["sshDisabled"];
			networkPortMode = Enum.Parse<NetworkPortModeType>((string)jvalue["networkPortMode"]);
			rstpEnabled = (bool)jvalue["rstpEnabled"];
			httpsEnabled = (bool)jvalue["httpsEnabled"];
			igmpEnabled = (bool)jvalue["igmpEnabled"];
			port1MediaFilterEnabled = (bool)jvalue["port1MediaFilterEnabled"];
			__FromJsonHelper2(poeEnabled, jvalue["poeEnabled"]);
			switchPortMode = Enum.Parse<WhSwitchPortModeType>((string)jvalue["switchPortMode"]);
			volteraSwitchPortMode = Enum.Parse<VltSwitchPortModeType>((string)jvalue["volteraSwitchPortMode"]);
		}
	
		/// <summary>
		/// Keeps the list order, so the same JSON array round-trips through __FromJsonHelper1 to
		/// the same sequence.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<NetworkInterfaceConfigWithNameType> __member) {
			var __sequenceValue = new System.Text.Json.Nodes.JsonArray();
			foreach (var item in __member) {
				__sequenceValue.Add(item.ToJson());
			}
			return __sequenceValue;
		}
	
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<POEPortState> __member) {
			var __sequenceValue = new System.Text.Json.Nodes.JsonArray();
			foreach (var item in __member) {
				__sequenceValue.Add(item.ToJson());
			}
			return __sequenceValue;
		}
	
		private void __FromJsonHelper1(List<NetworkInterfaceConfigWithNameType> __l, System.Text.Json.Nodes.JsonNode jvalue)
		{
			// jvalue must be a JSON array, because AsArray throws otherwise. Each entry becomes a
			// new element that is appended to __l.
			foreach (var item in jvalue.AsArray()) {
				var __sequenceElem = new NetworkInterfaceConfigWithNameType();
				__sequenceElem.FromJson(item);
				__l.Add(__sequenceElem);
			}
		}
	
		private void __FromJsonHelper2(List<POEPortState> __l, System.Text.Json.Nodes.JsonNode jvalue)
		{
			// Same as the interface helper: one new POEPortState per array entry, appended in
			// array order.
			foreach (var item in jvalue.AsArray()) {
				var __sequenceElem = new POEPortState();
				__sequenceElem.FromJson(item);
				__l.Add(__sequenceElem);
			}
		}
	
		/// <summary>
		/// value comparison of __otherobj to this object.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			// A null argument compares unequal. An argument of any other concrete type makes the
			// cast below throw InvalidCastException.
			if (__otherObj == null)
				return false;
			NetworkConfigType __obj = (NetworkConfigType)__otherObj;
			if (this.schemaVersion != __obj.schemaVersion) {
				return false;
			}
			// Plain string comparison, so hostnames that differ only in letter case are unequal.
			if (this.hostname != __obj.hostname) {
				return false;
			}
			// The lists must hold equal elements in the same order and have the same length.
			if (!__CompareHelper1(this.networkInterfaceConfigsWithName, __obj.networkInterfaceConfigsWithName)) {
				return false;
			}
			if (!this.dnsConfig.ValueEquals(__obj.dnsConfig)) {
				return false;
			}
			if (this.mDNSEnabled != __obj.mDNSEnabled) {
				return false;
			}
			if (this.telnetDisabled != __obj.telnetDisabled) {
				return false;
			}
			if (this.sshDisabled != __obj.sshDisabled) {
				return false;
			}
			if (this.networkPortMode != __obj.networkPortMode) {
				return false;
			}
			if (this.rstpEnabled != __obj.rstpEnabled) {
				return false;
			}
			if (this.httpsEnabled != __obj.httpsEnabled) {
				return false;
			}
			if (this.igmpEnabled != __obj.igmpEnabled) {
				return false;
			}
			if (this.port1MediaFilterEnabled != __obj.port1MediaFilterEnabled) {
				return false;
			}
			if (!__CompareHelper2(this.poeEnabled, __obj.poeEnabled)) {
				return false;
			}
			if (this.switchPortMode != __obj.switchPortMode) {
				return false;
			}
			if (this.volteraSwitchPortMode != __obj.volteraSwitchPortMode) {
				return false;
			}
			return true;
		}
	
		private int __MemberSizeHelper1(List<NetworkInterfaceConfigWithNameType> __member) {
			// Starts at 4 for the element-count prefix. For example, two elements of 20 bytes each
			// give 4 + 40 = 44.
			int __dynamicSize = 4;
			foreach (var __item in __member) {
				__dynamicSize += __item.WireByteSize;
			}
			return __dynamicSize;
		}
	
		private int __MemberSizeHelper2(List<POEPortState> __member) {
			int __dynamicSize = 4;
			foreach (var __item in __member) {
				__dynamicSize += __item.WireByteSize;
			}
			return __dynamicSize;
		}
	
	
		/// <summary>
		/// Reads a 4-byte big-endian count, then that many elements. Each element is appended to
		/// __sequenceList as soon as it decodes.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<NetworkInterfaceConfigWithNameType> __sequenceList) {
			int __count; // number of marshaled elements
			if (__currentIndex + 4 > __indexLimit) return false;
			__count = (int)__wireBytes[__currentIndex++] << 24;
			__count |= (int)__wireBytes[__currentIndex++] << 16;
			__count |= (int)__wireBytes[__currentIndex++] << 8;
			__count |= (int)__wireBytes[__currentIndex++];
			// The count is compared as unsigned, so a count with the top bit set is treated as a
			// very large number rather than a negative one. The loop then stops at the first
			// element that finds the record end.
			for (int i = 0; i < (uint)__count; ++i) {
				var __tempElem = new NetworkInterfaceConfigWithNameType();
				// Reaching the limit before the announced count has been read fails the whole
				// unpack.
				if (__currentIndex == __indexLimit) {
					return false;
				}
				// Each element carries its own size header and advances __currentIndex past
				// itself.
				if (!__tempElem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					return false;
				}
				__sequenceList.Add(__tempElem);
			}
			return true;
		}
	
		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<POEPortState> __sequenceList) {
			int __count; // number of marshaled elements
			if (__currentIndex + 4 > __indexLimit) return false;
			__count = (int)__wireBytes[__currentIndex++] << 24;
			__count |= (int)__wireBytes[__currentIndex++] << 16;
			__count |= (int)__wireBytes[__currentIndex++] << 8;
			__count |= (int)__wireBytes[__currentIndex++];
			for (int i = 0; i < (uint)__count; ++i) {
				var __tempElem = new POEPortState();
				if (__currentIndex == __indexLimit) {
					return false;
				}
				if (!__tempElem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					return false;
				}
				__sequenceList.Add(__tempElem);
			}
			return true;
		}
	
		/// <summary>
		/// Writes List.Count as the 4-byte big-endian prefix, then packs every element in list
		/// order, each with its own size header.
		/// </summary>
		private void __PackHelper1(List<NetworkInterfaceConfigWithNameType> __member, byte[] __destination, ref int __index) {
			int __count = __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)__count;;
			foreach (var __item in __member) {
				__item.PackWireBytes(__destination, ref __index);
			}
		}
	
		/// <summary>
		/// Same layout as __PackHelper1: a 4-byte count followed by each PoE element's packed
		/// bytes.
		/// </summary>
		private void __PackHelper2(List<POEPortState> __member, byte[] __destination, ref int __index) {
			int __count = __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)__count;;
			foreach (var __item in __member) {
				__item.PackWireBytes(__destination, ref __index);
			}
		}
	
		/// <summary>
		/// Walks both sequences in step. It returns false at the first unequal pair, or when one
		/// sequence has more elements than the other.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<NetworkInterfaceConfigWithNameType> __item1, IEnumerable<NetworkInterfaceConfigWithNameType> __item2) {
			using var __i1 = __item1.GetEnumerator();
			using var __i2 = __item2.GetEnumerator();
			while (__i1.MoveNext()) {
				if (!__i2.MoveNext()) {
					return false;
				}
				if(!__i1.Current.ValueEquals(__i2.Current)) {
					return false;
				}
			}
			// Catches the case where the second sequence still has elements after the first one
			// ran out.
			if (__i2.MoveNext()) {
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Same lockstep comparison as __CompareHelper1, applied to the PoE lists.
		/// </summary>
		private bool __CompareHelper2(IEnumerable<POEPortState> __item1, IEnumerable<POEPortState> __item2) {
			using var __i1 = __item1.GetEnumerator();
			using var __i2 = __item2.GetEnumerator();
			while (__i1.MoveNext()) {
				if (!__i2.MoveNext()) {
					return false;
				}
				if(!__i1.Current.ValueEquals(__i2.Current)) {
					return false;
				}
			}
			if (__i2.MoveNext()) {
				return false;
			}
			return true;
		}
	}
	#pragma warning restore 0219
	#pragma warning restore 0162
}
