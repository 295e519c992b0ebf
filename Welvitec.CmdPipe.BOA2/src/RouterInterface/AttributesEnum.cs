/*
 * Router attribute identifiers from k_config at 0x8000 to k_dspTaskParams at 0x8006, with no gaps.
 */
namespace Welvitec.CmdPipe.BOA2.RouterInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numInputs = 0x8001,
        k_numOutputs = 0x8002,
        k_input = 0x8003,
        k_inputLabel = 0x8004,
        k_outputLabel = 0x8005,
        k_dspTaskParams = 0x8006,
    }
}
