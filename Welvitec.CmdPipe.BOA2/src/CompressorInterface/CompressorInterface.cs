namespace Welvitec.CmdPipe.BOA2.CompressorInterface
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for Compressor class
	/// </summary>
	public enum CompMode 
	{
		INVALID_COMPMODE = 0x00,
	
		/// <summary>
		/// Processor compression/limiter operates independently on each channel
		/// </summary>
		MODE_GANGED = 0x01,
		
		/// <summary>
		/// Max gain reduction based on both channel levels is used
		/// </summary>
		MODE_LINKED = 0x02,
		
		/// <summary>
		/// Gain reduction is based on sum of both inputs prior to gain control
		/// </summary>
		MODE_SIDECHAIN = 0x03
	}

	/// <summary>
	/// Summary description for Compressor  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,
		k_numChannels = 0x8001,
		k_bypass = 0x8002,
		k_attackTime = 0x8003,
		k_releaseTime = 0x8004,
		k_makeupGain = 0x8005,
		k_allKnees = 0x8006,
		k_allGainReduction = 0x8007,
		k_gainReduction = 0x8008,
		k_allMeterLabels = 0x8009,
		k_meterLabel = 0x800a,
	}
}
