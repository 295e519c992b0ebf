/*
 * Describes the paging-control block type to the Block base: its block type code, a table of
 * attributes keyed by id, and an empty service table.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;

using PAGINGCONTROLINTERFACE = Welvitec.CmdPipe.BOA2.PagingControlInterface;
using PAGINGDEVICE = Welvitec.CmdPipe.BOA2.PagingDevice;

namespace Welvitec.CmdPipe.BOA2.PagingControlInterface {
  public class PagingControlBlock : Block {
    public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.PAGING_CONTROL;
    /// <summary>
    /// Each entry repeats its key as the id, names the attribute, gives the type its value is held
    /// in, and sets the settable, savable and volatile flags. Only k_config and k_pageCodes are
    /// savable, and only k_pageCodesUpdated is volatile.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new() {
      { 0x8000, new AttributeInformation(0x8000, "k_config", typeof(PAGINGCONTROLINTERFACE.Configuration), 0, /* settable */ true, /* savable */ true, /* volatile */ false) },
      { 0x8001, new AttributeInformation(0x8001, "k_pageCodes", typeof(ListAttribute<PAGINGDEVICE.PageCode>), 0, /* settable */ true, /* savable */ true, /* volatile */ false) },
      { 0x8002, new AttributeInformation(0x8002, "k_pageCodesUpdated", typeof(ListAttribute<PAGINGDEVICE.PageCode>), 0, /* settable */ true, /* savable */ false, /* volatile */ true) },
      { 0x8003, new AttributeInformation(0x8003, "k_pageCodeType", typeof(EnumAttribute<PAGINGDEVICE.PageType>), 1, /* settable */ true, /* savable */ false, /* volatile */ false) },
      { 0x8004, new AttributeInformation(0x8004, "k_pageCodesUnPriv", typeof(ListAttribute<PAGINGDEVICE.PageCode>), 0, /* settable */ true, /* savable */ false, /* volatile */ false) }
    };
    public override Dictionary<int, ServiceInformation> Services { get; } = new() {
    };
  }
}
