namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    /// <summary>
    /// How many indexes address an attribute (the numberOfIndexes of AttributeInformation).
    /// </summary>
    public enum AttributeDimension
    {
        k_oneD = 1,
        k_twoD = 2,
    }
}
