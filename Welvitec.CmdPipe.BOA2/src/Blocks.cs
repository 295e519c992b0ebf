/*
 * Resolves a DSP block type code plus an attribute or service number to its description. A static
 * table maps each listed DSPBlockType to a Block instance, and both lookup methods search it in
 * two steps. The block type first picks a Block, then that block's Attributes or Services
 * dictionary is searched by the integer value. Both methods follow the Try pattern: when either
 * step misses, they return false and leave the out value null. The table is built once when the
 * class is first used, and the lookup methods only read it.
 */
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.ANCInputInterface;
using Welvitec.CmdPipe.BOA2.AbyssAmpInterface;
using Welvitec.CmdPipe.BOA2.AECInputInterface;
using Welvitec.CmdPipe.BOA2.AECInterface;
using Welvitec.CmdPipe.BOA2.AECReferenceInterface;
using Welvitec.CmdPipe.BOA2.AGCInterface;
using Welvitec.CmdPipe.BOA2.ANCInterface;
using Welvitec.CmdPipe.BOA2.AudioOutputInterface;
using Welvitec.CmdPipe.BOA2.AVB17221InputInterface;
using Welvitec.CmdPipe.BOA2.AVB17221OutputInterface;
using Welvitec.CmdPipe.BOA2.AVBInputInterface;
using Welvitec.CmdPipe.BOA2.AVBOutputInterface;
using Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface;
using Welvitec.CmdPipe.BOA2.AVInputInterface;
using Welvitec.CmdPipe.BOA2.AVOutputInterface;
using Welvitec.CmdPipe.BOA2.AVRouterInterface;
using Welvitec.CmdPipe.BOA2.AmpInterface;
using Welvitec.CmdPipe.BOA2.AttechInputInterface;
using Welvitec.CmdPipe.BOA2.AttechOutputInterface;
using Welvitec.CmdPipe.BOA2.AudioDelayDynamicEQInterface;
using Welvitec.CmdPipe.BOA2.AudioDelayEQInterface;
using Welvitec.CmdPipe.BOA2.AudioDelayInterface;
using Welvitec.CmdPipe.BOA2.AudioInputInterface;
using Welvitec.CmdPipe.BOA2.AudioInputProInterface;
using Welvitec.CmdPipe.BOA2.AudioMeterInterface;
using Welvitec.CmdPipe.BOA2.AllPassFilterInterface;
using Welvitec.CmdPipe.BOA2.ArbitraryEqInterface;
using Welvitec.CmdPipe.BOA2.AutoMixerCombinerInterface;
using Welvitec.CmdPipe.BOA2.AutoTuneInterface;
using Welvitec.CmdPipe.BOA2.BFMicInterface;
using Welvitec.CmdPipe.BOA2.BeamOutsInterface;
using Welvitec.CmdPipe.BOA2.BluetoothControlStatusInterface;
using Welvitec.CmdPipe.BOA2.BluetoothInputInterface;
using Welvitec.CmdPipe.BOA2.BluetoothOutputInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.CommandStringInterface;
using Welvitec.CmdPipe.BOA2.CompressorInterface;
using Welvitec.CmdPipe.BOA2.CrossoverInterface;
using Welvitec.CmdPipe.BOA2.CobraNetInputInterface;
using Welvitec.CmdPipe.BOA2.CobraNetOutputInterface;
using Welvitec.CmdPipe.BOA2.DanteInputInterface;
using Welvitec.CmdPipe.BOA2.DanteMicInterface;
using Welvitec.CmdPipe.BOA2.DanteOutputInterface;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.DialerInterface;
using Welvitec.CmdPipe.BOA2.DtmfDecodeInterface;
using Welvitec.CmdPipe.BOA2.DuckerInterface;
using Welvitec.CmdPipe.BOA2.DynamicEQInterface;
using Welvitec.CmdPipe.BOA2.ENRDLaunchInterface;
using Welvitec.CmdPipe.BOA2.EventSchedulerInterface;
using Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface;
using Welvitec.CmdPipe.BOA2.FIRFilterInterface;
using Welvitec.CmdPipe.BOA2.FlipFlopInterface;
using Welvitec.CmdPipe.BOA2.FrequencyShifterInterface;
using Welvitec.CmdPipe.BOA2.GainSharingAutoMixerInterface;
using Welvitec.CmdPipe.BOA2.GatingAutoMixerInterface;
using Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface;
using Welvitec.CmdPipe.BOA2.HD1BlockInterface;
using Welvitec.CmdPipe.BOA2.HWFIRFilterInterface;
using Welvitec.CmdPipe.BOA2.InvertControlInterface;
using Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface;
using Welvitec.CmdPipe.BOA2.LevelControlInterface;
using Welvitec.CmdPipe.BOA2.LevelerInterface;
using Welvitec.CmdPipe.BOA2.LogicDelayInterface;
using Welvitec.CmdPipe.BOA2.LogicGateInterface;
using Welvitec.CmdPipe.BOA2.LogicInputInterface;
using Welvitec.CmdPipe.BOA2.LogicMeterInterface;
using Welvitec.CmdPipe.BOA2.LogicOutputInterface;
using Welvitec.CmdPipe.BOA2.LogicPulseInterface;
using Welvitec.CmdPipe.BOA2.LogicSequenceInterface;
using Welvitec.CmdPipe.BOA2.LogicStateInterface;
using Welvitec.CmdPipe.BOA2.MatrixMixerInterface;
using Welvitec.CmdPipe.BOA2.MRFIRFilterInterface;
using Welvitec.CmdPipe.BOA2.MuteControlInterface;
using Welvitec.CmdPipe.BOA2.NoiseGateInterface;
using Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface;
using Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface;
using Welvitec.CmdPipe.BOA2.PartitionConnectorInputInterface;
using Welvitec.CmdPipe.BOA2.PartitionConnectorOutputInterface;
using Welvitec.CmdPipe.BOA2.AVPartitionConnectorAtoVInterface;
using Welvitec.CmdPipe.BOA2.AVPartitionConnectorVtoAInterface;
using Welvitec.CmdPipe.BOA2.ParleProcessingInterface;
using Welvitec.CmdPipe.BOA2.PassFilterInterface;
using Welvitec.CmdPipe.BOA2.PeakLimInterface;
using Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface;
using Welvitec.CmdPipe.BOA2.PresetControlInterface;
using Welvitec.CmdPipe.BOA2.PagingControlInterface;
using Welvitec.CmdPipe.BOA2.PagingStationInterface;
using Welvitec.CmdPipe.BOA2.PagingZoneInterface;
using Welvitec.CmdPipe.BOA2.PulseOutputInterface;
using Welvitec.CmdPipe.BOA2.RoomCombinerInterface;
using Welvitec.CmdPipe.BOA2.RouterInterface;
using Welvitec.CmdPipe.BOA2.ShelfFilterInterface;
using Welvitec.CmdPipe.BOA2.SignalPresentMeterInterface;
using Welvitec.CmdPipe.BOA2.SourceSelectorInterface;
using Welvitec.CmdPipe.BOA2.StandardMixerInterface;
using Welvitec.CmdPipe.BOA2.TEC1BlockInterface;
using Welvitec.CmdPipe.BOA2.TIControlStatusInterface;
using Welvitec.CmdPipe.BOA2.TIReceiveInterface;
using Welvitec.CmdPipe.BOA2.TITransmitInterface;
using Welvitec.CmdPipe.BOA2.ToneGeneratorInterface;
using Welvitec.CmdPipe.BOA2.UberFilterInterface;
using Welvitec.CmdPipe.BOA2.UsbInputExInterface;
using Welvitec.CmdPipe.BOA2.UsbInputInterface;
using Welvitec.CmdPipe.BOA2.UsbOutputExInterface;
using Welvitec.CmdPipe.BOA2.UsbOutputInterface;
using Welvitec.CmdPipe.BOA2.VoIPControlStatusInterface;
using Welvitec.CmdPipe.BOA2.VoIPNGControlStatusInterface;
using Welvitec.CmdPipe.BOA2.VoIPReceiveInterface;
using Welvitec.CmdPipe.BOA2.VoIPTransmitInterface;
using Welvitec.CmdPipe.BOA2.VoltageControlInterface;
using Welvitec.CmdPipe.BOA2.VolteraCMetablockInterface;
using Welvitec.CmdPipe.BOA2.VolteraDAmpInterface;
using Welvitec.CmdPipe.BOA2.VolteraDMetablockInterface;
using Welvitec.CmdPipe.BOA2.WP1BlockInterface;

namespace Welvitec.CmdPipe.BOA2;

/// <summary>
/// Has no instance state, since everything is reached through the static table and the two static
/// lookup methods. BlocksDictionary is a public, non-readonly static field, so code elsewhere can
/// add, replace or reassign entries, and later lookups see that change.
/// </summary>
public class Blocks
{
    /// <summary>
    /// Finds one attribute description in two stages. For example, a call with
    /// DSPBlockType.TD41_AMP and key k first finds the AmpBlock instance registered for TD41_AMP,
    /// then searches that instance's Attributes for k. It returns true and fills the out value only
    /// when both keys exist and the stored description is not null. An unregistered block type, or
    /// a registered one without attribute k, gives false with a null result.
    /// </summary>
    public static bool GetAttributeInformation(DSPBlockType classCode, int attributValue, out AttributeInformation attributeInformation)
    {
        // The out parameter must be assigned on every path. Starting from null makes null the
        // result when the block type is missing, because the inner lookup then never runs.
        attributeInformation = null;
        // A miss in the block table skips the inner lookup. On a hit, Dictionary.TryGetValue
        // writes either the found description or null into the out parameter, so its own bool
        // result is not needed here.
        if (BlocksDictionary.TryGetValue(classCode, out Block blockInformation))
            blockInformation.Attributes.TryGetValue(attributValue, out attributeInformation);

        // Success is read from the out value, not from either TryGetValue result. This folds a
        // missing block type, a missing attribute key and a stored null entry into the same false.
        return attributeInformation != null;
    }

    /// <summary>
    /// Same two-stage lookup as GetAttributeInformation, but over the block's Services dictionary.
    /// A call with DSPBlockType.COMPRESSOR_2 and key s searches the CompressorBlock instance
    /// registered under that key, so it sees the same service set as COMPRESSOR. The result is true
    /// only when the block type is registered, service s exists and its stored description is not
    /// null.
    /// </summary>
    public static bool GetServiceInformation(DSPBlockType classCode, int serviceValue, out ServiceInformation serviceInformation)
    {
        // Gives the out parameter a value up front, so an unregistered block type falls straight
        // through to a false result with a null description.
        serviceInformation = null;
        // On a miss the inner TryGetValue resets serviceInformation to null, so the null check
        // below stays valid whichever lookup failed.
        if (BlocksDictionary.TryGetValue(classCode, out Block blockInformation))
            blockInformation.Services.TryGetValue(serviceValue, out serviceInformation);

        // Any failure, including a null stored under a valid key, reduces to false here. The
        // caller cannot tell which step missed.
        return serviceInformation != null;
    }

    /// <summary>
    /// Keyed by DSPBlockType, so a type with no entry here makes both lookups return false. Several
    /// keys share a Block class, each with its own instance: the four TD amp types use AmpBlock,
    /// and SHURE_MIC reuses DanteMicBlock. The two AVB PoE types share one class, as do the two
    /// Abyss types. The NG VoIP receive and transmit types reuse the non-NG classes, while
    /// VOIP_CONTROLSTATUS_NG has its own. COMPRESSOR_2, ENHANCED_NRD and AUDIO_DELAY_DYNAMIC
    /// likewise reuse existing classes. Each pair goes through Add, so a repeated key would throw
    /// during class initialization.
    /// </summary>
    public static Dictionary<DSPBlockType, Block> BlocksDictionary = new Dictionary<DSPBlockType, Block>() {
        {DSPBlockType.DEVICE, new DeviceBlock()},
        {DSPBlockType.INPUT, new AudioInputBlock()},
        {DSPBlockType.OUTPUT, new AudioOutputBlock()},
        {DSPBlockType.DTMF_DECODE, new DtmfDecodeBlock()},
        {DSPBlockType.TI_RECEIVE, new TIReceiveBlock()},
        {DSPBlockType.TI_TRANSMIT, new TITransmitBlock()},
        {DSPBlockType.TI_CONTROLSTATUS, new TIControlStatusBlock()},
        {DSPBlockType.VOIP_RECEIVE, new VoIPReceiveBlock()},
        {DSPBlockType.VOIP_TRANSMIT, new VoIPTransmitBlock()},
        {DSPBlockType.VOIP_CONTROLSTATUS, new VoIPControlStatusBlock()},
        {DSPBlockType.AVB_INPUT, new AVBInputBlock()},
        {DSPBlockType.AVB_OUTPUT, new AVBOutputBlock()},
        {DSPBlockType.COBRANET_INPUT, new CobraNetInputBlock()},
        {DSPBlockType.COBRANET_OUTPUT, new CobraNetOutputBlock()},
        {DSPBlockType.ANC_INPUT, new ANCInputBlock()},
        {DSPBlockType.ANC, new ANCBlock()},
        {DSPBlockType.AEC_INPUT, new AECInputBlock()},
        {DSPBlockType.AEC, new AECBlock()},
        {DSPBlockType.AEC_REF, new AECReferenceBlock()},
        {DSPBlockType.LOGIC_INPUT, new LogicInputBlock()},
        {DSPBlockType.LOGIC_OUTPUT, new LogicOutputBlock()},
        {DSPBlockType.VOLTAGE_CONTROL, new VoltageControlBlock()},
        {DSPBlockType.LABGRUPPEN_AMP, new LabgruppenAmpBlock()},
        {DSPBlockType.USB_INPUT, new UsbInputBlock()},
        {DSPBlockType.USB_OUTPUT, new UsbOutputBlock()},
        {DSPBlockType.DANTE_INPUT, new DanteInputBlock()},
        {DSPBlockType.DANTE_OUTPUT, new DanteOutputBlock()},
        {DSPBlockType.DANTE_MIC, new DanteMicBlock()},
        {DSPBlockType.TD81_AMP, new AmpBlock()},
        {DSPBlockType.TD41_AMP, new AmpBlock()},
        {DSPBlockType.TD43_AMP, new AmpBlock()},
        {DSPBlockType.TD43CV_AMP, new AmpBlock()},
        {DSPBlockType.AVB_17221_INPUT, new AVB17221InputBlock()},
        {DSPBlockType.AVB_17221_OUTPUT, new AVB17221OutputBlock()},
        {DSPBlockType.AV_INPUT, new AVInputBlock()},
        {DSPBlockType.AV_OUTPUT, new AVOutputBlock()},
        {DSPBlockType.BF_MIC, new BFMicBlock()},
        {DSPBlockType.BLUETOOTH_INPUT, new BluetoothInputBlock()},
        {DSPBlockType.BLUETOOTH_OUTPUT, new BluetoothOutputBlock()},
        {DSPBlockType.BLUETOOTH_CONTROLSTATUS, new BluetoothControlStatusBlock()},
        {DSPBlockType.SHURE_MIC, new DanteMicBlock()},
        {DSPBlockType.ATTECH_INPUT, new AttechInputBlock()},
        {DSPBlockType.ATTECH_OUTPUT, new AttechOutputBlock()},
        {DSPBlockType.AVB_POE_AMP, new AVBPOEAmpBlock()},
        {DSPBlockType.AVB_POE_AMP_4CH, new AVBPOEAmpBlock()},
        {DSPBlockType.EXUBT_USB_INPUT, new UsbInputExBlock()},
        {DSPBlockType.EXUBT_USB_OUTPUT, new UsbOutputExBlock()},
        {DSPBlockType.ABYSS_AMP_4K1, new AbyssAmpBlock()},
        {DSPBlockType.ABYSS_AMP_4K2, new AbyssAmpBlock()},
        {DSPBlockType.BEAMOUTS, new BeamOutsBlock()},
        {DSPBlockType.VOIP_RECEIVE_NG, new VoIPReceiveBlock()},
        {DSPBlockType.VOIP_TRANSMIT_NG, new VoIPTransmitBlock()},
        {DSPBlockType.VOIP_CONTROLSTATUS_NG, new VoIPNGControlStatusBlock()},
        {DSPBlockType.PAGING_STATION, new PagingStationBlock()},
        {DSPBlockType.PAGING_ZONE, new PagingZoneBlock()},
        {DSPBlockType.INPUT_PRO, new AudioInputProBlock()},
        {DSPBlockType.VOLTERA_DIGITAL_AMP, new VolteraDAmpBlock()},
        {DSPBlockType.ARBITRARY_EQ, new ArbitraryEqBlock()},
        {DSPBlockType.AUTO_MIXER, new GatingAutoMixerBlock()},
        {DSPBlockType.STANDARD_MIXER, new StandardMixerBlock()},
        {DSPBlockType.MATRIX_MIXER, new MatrixMixerBlock()},
        {DSPBlockType.ROOM_COMBINER, new RoomCombinerBlock()},
        {DSPBlockType.AUTO_MIXER_GS, new GainSharingAutoMixerBlock()},
        {DSPBlockType.AUTO_MIXER_COMBINER, new AutoMixerCombinerBlock()},
        {DSPBlockType.PAGING_CONTROL, new PagingControlBlock()},
        {DSPBlockType.PARAMETRIC_EQUALIZER, new ParametricEqualizerBlock()},
        {DSPBlockType.GRAPHIC_EQUALIZER, new GraphicEqualizerBlock()},
        {DSPBlockType.FEEDBACK_SUPPRESSOR, new FeedbackSuppressorBlock()},
        {DSPBlockType.DYNAMIC_EQ, new DynamicEQBlock()},
        {DSPBlockType.FREQUENCY_SHIFTER, new FrequencyShifterBlock()},
        {DSPBlockType.PASS_FILTER, new PassFilterBlock()},
        {DSPBlockType.SHELF_FILTER, new ShelfFilterBlock()},
        {DSPBlockType.ALL_PASS_FILTER, new AllPassFilterBlock()},
        {DSPBlockType.UBER_FILTER, new UberFilterBlock()},
        {DSPBlockType.FIR_FILTER, new FIRFilterBlock()},
        {DSPBlockType.MRFIR_FILTER, new MRFIRFilterBlock()},
        {DSPBlockType.HWFIR_FILTER, new HWFIRFilterBlock()},
        {DSPBlockType.CROSSOVER, new CrossoverBlock()},
        {DSPBlockType.COMPRESSOR, new CompressorBlock()},
        {DSPBlockType.DUCKER, new DuckerBlock()},
        {DSPBlockType.LEVELER, new LevelerBlock()},
        {DSPBlockType.AUTOMATIC_GAIN_CONTROL, new AGCBlock()},
        {DSPBlockType.NOISE_GATE, new NoiseGateBlock()},
        {DSPBlockType.COMPRESSOR_2, new CompressorBlock()},
        {DSPBlockType.PEAKLIMITER, new PeakLimBlock()},
        {DSPBlockType.ENHANCED_NRD_LAUNCH, new ENRDLaunchBlock()},
        {DSPBlockType.ENHANCED_NRD, new ENRDLaunchBlock()},
        {DSPBlockType.PEAKLIMITER_SIDECHAIN, new PeakLimSideChainBlock()},
        {DSPBlockType.ROUTER, new RouterBlock()},
        {DSPBlockType.SOURCE_SELECTOR, new SourceSelectorBlock()},
        {DSPBlockType.AV_ROUTER, new AVRouterBlock()},
        {DSPBlockType.AUDIO_DELAY, new AudioDelayBlock()},
        {DSPBlockType.AUDIO_DELAY_EQ, new AudioDelayEQBlock()},
        {DSPBlockType.AUDIO_DELAY_DYNAMIC, new AudioDelayBlock()},
        {DSPBlockType.AUDIO_DELAY_DYNAMIC_EQ, new AudioDelayDynamicEQBlock()},
        {DSPBlockType.LEVEL_CONTROL, new LevelControlBlock()},
        {DSPBlockType.MUTE_CONTROL, new MuteControlBlock()},
        {DSPBlockType.INVERT_CONTROL, new InvertControlBlock()},
        {DSPBlockType.PRESET_CONTROL, new PresetControlBlock()},
        {DSPBlockType.COMMAND_STRING, new CommandStringBlock()},
        {DSPBlockType.TEC1, new TEC1BlockBlock()},
        {DSPBlockType.DIALER, new DialerBlock()},
        {DSPBlockType.EVENT_SCHEDULER, new EventSchedulerBlock()},
        {DSPBlockType.HD1, new HD1BlockBlock()},
        {DSPBlockType.WP1, new WP1BlockBlock()},
        {DSPBlockType.AUTO_TUNE, new AutoTuneBlock()},
        {DSPBlockType.AUDIO_METER, new AudioMeterBlock()},
        {DSPBlockType.SIGNAL_PRESENT_METER, new SignalPresentMeterBlock()},
        {DSPBlockType.TONE_GENERATOR, new ToneGeneratorBlock()},
        {DSPBlockType.NOISE_GENERATOR, new NoiseGeneratorBlock()},
        {DSPBlockType.PARTITION_CONNECTOR_AUDIO_TX, new PartitionConnectorInputBlock()},
        {DSPBlockType.PARTITION_CONNECTOR_AUDIO_RX, new PartitionConnectorOutputBlock()},
        {DSPBlockType.PARTITION_CONNECTOR_ATOV_TX, new AVPartitionConnectorAtoVBlock()},
        {DSPBlockType.PARTITION_CONNECTOR_VTOA_RX, new AVPartitionConnectorVtoABlock()},
        {DSPBlockType.LOGIC_GATE, new LogicGateBlock()},
        {DSPBlockType.LOGIC_FLIP_FLOP, new FlipFlopBlock()},
        {DSPBlockType.LOGIC_METER, new LogicMeterBlock()},
        {DSPBlockType.LOGIC_DELAY, new LogicDelayBlock()},
        {DSPBlockType.LOGIC_STATE, new LogicStateBlock()},
        {DSPBlockType.LOGIC_PULSE_OUTPUT, new PulseOutputBlock()},
        {DSPBlockType.LOGIC_STATE_PULSE, new LogicPulseBlock()},
        {DSPBlockType.LOGIC_SEQUENCE, new LogicSequenceBlock()},
        {DSPBlockType.PARLE_PROCESSING_METABLOCK, new ParleProcessingBlock()},
        {DSPBlockType.VOLTERA_C_METABLOCK, new VolteraCMetablockBlock()},
        {DSPBlockType.VOLTERA_D_METABLOCK, new VolteraDMetablockBlock()},
    };
}
