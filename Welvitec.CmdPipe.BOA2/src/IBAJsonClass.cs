/*
 * Contract for types that convert themselves to and from a JsonNode.
 */
namespace Welvitec.CmdPipe.BOA2
{
	public interface IBAJsonClass
	{
		System.Text.Json.Nodes.JsonNode ToJson();
		void FromJson(System.Text.Json.Nodes.JsonNode jvalue);
	}
}
