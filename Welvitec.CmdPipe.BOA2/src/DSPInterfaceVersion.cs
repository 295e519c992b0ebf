namespace Welvitec.CmdPipe.BOA2
{
    /// <summary>
    /// A DSP interface level as the attribute tables give it; it stands where AttributeInformation
    /// takes its int numberOfIndexes.
    /// </summary>
    public readonly struct DSPInterfaceVersion
    {
        private readonly int value;

        private DSPInterfaceVersion(int value)
        {
            this.value = value;
        }

        public static explicit operator DSPInterfaceVersion(int value) => new DSPInterfaceVersion(value);

        public static implicit operator int(DSPInterfaceVersion version) => version.value;
    }
}
