namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    /// <summary>
    /// The numberOfIndexes of AttributeInformation by the shape of the attribute: a List is read
    /// whole (no index), a Simple value is one per channel (one index).
    /// </summary>
    public static class AttributeCollectionType
    {
        public const int List = 0;
        public const int Simple = 1;
    }
}
