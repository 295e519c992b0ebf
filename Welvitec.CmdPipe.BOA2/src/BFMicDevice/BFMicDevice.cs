/*
 * Declares device-level enumerations for beam tracking, LED effects, colors, speed and trail
 * length, demo and simulation modes, pendant LED state and local playback messages. Every enum
 * except BeamTrackingMode reserves 0 for an INVALID_ member. A field of those types left at its
 * default therefore reads as invalid rather than as a real setting.
 */
namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    /// <summary>
    /// Unlike the enums below, 0 here is a real setting, ALL_BEAMS_TRACKING, which is also what an
    /// unset value of this type reads as.
    /// </summary>
    public enum BeamTrackingMode
    {
        ALL_BEAMS_TRACKING = 0,
        ALL_BEAMS_LOCKED = 1
    }
    public enum LEDBedazzleColors
    {
        INVALID_LEDBEDAZZLECOLORS = 0,
        BEDAZZLE_RED = 1,
        BEDAZZLE_GREEN = 2,
        BEDAZZLE_DUAL = 3
    }
    public enum LEDBedazzleSpeed
    {
        INVALID_LEDBEDAZZLESPEED = 0,
        BEDAZZLE_SLOW = 1,
        BEDAZZLE_NORMAL = 2,
        BEDAZZLE_FAST = 3
    }
    public enum LEDBedazzleState
    {
        INVALID_LEDBEDAZZLESTATE = 0,
        BEDAZZLE_NONE = 1,
        BEDAZZLE_PULSE = 2,
        BEDAZZLE_SPIN_SINGLE = 3,
        BEDAZZLE_SPIN_DUAL = 4,
        BEDAZZLE_SPIN_CHASE = 5,
        BEDAZZLE_SPIN_CHASE_SOLID = 6,
        BEDAZZLE_SPIN_CHASE_SOLID_LOGO_FLASH = 7
    }
    public enum LEDDemoMode
    {
        INVALID_LEDDEMOMODE = 0,
        NO_DEMO = 1,
        ACTIVE_SEGMENTS = 2,
        BEAM_TRACKING = 3,
        SHOW_MIC_ORIENTATION = 4
    }
    public enum LEDTrailLength
    {
        INVALID_LEDTRAILLENGTH = 0,
        BEDAZZLE_SHORT = 1,
        BEDAZZLE_MEDIUM = 2,
        BEDAZZLE_LONG = 3
    }
    public enum LocalAudioPlaybackMessageIDs
    {
        INVALID_LOCALAUDIOPLAYBACKMESSAGEIDS = 0,
        TestChirp = 1
    }
    public enum MicPendantLEDState
    {
        INVALID_MICPENDANTLEDSTATE = 0,
        OFF = 1,
        RED = 2,
        GREEN = 3
    }
    public enum MicrophoneLEDLogic
    {
        INVALID_MICROPHONELEDLOGIC = 0,
        NONE = 1,
        LOGIC_INPUTS_CONTROL_LEDS = 2
    }
    public enum SimulationModeType
    {
        INVALID_SIMULATIONMODETYPE = 0,
        DISABLED = 1,
        STATIC = 2,
        RANDOM = 3
    }
}
