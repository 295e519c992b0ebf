/*
 * Declares the block interface enumerations. There are two attribute code sets, AudibleEnum at 16
 * and 17 and ConfigurableEnum at 0 through 5. The rest are value types for audio state, TTP
 * control, buffer format, channel kinds and preset start or finish. Those value-type enums keep 0
 * as an INVALID_ member, so an unset field of those types reads as invalid.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public enum AudibleEnum
    {
        k_audio = 16,
        k_audioUnPriv = 17,
    }
    public enum AudioState
    {
        INVALID_AUDIOSTATE = 0,
        AUDIO_ON = 1,
        AUDIO_OFF = 2,
    }
    public enum BlockTTPControllableType
    {
        INVALID_BLOCKTTPCONTROLLABLETYPE = 0,
        BLOCK_TTP_ENABLED = 1,
        BLOCK_TTP_DISABLED = 2,
    }
    public enum BufferDataFormatType
    {
        INVALID_BUFFERDATAFORMATTYPE = 0,
        AUDIO_DATA = 1,
        CONTROL_DATA = 2,
    }
    public enum CardAlgoInputChanType
    {
        INVALID_CARDALGOINPUTCHANTYPE = 0,
        ANC_PROGRAM_INPUT = 1,
        ANC_AMBIENT_INPUT = 2,
        AEC_INPUT = 3,
        ENRD_PROGRAM_INPUT = 4,
        ENRD_REFERENCE_INPUT = 5,
    }
    public enum CardAlgoOutputChanType
    {
        INVALID_CARDALGOOUTPUTCHANTYPE = 0,
        DUMMY_VALUE = 1,
    }
    /// <summary>
    /// Its codes 0 to 5 sit below AudibleEnum's 16 and 17, so the two code sets do not overlap.
    /// </summary>
    public enum ConfigurableEnum
    {
        k_configurationBytes = 0,
        k_changeTime = 1,
        k_constConfig = 2,
        k_configurationBytesUnPriv = 3,
        k_presetEpoch = 4,
        k_blockInfo = 5,
    }
    public enum FixedIOChanType
    {
        INVALID_FIXEDIOCHANTYPE = 0,
        FIXEDIO_AMP_OUTPUT = 1,
        FIXEDIO_FAILOVER_INPUT = 2,
        FIXEDIO_AMP_BRIDGED_OUTPUT = 3,
    }
    public enum PresetStartFinish
    {
        INVALID_PRESETSTARTFINISH = 0,
        START = 1,
        FINISH = 2,
    }
}
