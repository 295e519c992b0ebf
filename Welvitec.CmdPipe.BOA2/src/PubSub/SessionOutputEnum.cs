/*
 * Session output codes 0x1001 and 0x1002, where 0x1001 equals Service.k_firstClassSpecificService
 * (4097).
 */
namespace Welvitec.CmdPipe.BOA2.PubSub
{
    public enum SessionOutputEnum
    {
        k_write = 0x1001,
        k_writeline = 0x1002,
    }
}
