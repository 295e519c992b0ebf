namespace Welvitec.CmdPipe.BOA2.DerivedInterface
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for DerivedInterface  class
	/// </summary>
	public enum AttributesEnum
	{
		k_derivedLabel = 0x8000,
	}
}
