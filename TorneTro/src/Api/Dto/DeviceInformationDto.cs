using System.Text.Json.Serialization;
using TorneTro.Modules.Models;
using TorneTro.Telemetry.Models;

namespace TorneTro.Api.Dto
{
    /// <summary>
    /// Device schema for GET /devices/{id}/information
    /// </summary>
    public sealed class DeviceInformationDto
    {
        /// <summary>
        /// API version
        /// </summary>
        [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string? ModelVersion { get; init; }

        /// <summary>
        /// Universal device information
        /// </summary>
        [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public UniversalDataDto? UniversalData { get; init; }

        /// <summary>
        /// Device online/offline status
        /// </summary>
        public string Status { get; init; } = string.Empty;

        /// <summary>
        /// Device-specific information
        /// </summary>
        [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public object? DeviceModel { get; init; }
    }


}
