namespace Welvitec.CmdPipe.BOA2
{
	/// <summary>
	/// Firmware version 5.4.0 build 8, which this library targets.
	/// </summary>
	public static class TargetFirmwareVersion
	{
		//! The target firmware major version for this build
		public const uint RELEASE_VERSION_MAJOR = 5;
		//! The target firmware minor version for this build
		public const uint RELEASE_VERSION_MINOR = 4;
		//! The target firmware dot version for this build
		public const uint RELEASE_VERSION_DOT = 0;
		//! The target firmware build version for this build
		public const uint RELEASE_VERSION_BUILD = 8;
	}
}
