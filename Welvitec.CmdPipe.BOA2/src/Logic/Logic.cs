/*
 * k_event is 32768, and State counts up from 0, so its default is LOGIC_FALSE.
 */
namespace Welvitec.CmdPipe.BOA2.Logic
{

  public enum OutputEnum
  {
    k_event = 32768
  }

  public enum State
  {
    LOGIC_FALSE,
    LOGIC_TRUE,
    LOGIC_UNKNOWN
  }

}
