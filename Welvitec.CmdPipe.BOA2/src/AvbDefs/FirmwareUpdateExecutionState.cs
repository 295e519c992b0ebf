namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// Values travel on the wire as a big-endian 32-bit integer, so the numbers here must stay fixed;
/// gaps such as 1 and 4 are not defined.
/// </summary>
public enum FirmwareUpdateExecutionState
{
    UPDATE_SUCCESS = 0,
    UPGRADEFIREWARE_FILE_INVALID = 2,
    UPGRADEFIREWARE_DATA_INVALID = 3,
    UPGRADEFIREWARE_UPDATE_MODEL_MISMATCH = 5,
    // upgrade success but generatre MD5 Fail
    UPGRADEFIREWARE_MD5_GENERATRE_FAILED = 6,
    // if for some reason we recieve a state that the device does not support
    INVALID = 255
}
