using System.Text.Json.Serialization;
using TorneTro.Configuration;
using TorneTro.Modules.Models;
using TorneTro.Telemetry.Models;


namespace TorneTro.Api.Dto
{
    /// <summary>
    /// Schema for GET /devices
    /// </summary>
    public sealed class DevicesApiResponse
    {
        /// <summary>
        /// API version
        /// </summary>
        public string ModelVersion { get; init; } = "2.0";

        /// <summary>
        /// Discovered devices grouped by module name
        /// </summary>
        public Dictionary<string, List<DeviceEntryDto>> Discovery { get; init; } = new();
    }
}
