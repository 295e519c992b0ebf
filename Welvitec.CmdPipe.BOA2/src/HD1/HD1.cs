/*
 * Two enums whose zero value, and so their default, is the INVALID member.
 */
using Welvitec.CmdPipe.BOA2.Logic;
namespace Welvitec.CmdPipe.BOA2.HD1
{
  public enum InitiatingFunction
  {
    INVALID_INITIATINGFUNCTION,
    OFFHOOK,
    DIALNUM,
    ANSWER,
    FLASH
  }


  public enum UiAction
  {
    INVALID_UIACTION,
    UI_CLEAR_STATUS,
    UI_DISPLAY_STATUS
  }

}
