/*
 * Paging zone attribute IDs, consecutive from k_config at 32768 to k_pageActiveLogicOutputEnable
 * at 32777. k_pageActive (32775) and k_pageInProgress (32776) are separate IDs.
 */
using Welvitec.CmdPipe.BOA2.LevelControlInterface;
using Welvitec.CmdPipe.BOA2.MuteControlInterface;

namespace Welvitec.CmdPipe.BOA2.PagingZoneInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numChannels = 32769,
    k_duckingLevel = 32770,
    k_pageLevel = 32771,
    k_minPageLevel = 32772,
    k_maxPageLevel = 32773,
    k_pageLevelMinMax = 32774,
    k_pageActive = 32775,
    k_pageInProgress = 32776,
    k_pageActiveLogicOutputEnable = 32777
  }
}
