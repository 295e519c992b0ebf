/*
 * Declares two namespaces. TEC1 holds the control type and font size enums, each with INVALID_ at
 * 0, and TEC1BlockInterface holds attribute identifiers from 0x8000 to 0x800A.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.TEC1
{
    public enum ControlType
    {
        INVALID_CONTROLTYPE,
        CONTROL_DISABLED,
        CONTROL_LABEL_ONLY,
        CONTROL_TRIGGER_ONLY,
        CONTROL_TRIGGER_AND_LEVEL,
    }
    public enum FontSizeType
    {
        INVALID_FONTSIZETYPE,
        FONT_SMALL,
        FONT_LARGE,
    }
}
namespace Welvitec.CmdPipe.BOA2.TEC1BlockInterface
{
    /// <summary>
    /// Declared under TEC1BlockInterface rather than TEC1, so callers must import that namespace to
    /// reach it.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numItems = 0x8001,
        k_triggerSelectText = 0x8002,
        k_enabled = 0x8003,
        k_fontSize = 0x8004,
        k_controlItems = 0x8005,
        k_label = 0x8006,
        k_levelControl = 0x8007,
        k_logicOutNode = 0x8008,
        k_logicIn = 0x8009,
        k_triggerSelect = 0x800A,
    }
}
