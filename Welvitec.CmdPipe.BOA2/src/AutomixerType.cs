namespace Welvitec.CmdPipe.BOA2
{
	//! (ENUM)
	public enum AutomixerType
	{
		//! (DEFAULT) invalid automixer type
		INVALID_AUTOMIXERTYPE = 0x00000000,
		//! None
		AUTOMIXER_TYPE_NONE = 0x00000001,
		//! Gain Sharing 
		AUTOMIXER_TYPE_GAIN_SHARING = 0x00000002,
		//! Gating
		AUTOMIXER_TYPE_GATING = 0x00000003,
	}
}
