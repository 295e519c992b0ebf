/*
 * Shared enums for file types, power profiles, low-power modes, media networks and link state.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.SharedTypes
{
    public enum FileType
    {
        INVALID_FILETYPE,
        PRESETS,
        CONFIG,
        STATE,
        MONIKERS,
        MEDIANETWORKS,
    }
    public enum PowerProfileType
    {
        INVALID_POWERPROFILETYPE,
        LIVE_PERFORMANCE,
        LIVE_GREEN,
        RETAIL_HOSPITALITY,
        CORPORATE,
    }
    /// <summary>
    /// This enum has no INVALID_ member, so default(LowPowerSettingType) is LOW_POWER_STANDBY.
    /// </summary>
    public enum LowPowerSettingType
    {
        LOW_POWER_STANDBY,
        LOW_POWER_SLEEP,
    }
    public enum MediaNetworkType
    {
        INVALID_MEDIANETWORKTYPE,
        COBRANET,
        AVB,
        DANTE,
    }
    /// <summary>
    /// LINK_NONE is 0 and therefore the default value; LINK_10_GB is 5.
    /// </summary>
    public enum LinkState
    {
        LINK_NONE,
        LINK_DOWN,
        LINK_10_MB,
        LINK_100_MB,
        LINK_1_GB,
        LINK_10_GB,
    }
}
