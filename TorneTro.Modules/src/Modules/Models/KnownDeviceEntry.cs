namespace TorneTro.Modules.Models;

/// <summary>
/// Represents an entry for a known device, modelled as a strongly-typed record. Historically tuples were used directly within the configuration
/// the design has evolved to use a strongly-typed model to represent known device entries within the configuration.
/// 
/// An example known device config section is as follows :
/// 
/// "KnownDevices": [
///    { "Address": "192.168.50.249", "Description": "Test TTM" }
///  ]
///  When serialized the tuple value is provided as a list of strings. The Hjson parser does not support tuple values and was the main driver for
///  moving to a strongly-typed model. The Json Deserialization has become more tightly coupled to the model and will throw errors is unexpected fields
///  are contained in the section.
/// 
/// The Json deserialzation can be directed to ignore unknown fields however this was not considered.
/// </summary>
public record KnownDeviceEntry(string Address, string Description);
