/*
 * Four paging enums with implicit values. Each begins with an INVALID member at 0, so in
 * PageAction Idle is 1 and End is 4.
 */
namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
  public enum MediaType
  {
    INVALID_MEDIATYPE,
    AVB,
    Dante
  }

  public enum PageAction
  {
    INVALID_PAGEACTION,
    Idle,
    Start,
    Renew,
    End
  }

  public enum PageType
  {
    INVALID_PAGETYPE,
    Live,
    Recorded
  }

  public enum StationType
  {
    INVALID_STATIONTYPE,
    FourButton,
    TenButton
  }
}
