/*
 * Assigns each CobraNet input attribute a distinct code, running without gaps from 0x8000 to
 * 0x800F.
 */
namespace Welvitec.CmdPipe.BOA2.CobraNetInputInterface
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for CobraNetInput  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,
		k_numChannels = 0x8001,
		k_level = 0x8002,
		/// <summary>
		/// The same name can map to a different code elsewhere: the output interface uses 0x8004
		/// for k_mute.
		/// </summary>
		k_mute = 0x8003,
		k_invert = 0x8004,
		k_minLevel = 0x8005,
		k_maxLevel = 0x8006,
		k_bundleNumber = 0x8007,
		k_multicast = 0x8008,
		k_enable = 0x8009,
		k_peak = 0x800a,
		k_peaks = 0x800b,
		k_levelPercent = 0x800C,
		k_levels = 0x800D,
		k_mutes = 0x800E,
		k_levelMinMax = 0x800F,
	}
}
