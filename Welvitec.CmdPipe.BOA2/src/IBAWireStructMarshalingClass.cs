/*
 * Contract for packing a value into bytes and reading it back. It also reports the packed size and
 * compares two values by content.
 */
namespace Welvitec.CmdPipe.BOA2
{
	public interface IBAWireStructMarshalingClass
	{
		int WireByteSize { get; }
		bool SizeIsConstant { get; }

		bool UnpackWireBytes(byte[] __wireBytes);
		bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit);

		byte[] PackWireBytes();
		void PackWireBytes(byte[] __destination, ref int __index);

		bool ValueEquals(IBAWireStructMarshalingClass __otherObj);
	}
}
