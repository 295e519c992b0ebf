using System.Text.Json.Serialization;
using TorneTro.Configuration;
using TorneTro.Modules.Models;
using TorneTro.Telemetry.Models;


namespace TorneTro.Api.Dto
{
    /// <summary>
    /// Only Service is left out of the JSON when null; every other property is always written.
    /// FirstSeen and LastSeen fall back to DateTime.MinValue if never set. ModelVersion defaults to
    /// "2.0", the same value DevicesApiResponse uses.
    /// </summary>
    public sealed class DiscoveryInformationDto
    {
        /// <summary>
        /// API version
        /// </summary>
        public string ModelVersion { get; init; } = "2.0";

        /// <summary>
        /// When the device was first discovered
        /// </summary>
        public DateTime FirstSeen { get; init; }

        /// <summary>
        /// When the device was last seen
        /// </summary>
        public DateTime LastSeen { get; init; }

        /// <summary>
        /// Network adapter that discovered the device
        /// </summary>
        public string NetworkAdapter { get; init; } = string.Empty;

        /// <summary>
        /// DNS service type for mDNS discoveries
        /// </summary>
        [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string? Service { get; init; }

        /// <summary>
        /// Device endpoint information
        /// </summary>
        public DeviceEndpointDto Device { get; init; } = new();
    }
}
