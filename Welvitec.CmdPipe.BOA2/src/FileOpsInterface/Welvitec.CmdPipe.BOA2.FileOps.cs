namespace Welvitec.CmdPipe.BOA2.FileOpsInterface
{
    /// <summary>
    /// Services common to file operation interface.
    /// </summary>
    public enum ServicesEnum
    {
        /// <summary>
        /// File services start at 0x1001, a range apart from the 0x8000-based block attributes used
        /// in the other interfaces.
        /// </summary>
        k_getHealthFile = 0x1001,
    }
}
