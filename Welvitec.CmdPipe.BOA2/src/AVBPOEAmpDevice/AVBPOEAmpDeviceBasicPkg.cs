/*
 * Declares the thermal-fault and load-impedance enumerations, whose integer values travel as
 * 32-bit big-endian words on the wire.
 */
namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice;

public enum AmpThermalFaultValue
{
    THERMAL_NONE = 0,
    THERMAL_ABOVE = 1,
    THERMAL_BELOW = 2,
    THERMAL_AMBIENT_ABOVE = 3,
    THERMAL_AMBIENT_BELOW = 4,
    THERMAL_PSU = 5
}

public enum LoadImpedanceValue
{
    LOAD_8_OHMS = 0,
    LOAD_4_OHMS = 1
}
