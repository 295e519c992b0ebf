namespace TorneTro.Models
{
    /// <summary>
    /// Service status color codes
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// Running smoothly with no issues
        /// </summary>
        Green,
        /// <summary>
        /// Running but with some issues (degraded performance, warnings)
        /// </summary>
        Yellow,
        /// <summary>
        /// Has failed in some critical way (cannot function)
        /// </summary>
        Red
    }
}
