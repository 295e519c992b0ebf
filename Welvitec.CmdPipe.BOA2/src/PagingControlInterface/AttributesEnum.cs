/*
 * Paging control attribute IDs, consecutive from k_config at 32768 to k_pageCodesUnPriv at 32772.
 */
namespace Welvitec.CmdPipe.BOA2.PagingControlInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_pageCodes = 32769,
    k_pageCodesUpdated = 32770,
    k_pageCodeType = 32771,
    k_pageCodesUnPriv = 32772
  }

}
