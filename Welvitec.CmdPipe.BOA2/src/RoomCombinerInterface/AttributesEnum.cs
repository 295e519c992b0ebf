/*
 * Room combiner attribute identifiers, consecutive from 0x8000 to 0x8021 with no gaps. The in,
 * source and out levels each have their own Min, Max, Percent and MinMax identifiers.
 */
namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_levelIn = 0x8001,
        k_levelInMin = 0x8002,
        k_levelInMax = 0x8003,
        k_muteIn = 0x8004,
        k_levelSource = 0x8005,
        k_levelSourceMin = 0x8006,
        k_levelSourceMax = 0x8007,
        k_muteSource = 0x8008,
        k_levelOut = 0x8009,
        k_levelOutMin = 0x800A,
        k_levelOutMax = 0x800B,
        k_muteOut = 0x800C,
        k_group = 0x800D,
        k_roomLabel = 0x800E,
        k_sourceSelection = 0x800F,
        k_wallInfo = 0x8010,
        k_sourceLabel = 0x8011,
        k_lastMicHoldEnable = 0x8012,
        k_nomLimitEnable = 0x8013,
        k_nomLimit = 0x8014,
        k_amType = 0x8015,
        k_uiTopologyInfo = 0x8016,
        k_wallState = 0x8017,
        k_preferredRoom = 0x8018,
        k_wallStatePreferredRoom = 0x8019,
        k_levelInPercent = 0x801A,
        k_levelSourcePercent = 0x801B,
        k_levelOutPercent = 0x801C,
        /// <summary>
        /// The MinMax trio runs in, out, source (0x801D to 0x801F), unlike the Percent trio just
        /// above it, which runs in, source, out.
        /// </summary>
        k_levelInMinMax = 0x801D,
        k_levelOutMinMax = 0x801E,
        k_levelSourceMinMax = 0x801F,
        k_numInputs = 0x8020,
        k_numOutputs = 0x8021,
    }
}
