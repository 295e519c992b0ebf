/*
 * DirectionType has no INVALID member, so its default is DIRECTION_NONE (0).
 */
namespace Welvitec.CmdPipe.BOA2.LogicHW
{

  public enum DirectionType
  {
    DIRECTION_NONE,
    DIRECTION_LOGIC_INPUT,
    DIRECTION_LOGIC_OUTPUT,
    DIRECTION_ANALOG_INPUT
  }

}
