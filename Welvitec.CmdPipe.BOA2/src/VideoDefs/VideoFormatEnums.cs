/*
 * Defines the integer codes for video port status, talker channels, video format identifiers,
 * aspect ratios, color spaces, pixel formats and transitions. Nothing here executes. Each enum
 * only fixes numbers, so reordering members or editing an explicit value changes what every stored
 * number means. Most of these enums reserve zero for an invalid entry, so a default-initialized
 * variable is invalid rather than a real setting. Several end with an e_Num member equal to the
 * count of members before it, which can bound a loop or size an array. VideoTransition puts its
 * invalid entry last instead, and TalkerAbsChannels has neither an invalid member nor a count
 * member.
 */
namespace Welvitec.CmdPipe.BOA2.VideoDefs
{
    /// <summary>
    /// These are plain values, not bit flags. e_PortStatusBoth is its own value 3, not HDMI (0)
    /// combined with DP (1), so test for it with equality rather than masking.
    /// </summary>
    public enum PortStatus
    {
        e_PortStatusHDMI = 0,
        e_PortStatusDP = 1,
        e_PortStatusNone = 2,
        e_PortStatusBoth = 3,
        /// <summary>
        /// Equals the number of status values above it (0 to 3), so it can bound a loop or size an
        /// array, but it is not a status to store.
        /// </summary>
        e_NumPortStatus = 4
    };

    /// <summary>
    /// Holds thirty-six channels in four groups of nine, each group being channels 0 to 7 followed
    /// by a metadata channel. A value is its group start plus its channel index, with group starts
    /// 0, 9, 18 and 27; for example, unrestricted channel 3 is 18 + 3 = 21, and a metadata channel
    /// is always group start + 8. There is no invalid or count member, so zero is a real channel
    /// and also the default value.
    /// </summary>
    public enum TalkerAbsChannels
    {
        /// <summary>
        /// restricted_deembedded_channel_0
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_0 = 0,
        /// <summary>
        /// restricted_deembedded_channel_1
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_1 = 1,
        /// <summary>
        /// restricted_deembedded_channel_2
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_2 = 2,
        /// <summary>
        /// restricted_deembedded_channel_3
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_3 = 3,
        /// <summary>
        /// restricted_deembedded_channel_4
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_4 = 4,
        /// <summary>
        /// restricted_deembedded_channel_5
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_5 = 5,
        /// <summary>
        /// restricted_deembedded_channel_6
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_6 = 6,
        /// <summary>
        /// restricted_deembedded_channel_7
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_7 = 7,
        /// <summary>
        /// restricted_deembedded_channel_metadata
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_CHANNEL_METADATA = 8,
        /// <summary>
        /// upper_board_channel_0
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_0 = 9,
        /// <summary>
        /// upper_board_channel_1
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_1 = 10,
        /// <summary>
        /// upper_board_channel_2
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_2 = 11,
        /// <summary>
        /// upper_board_channel_3
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_3 = 12,
        /// <summary>
        /// upper_board_channel_4
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_4 = 13,
        /// <summary>
        /// upper_board_channel_5
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_5 = 14,
        /// <summary>
        /// upper_board_channel_6
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_6 = 15,
        /// <summary>
        /// upper_board_channel_7
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_7 = 16,
        /// <summary>
        /// upper_board_channel_metadata
        /// </summary>
        TALKER_ABSCHAN_UPPER_BOARD_CHANNEL_METADATA = 17,
        /// <summary>
        /// unrestricted_deembedded_channel_0
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_0 = 18,
        /// <summary>
        /// unrestricted_deembedded_channel_1
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_1 = 19,
        /// <summary>
        /// unrestricted_deembedded_channel_2
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_2 = 20,
        /// <summary>
        /// unrestricted_deembedded_channel_3
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_3 = 21,
        /// <summary>
        /// unrestricted_deembedded_channel_4
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_4 = 22,
        /// <summary>
        /// unrestricted_deembedded_channel_5
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_5 = 23,
        /// <summary>
        /// unrestricted_deembedded_channel_6
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_6 = 24,
        /// <summary>
        /// unrestricted_deembedded_channel_7
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_7 = 25,
        /// <summary>
        /// unrestricted_deembedded_channel_metadata
        /// </summary>
        TALKER_ABSCHAN_UNRESTRICTED_DEEMBEDDED_CHANNEL_METADATA = 26,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_0
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_0 = 27,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_1
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_1 = 28,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_2
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_2 = 29,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_3
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_3 = 30,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_4
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_4 = 31,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_5
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_5 = 32,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_6
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_6 = 33,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_7
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_7 = 34,
        /// <summary>
        /// restricted_deembedded_to_packetizer_channel_metadata
        /// </summary>
        TALKER_ABSCHAN_RESTRICTED_DEEMBEDDED_TO_PACKETIZER_CHANNEL_METADATA = 35,
    }

    /// <summary>
    /// The values are sequential indices, not the numbers in the member names: e_VIC_CEA_16 is 5
    /// and e_VIC_HDMI_1 is 38. Casting between a name's number and this enum gives the wrong
    /// member.
    /// </summary>
    public enum VIC
    {
        /// <summary>
        /// Zero is reserved as invalid, so a default-initialized VIC is not a real format.
        /// </summary>
        e_VICInvalid = 0,
        e_VIC_CEA_1 = 1,
        e_VIC_CEA_2 = 2,
        e_VIC_CEA_3 = 3,
        e_VIC_CEA_4 = 4,
        e_VIC_CEA_16 = 5,
        e_VIC_CEA_17 = 6,
        e_VIC_CEA_18 = 7,
        e_VIC_CEA_19 = 8,
        e_VIC_CEA_31 = 9,
        e_VIC_CEA_32 = 10,
        e_VIC_CEA_33 = 11,
        e_VIC_CEA_68 = 12,
        e_VIC_CEA_69 = 13,
        e_VIC_CEA_72 = 14,
        e_VIC_CEA_73 = 15,
        e_VIC_CEA_74 = 16,
        e_VIC_CEA_75 = 17,
        e_VIC_CEA_76 = 18,
        e_VIC_CEA_82 = 19,
        e_VIC_CEA_83 = 20,
        e_VIC_CEA_89 = 21,
        e_VIC_CEA_90 = 22,
        e_VIC_CEA_93 = 23,
        e_VIC_CEA_94 = 24,
        e_VIC_CEA_95 = 25,
        e_VIC_CEA_96 = 26,
        e_VIC_CEA_97 = 27,
        e_VIC_CEA_98 = 28,
        e_VIC_CEA_99 = 29,
        e_VIC_CEA_100 = 30,
        e_VIC_CEA_101 = 31,
        e_VIC_CEA_102 = 32,
        e_VIC_CEA_103 = 33,
        e_VIC_CEA_104 = 34,
        e_VIC_CEA_105 = 35,
        e_VIC_CEA_106 = 36,
        e_VIC_CEA_107 = 37,
        e_VIC_HDMI_1 = 38,
        e_VIC_HDMI_2 = 39,
        e_VIC_HDMI_3 = 40,
        e_VIC_HDMI_4 = 41,
        /// <summary>
        /// Counts members 0 through 41, including e_VICInvalid, so valid formats are 1 to 41.
        /// </summary>
        e_NumVICs = 42
    };

    /// <summary>
    /// Zero means no valid ratio. e_NumAspectRatios (7) counts every value from 0 to 6, the invalid
    /// one included.
    /// </summary>
    public enum VideoAspectRatio
    {
        e_ARInvalid = 0,
        e_4x3 = 1,
        e_5x4 = 2,
        e_16x9 = 3,
        e_16x10 = 4,
        e_64x27 = 5,
        e_256x135 = 6,
        e_NumAspectRatios = 7,
    };

    /// <summary>
    /// Zero is invalid, and e_NumColorSpaces (18) is one past the last real color space, e_YCM at
    /// 17.
    /// </summary>
    public enum VideoColorspace
    {
        e_CSInvalid = 0,
        e_BT2020RGB = 1,
        e_BT2020YCC = 2,
        e_BT2020cYCC = 3,
        e_sRGB709 = 4,
        e_xvYCC709 = 5,
        e_YCC709 = 6,
        e_sYCC601 = 7,
        e_xvYCC601 = 8,
        e_sRGB = 9,
        e_sYCC = 10,
        e_SMPTE170M = 11,
        e_AdobeRGB = 12,
        e_AdobeYCC601 = 13,
        e_YCgCo = 14,
        e_Grayscale = 15,
        e_XYZ = 16,
        e_YCM = 17,
        e_NumColorSpaces = 18
    }

    /// <summary>
    /// Values 1 to 3 are the chroma sampling layouts. e_NumPixelFormats is 4, one past e_420.
    /// </summary>
    public enum VideoPixelFormat
    {
        e_PFInvalid = 0,
        e_444 = 1,
        e_422 = 2,
        e_420 = 3,
        e_NumPixelFormats = 4,
    };

    /// <summary>
    /// The invalid entry is last (3) rather than zero, so a default-initialized VideoTransition is
    /// e_TRANS_OSD, not invalid. A range check must test for values below e_TRANS_Invalid.
    /// </summary>
    public enum VideoTransition
    {
        e_TRANS_OSD = 0,
        e_TRANS_FREEZ_AND_FADE = 1,
        e_TRANS_INSTANT = 2,
        e_TRANS_Invalid = 3,
    };
}
