/*
 * Telephone interface control and status identifiers: attributes from 0x8000 to 0x8025 and
 * services from 0x1001 to 0x100F. Several names have an Internal twin with its own identifier,
 * such as k_lastNum (0x800C) and k_lastNumInternal (0x801D).
 */
namespace Welvitec.CmdPipe.BOA2.TIControlStatusInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_autoAnswerRingCount = 0x8002,
        k_autoDisconnect = 0x8003,
        k_autoAnswer = 0x8004,
        k_waitForDialTone = 0x8005,
        k_daa = 0x8006,
        k_cid = 0x8007,
        k_cidUser = 0x8008,
        k_hookFlash = 0x8009,
        k_localDtmfToneLevel = 0x800A,
        k_dialToneLevel = 0x800B,
        k_lastNum = 0x800C,
        k_lineVoltage = 0x800D,
        k_loopCurrent = 0x800E,
        k_faultCondition = 0x800F,
        k_callState = 0x8010,
        k_hookState = 0x8011,
        k_ringing = 0x8012,
        k_dialing = 0x8013,
        k_dialToneDetected = 0x8014,
        k_busyToneDetected = 0x8015,
        k_ringBackToneDetected = 0x8016,
        k_lineInUse = 0x8017,
        k_lineIntrusion = 0x8018,
        k_lineFault = 0x8019,
        k_lineReady = 0x801A,
        k_localDtmfToneLevelPercent = 0x801B,
        k_dialToneLevelPercent = 0x801C,
        /// <summary>
        /// Internal attribute twins are not at a fixed offset: k_callState at 0x8010 and
        /// k_callStateInternal at 0x801E are 14 apart, while k_lastNum and k_lastNumInternal are 17
        /// apart.
        /// </summary>
        k_lastNumInternal = 0x801D,
        k_callStateInternal = 0x801E,
        k_useRedial = 0x801F,
        k_hookFlashDuration = 0x8020,
        k_callerIdEnable = 0x8021,
        k_lineLabelInternal = 0x8022,
        k_autoAnswerInternal = 0x8023,
        k_country = 0x8024,
        k_configInternal = 0x8025,
    }
    public enum ServicesEnum
    {
        k_redial = 0x1001,
        k_end = 0x1002,
        k_flash = 0x1003,
        k_dial = 0x1004,
        k_dtmf = 0x1005,
        k_answer = 0x1006,
        k_test = 0x1007,
        k_testResult = 0x1008,
        k_suspend = 0x1009,
        /// <summary>
        /// Each Internal service is exactly 9 above its plain twin, from k_redial at 0x1001 and
        /// k_redialInternal at 0x100A through k_answer at 0x1006 and k_answerInternal at 0x100F.
        /// </summary>
        k_redialInternal = 0x100A,
        k_endInternal = 0x100B,
        k_flashInternal = 0x100C,
        k_dialInternal = 0x100D,
        k_dtmfInternal = 0x100E,
        k_answerInternal = 0x100F,
    }
}
