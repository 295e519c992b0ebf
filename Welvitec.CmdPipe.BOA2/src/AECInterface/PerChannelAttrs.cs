using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.BANetworking;
using Welvitec.BANetworking.Interface;
using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;


namespace Welvitec.CmdPipe.BOA2.AECInterface
{
	// !!! DO NOT EDIT - Machine Generated Code !!!

	public sealed class PerChannelAttrs
		: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float level;
		private bool mute;
		private bool invert;
		private float minLevel;
		private float maxLevel;
		private ConferencingMode confMode = ConferencingMode.INVALID_CONFERENCINGMODE;
		private bool aecEnable;
		private float tclSingleTalk;
		private float tclDoubleTalk;
		private float noiseMax;
		private float noiseMin;
		private float nlpHiding;
		private float doubleTalkThreshold;
		private NoiseRedMode nrdMode = NoiseRedMode.INVALID_NOISEREDMODE;
		private NoiseRedMethod nrdMethd = Welvitec.CmdPipe.BOA2.AecAlgorithmCommon.NoiseRedMethod.INVALID_NOISEREDMETHOD;
		private float nrdMinGain;
		private float nrdNoiseOffset;
		private bool hpfBypass;
		private float hpfCutoffFreq;
		private AecPreEmphasis preEmphasisSlope = Welvitec.CmdPipe.BOA2.AecAlgorithmCommon.AecPreEmphasis.INVALID_AECPREEMPHASIS;
		private float targetLevel;
		private float maxGain;
		private float maxAttenuation;
		private float maxGainAdjRate;
		private float minThreshold;
		private float minSnr;
		private uint holdTime;
		private bool limiterEnable;
		private bool speechMode;
		private bool aecBypass;
		private bool aecBypassAdaptiveFilter;
		private bool aecAdaptOff;
		private bool nlpOff;
		private bool nrdOff;
		private bool refLoopback;
		private bool testLoopback;
		private bool genSpkNse;
		private bool agcBypass;
		private NonlinearProcessingMode nlpMode = Welvitec.CmdPipe.BOA2.AecAlgorithmCommon.NonlinearProcessingMode.INVALID_NONLINEARPROCESSINGMODE;

		public float Level
		{
			get { return level; }
			set { level = value; }
		}

		public bool Mute
		{
			get { return mute; }
			set { mute = value; }
		}

		public bool Invert
		{
			get { return invert; }
			set { invert = value; }
		}

		public float MinLevel
		{
			get { return minLevel; }
			set { minLevel = value; }
		}

		public float MaxLevel
		{
			get { return maxLevel; }
			set { maxLevel = value; }
		}

		public ConferencingMode ConfMode
		{
			get { return confMode; }
			set { confMode = value; }
		}

		public bool AecEnable
		{
			get { return aecEnable; }
			set { aecEnable = value; }
		}

		public float TclSingleTalk
		{
			get { return tclSingleTalk; }
			set { tclSingleTalk = value; }
		}

		public float TclDoubleTalk
		{
			get { return tclDoubleTalk; }
			set { tclDoubleTalk = value; }
		}

		public float NoiseMax
		{
			get { return noiseMax; }
			set { noiseMax = value; }
		}

		public float NoiseMin
		{
			get { return noiseMin; }
			set { noiseMin = value; }
		}

		public float NlpHiding
		{
			get { return nlpHiding; }
			set { nlpHiding = value; }
		}

		public float DoubleTalkThreshold
		{
			get { return doubleTalkThreshold; }
			set { doubleTalkThreshold = value; }
		}

		public NoiseRedMode NrdMode
		{
			get { return nrdMode; }
			set { nrdMode = value; }
		}

		public NoiseRedMethod NrdMethd
		{
			get { return nrdMethd; }
			set { nrdMethd = value; }
		}

		public float NrdMinGain
		{
			get { return nrdMinGain; }
			set { nrdMinGain = value; }
		}

		public float NrdNoiseOffset
		{
			get { return nrdNoiseOffset; }
			set { nrdNoiseOffset = value; }
		}

		public bool HpfBypass
		{
			get { return hpfBypass; }
			set { hpfBypass = value; }
		}

		public float HpfCutoffFreq
		{
			get { return hpfCutoffFreq; }
			set { hpfCutoffFreq = value; }
		}

		public AecPreEmphasis PreEmphasisSlope
		{
			get { return preEmphasisSlope; }
			set { preEmphasisSlope = value; }
		}

		public float TargetLevel
		{
			get { return targetLevel; }
			set { targetLevel = value; }
		}

		public float MaxGain
		{
			get { return maxGain; }
			set { maxGain = value; }
		}

		public float MaxAttenuation
		{
			get { return maxAttenuation; }
			set { maxAttenuation = value; }
		}

		public float MaxGainAdjRate
		{
			get { return maxGainAdjRate; }
			set { maxGainAdjRate = value; }
		}

		public float MinThreshold
		{
			get { return minThreshold; }
			set { minThreshold = value; }
		}

		public float MinSnr
		{
			get { return minSnr; }
			set { minSnr = value; }
		}

		public uint HoldTime
		{
			get { return holdTime; }
			set { holdTime = value; }
		}

		public bool LimiterEnable
		{
			get { return limiterEnable; }
			set { limiterEnable = value; }
		}

		public bool SpeechMode
		{
			get { return speechMode; }
			set { speechMode = value; }
		}

		public bool AecBypass
		{
			get { return aecBypass; }
			set { aecBypass = value; }
		}

		public bool AecBypassAdaptiveFilter
		{
			get { return aecBypassAdaptiveFilter; }
			set { aecBypassAdaptiveFilter = value; }
		}

		public bool AecAdaptOff
		{
			get { return aecAdaptOff; }
			set { aecAdaptOff = value; }
		}

		public bool NlpOff
		{
			get { return nlpOff; }
			set { nlpOff = value; }
		}

		public bool NrdOff
		{
			get { return nrdOff; }
			set { nrdOff = value; }
		}

		public bool RefLoopback
		{
			get { return refLoopback; }
			set { refLoopback = value; }
		}

		public bool TestLoopback
		{
			get { return testLoopback; }
			set { testLoopback = value; }
		}

		public bool GenSpkNse
		{
			get { return genSpkNse; }
			set { genSpkNse = value; }
		}

		public bool AgcBypass
		{
			get { return agcBypass; }
			set { agcBypass = value; }
		}

		public NonlinearProcessingMode NlpMode
		{
			get { return nlpMode; }
			set { nlpMode = value; }
		}

		// --- Begin IBAWireStructMarshalingClass ---

		public int WireByteSize
		{
			get { return 160; }
		}

		public bool SizeIsConstant
		{
			get { return true; }
		}

		public Type ValueType()
		{
			return typeof(PerChannelAttrs);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// Size of the leading structure size field
			const int GUID_SIZESIZE = 4;
			int __index0 = __index;
			int __structSize = 0;

			bool ret = true;
			if (ret)
			{
				// * earlysize
				if (__index + GUID_SIZESIZE <= __indexLimit)
				{
					// structure size
					__structSize = (__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3];
					__index += GUID_SIZESIZE;
					// Verify size for net knowledge
					// Can't verify size for structs that might grow in the future
					if (__structSize <= 4 || __index0 + __structSize > __indexLimit)
					{
						ret = false;
					}
					else
					{
						__indexLimit = __index0 + __structSize;
						if (ret)
						{
							// next StructureMarshaler (level)
							if (__index + 4 <= __indexLimit)
							{
								level = BitConverter.ToSingle(new[] {
										__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
								__index += 4;
							}
							else
							{
								ret = (__index == __indexLimit);
							}
							if (ret)
							{
								// next StructureMarshaler (mute)
								if (__index + 4 <= __indexLimit)
								{
									mute = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
											 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
									__index += 4;
								}
								else
								{
									ret = (__index == __indexLimit);
								}
								if (ret)
								{
									// next StructureMarshaler (invert)
									if (__index + 4 <= __indexLimit)
									{
										invert = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
												 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
										__index += 4;
									}
									else
									{
										ret = (__index == __indexLimit);
									}
									if (ret)
									{
										// next StructureMarshaler (minLevel)
										if (__index + 4 <= __indexLimit)
										{
											minLevel = BitConverter.ToSingle(new[] {
													__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
											__index += 4;
										}
										else
										{
											ret = (__index == __indexLimit);
										}
										if (ret)
										{
											// next StructureMarshaler (maxLevel)
											if (__index + 4 <= __indexLimit)
											{
												maxLevel = BitConverter.ToSingle(new[] {
														__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
												__index += 4;
											}
											else
											{
												ret = (__index == __indexLimit);
											}
											if (ret)
											{
												// next StructureMarshaler (confMode)
												if (__index + 4 <= __indexLimit)
												{
													confMode = (ConferencingMode) ((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]);
													__index += 4;
												}
												else
												{
													ret = (__index == __indexLimit);
												}
												if (ret)
												{
													// next StructureMarshaler (aecEnable)
													if (__index + 4 <= __indexLimit)
													{
														aecEnable = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
														__index += 4;
													}
													else
													{
														ret = (__index == __indexLimit);
													}
													if (ret)
													{
														// next StructureMarshaler (tclSingleTalk)
														if (__index + 4 <= __indexLimit)
														{
															tclSingleTalk = BitConverter.ToSingle(new[] {
																	__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
															__index += 4;
														}
														else
														{
															ret = (__index == __indexLimit);
														}
														if (ret)
														{
															// next StructureMarshaler (tclDoubleTalk)
															if (__index + 4 <= __indexLimit)
															{
																tclDoubleTalk = BitConverter.ToSingle(new[] {
																		__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																__index += 4;
															}
															else
															{
																ret = (__index == __indexLimit);
															}
															if (ret)
															{
																// next StructureMarshaler (noiseMax)
																if (__index + 4 <= __indexLimit)
																{
																	noiseMax = BitConverter.ToSingle(new[] {
																			__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																	__index += 4;
																}
																else
																{
																	ret = (__index == __indexLimit);
																}
																if (ret)
																{
																	// next StructureMarshaler (noiseMin)
																	if (__index + 4 <= __indexLimit)
																	{
																		noiseMin = BitConverter.ToSingle(new[] {
																				__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																		__index += 4;
																	}
																	else
																	{
																		ret = (__index == __indexLimit);
																	}
																	if (ret)
																	{
																		// next StructureMarshaler (nlpHiding)
																		if (__index + 4 <= __indexLimit)
																		{
																			nlpHiding = BitConverter.ToSingle(new[] {
																					__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																			__index += 4;
																		}
																		else
																		{
																			ret = (__index == __indexLimit);
																		}
																		if (ret)
																		{
																			// next StructureMarshaler (doubleTalkThreshold)
																			if (__index + 4 <= __indexLimit)
																			{
																				doubleTalkThreshold = BitConverter.ToSingle(new[] {
																						__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																				__index += 4;
																			}
																			else
																			{
																				ret = (__index == __indexLimit);
																			}
																			if (ret)
																			{
																				// next StructureMarshaler (nrdMode)
																				if (__index + 4 <= __indexLimit)
																				{
																					nrdMode = (NoiseRedMode) ((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]);
																					__index += 4;
																				}
																				else
																				{
																					ret = (__index == __indexLimit);
																				}
																				if (ret)
																				{
																					// next StructureMarshaler (nrdMethd)
																					if (__index + 4 <= __indexLimit)
																					{
																						nrdMethd = (NoiseRedMethod) ((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]);
																						__index += 4;
																					}
																					else
																					{
																						ret = (__index == __indexLimit);
																					}
																					if (ret)
																					{
																						// next StructureMarshaler (nrdMinGain)
																						if (__index + 4 <= __indexLimit)
																						{
																							nrdMinGain = BitConverter.ToSingle(new[] {
																									__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																							__index += 4;
																						}
																						else
																						{
																							ret = (__index == __indexLimit);
																						}
																						if (ret)
																						{
																							// next StructureMarshaler (nrdNoiseOffset)
																							if (__index + 4 <= __indexLimit)
																							{
																								nrdNoiseOffset = BitConverter.ToSingle(new[] {
																										__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																								__index += 4;
																							}
																							else
																							{
																								ret = (__index == __indexLimit);
																							}
																							if (ret)
																							{
																								// next StructureMarshaler (hpfBypass)
																								if (__index + 4 <= __indexLimit)
																								{
																									hpfBypass = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																											 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																									__index += 4;
																								}
																								else
																								{
																									ret = (__index == __indexLimit);
																								}
																								if (ret)
																								{
																									// next StructureMarshaler (hpfCutoffFreq)
																									if (__index + 4 <= __indexLimit)
																									{
																										hpfCutoffFreq = BitConverter.ToSingle(new[] {
																												__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																										__index += 4;
																									}
																									else
																									{
																										ret = (__index == __indexLimit);
																									}
																									if (ret)
																									{
																										// next StructureMarshaler (preEmphasisSlope)
																										if (__index + 4 <= __indexLimit)
																										{
																											preEmphasisSlope = (AecPreEmphasis) ((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]);
																											__index += 4;
																										}
																										else
																										{
																											ret = (__index == __indexLimit);
																										}
																										if (ret)
																										{
																											// next StructureMarshaler (targetLevel)
																											if (__index + 4 <= __indexLimit)
																											{
																												targetLevel = BitConverter.ToSingle(new[] {
																														__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																												__index += 4;
																											}
																											else
																											{
																												ret = (__index == __indexLimit);
																											}
																											if (ret)
																											{
																												// next StructureMarshaler (maxGain)
																												if (__index + 4 <= __indexLimit)
																												{
																													maxGain = BitConverter.ToSingle(new[] {
																															__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																													__index += 4;
																												}
																												else
																												{
																													ret = (__index == __indexLimit);
																												}
																												if (ret)
																												{
																													// next StructureMarshaler (maxAttenuation)
																													if (__index + 4 <= __indexLimit)
																													{
																														maxAttenuation = BitConverter.ToSingle(new[] {
																																__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																														__index += 4;
																													}
																													else
																													{
																														ret = (__index == __indexLimit);
																													}
																													if (ret)
																													{
																														// next StructureMarshaler (maxGainAdjRate)
																														if (__index + 4 <= __indexLimit)
																														{
																															maxGainAdjRate = BitConverter.ToSingle(new[] {
																																	__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																															__index += 4;
																														}
																														else
																														{
																															ret = (__index == __indexLimit);
																														}
																														if (ret)
																														{
																															// next StructureMarshaler (minThreshold)
																															if (__index + 4 <= __indexLimit)
																															{
																																minThreshold = BitConverter.ToSingle(new[] {
																																		__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																																__index += 4;
																															}
																															else
																															{
																																ret = (__index == __indexLimit);
																															}
																															if (ret)
																															{
																																// next StructureMarshaler (minSnr)
																																if (__index + 4 <= __indexLimit)
																																{
																																	minSnr = BitConverter.ToSingle(new[] {
																																			__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] }, 0);
																																	__index += 4;
																																}
																																else
																																{
																																	ret = (__index == __indexLimit);
																																}
																																if (ret)
																																{
																																	// next StructureMarshaler (holdTime)
																																	if (__index + 4 <= __indexLimit)
																																	{
																																		holdTime = (uint) ((__wireBytes[__index + 0]) << 24) | (uint) ((__wireBytes[__index + 1] & 0xff) << 16) | (uint) ((__wireBytes[__index + 2] & 0xff) << 8) | (uint) (__wireBytes[__index + 3] & 0xff);
																																		__index += 4;
																																	}
																																	else
																																	{
																																		ret = (__index == __indexLimit);
																																	}
																																	if (ret)
																																	{
																																		// next StructureMarshaler (limiterEnable)
																																		if (__index + 4 <= __indexLimit)
																																		{
																																			limiterEnable = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																					 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																			__index += 4;
																																		}
																																		else
																																		{
																																			ret = (__index == __indexLimit);
																																		}
																																		if (ret)
																																		{
																																			// next StructureMarshaler (speechMode)
																																			if (__index + 4 <= __indexLimit)
																																			{
																																				speechMode = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																						 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																				__index += 4;
																																			}
																																			else
																																			{
																																				ret = (__index == __indexLimit);
																																			}
																																			if (ret)
																																			{
																																				// next StructureMarshaler (aecBypass)
																																				if (__index + 4 <= __indexLimit)
																																				{
																																					aecBypass = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																							 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																					__index += 4;
																																				}
																																				else
																																				{
																																					ret = (__index == __indexLimit);
																																				}
																																				if (ret)
																																				{
																																					// next StructureMarshaler (aecBypassAdaptiveFilter)
																																					if (__index + 4 <= __indexLimit)
																																					{
																																						aecBypassAdaptiveFilter = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																								 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																						__index += 4;
																																					}
																																					else
																																					{
																																						ret = (__index == __indexLimit);
																																					}
																																					if (ret)
																																					{
																																						// next StructureMarshaler (aecAdaptOff)
																																						if (__index + 4 <= __indexLimit)
																																						{
																																							aecAdaptOff = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																									 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																							__index += 4;
																																						}
																																						else
																																						{
																																							ret = (__index == __indexLimit);
																																						}
																																						if (ret)
																																						{
																																							// next StructureMarshaler (nlpOff)
																																							if (__index + 4 <= __indexLimit)
																																							{
																																								nlpOff = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																										 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																								__index += 4;
																																							}
																																							else
																																							{
																																								ret = (__index == __indexLimit);
																																							}
																																							if (ret)
																																							{
																																								// next StructureMarshaler (nrdOff)
																																								if (__index + 4 <= __indexLimit)
																																								{
																																									nrdOff = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																											 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																									__index += 4;
																																								}
																																								else
																																								{
																																									ret = (__index == __indexLimit);
																																								}
																																								if (ret)
																																								{
																																									// next StructureMarshaler (refLoopback)
																																									if (__index + 4 <= __indexLimit)
																																									{
																																										refLoopback = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																												 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																										__index += 4;
																																									}
																																									else
																																									{
																																										ret = (__index == __indexLimit);
																																									}
																																									if (ret)
																																									{
																																										// next StructureMarshaler (testLoopback)
																																										if (__index + 4 <= __indexLimit)
																																										{
																																											testLoopback = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																													 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																											__index += 4;
																																										}
																																										else
																																										{
																																											ret = (__index == __indexLimit);
																																										}
																																										if (ret)
																																										{
																																											// next StructureMarshaler (genSpkNse)
																																											if (__index + 4 <= __indexLimit)
																																											{
																																												genSpkNse = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																														 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																												__index += 4;
																																											}
																																											else
																																											{
																																												ret = (__index == __indexLimit);
																																											}
																																											if (ret)
																																											{
																																												// next StructureMarshaler (agcBypass)
																																												if (__index + 4 <= __indexLimit)
																																												{
																																													agcBypass = (__wireBytes[__index + 0] != 0) || (__wireBytes[__index + 1] != 0)
																																															 || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0);
																																													__index += 4;
																																												}
																																												else
																																												{
																																													ret = (__index == __indexLimit);
																																												}
																																												if (ret)
																																												{
																																													// next StructureMarshaler (nlpMode)
																																													if (__index + 4 <= __indexLimit)
																																													{
																																														nlpMode = (NonlinearProcessingMode) ((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]);
																																														__index += 4;
																																													}
																																													else
																																													{
																																														ret = (__index == __indexLimit);
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					ret = false;
				}
			}

			if (ret)
			{
				// we are relying on the size in the payload
				__index = __index0 + __structSize;
			}
			else
			{
				__index = __index0;
			}

			return ret;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __destination = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __structSize);
			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			int __structSize = WireByteSize;
			PackWireBytes(__destination, ref __index, __structSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// * earlysize
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize >> 0);
			// next StructureMarshaler (level)
			byte[] bin_level = BitConverter.GetBytes(level);
			__destination[__index++] = bin_level[3];
			__destination[__index++] = bin_level[2];
			__destination[__index++] = bin_level[1];
			__destination[__index++] = bin_level[0];

			// next StructureMarshaler (mute)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (mute ? 1 : 0);

			// next StructureMarshaler (invert)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (invert ? 1 : 0);

			// next StructureMarshaler (minLevel)
			byte[] bin_minLevel = BitConverter.GetBytes(minLevel);
			__destination[__index++] = bin_minLevel[3];
			__destination[__index++] = bin_minLevel[2];
			__destination[__index++] = bin_minLevel[1];
			__destination[__index++] = bin_minLevel[0];

			// next StructureMarshaler (maxLevel)
			byte[] bin_maxLevel = BitConverter.GetBytes(maxLevel);
			__destination[__index++] = bin_maxLevel[3];
			__destination[__index++] = bin_maxLevel[2];
			__destination[__index++] = bin_maxLevel[1];
			__destination[__index++] = bin_maxLevel[0];

			// next StructureMarshaler (confMode)
			__destination[__index++] = (byte) ((int) confMode >>> 24);
			__destination[__index++] = (byte) ((int) confMode >>> 16);
			__destination[__index++] = (byte) ((int) confMode >>> 8);
			__destination[__index++] = (byte) ((int) confMode >>> 0);

			// next StructureMarshaler (aecEnable)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (aecEnable ? 1 : 0);

			// next StructureMarshaler (tclSingleTalk)
			byte[] bin_tclSingleTalk = BitConverter.GetBytes(tclSingleTalk);
			__destination[__index++] = bin_tclSingleTalk[3];
			__destination[__index++] = bin_tclSingleTalk[2];
			__destination[__index++] = bin_tclSingleTalk[1];
			__destination[__index++] = bin_tclSingleTalk[0];

			// next StructureMarshaler (tclDoubleTalk)
			byte[] bin_tclDoubleTalk = BitConverter.GetBytes(tclDoubleTalk);
			__destination[__index++] = bin_tclDoubleTalk[3];
			__destination[__index++] = bin_tclDoubleTalk[2];
			__destination[__index++] = bin_tclDoubleTalk[1];
			__destination[__index++] = bin_tclDoubleTalk[0];

			// next StructureMarshaler (noiseMax)
			byte[] bin_noiseMax = BitConverter.GetBytes(noiseMax);
			__destination[__index++] = bin_noiseMax[3];
			__destination[__index++] = bin_noiseMax[2];
			__destination[__index++] = bin_noiseMax[1];
			__destination[__index++] = bin_noiseMax[0];

			// next StructureMarshaler (noiseMin)
			byte[] bin_noiseMin = BitConverter.GetBytes(noiseMin);
			__destination[__index++] = bin_noiseMin[3];
			__destination[__index++] = bin_noiseMin[2];
			__destination[__index++] = bin_noiseMin[1];
			__destination[__index++] = bin_noiseMin[0];

			// next StructureMarshaler (nlpHiding)
			byte[] bin_nlpHiding = BitConverter.GetBytes(nlpHiding);
			__destination[__index++] = bin_nlpHiding[3];
			__destination[__index++] = bin_nlpHiding[2];
			__destination[__index++] = bin_nlpHiding[1];
			__destination[__index++] = bin_nlpHiding[0];

			// next StructureMarshaler (doubleTalkThreshold)
			byte[] bin_doubleTalkThreshold = BitConverter.GetBytes(doubleTalkThreshold);
			__destination[__index++] = bin_doubleTalkThreshold[3];
			__destination[__index++] = bin_doubleTalkThreshold[2];
			__destination[__index++] = bin_doubleTalkThreshold[1];
			__destination[__index++] = bin_doubleTalkThreshold[0];

			// next StructureMarshaler (nrdMode)
			__destination[__index++] = (byte) ((int) nrdMode >>> 24);
			__destination[__index++] = (byte) ((int) nrdMode >>> 16);
			__destination[__index++] = (byte) ((int) nrdMode >>> 8);
			__destination[__index++] = (byte) ((int) nrdMode >>> 0);

			// next StructureMarshaler (nrdMethd)
			__destination[__index++] = (byte) ((int) nrdMethd >>> 24);
			__destination[__index++] = (byte) ((int) nrdMethd >>> 16);
			__destination[__index++] = (byte) ((int) nrdMethd >>> 8);
			__destination[__index++] = (byte) ((int) nrdMethd >>> 0);

			// next StructureMarshaler (nrdMinGain)
			byte[] bin_nrdMinGain = BitConverter.GetBytes(nrdMinGain);
			__destination[__index++] = bin_nrdMinGain[3];
			__destination[__index++] = bin_nrdMinGain[2];
			__destination[__index++] = bin_nrdMinGain[1];
			__destination[__index++] = bin_nrdMinGain[0];

			// next StructureMarshaler (nrdNoiseOffset)
			byte[] bin_nrdNoiseOffset = BitConverter.GetBytes(nrdNoiseOffset);
			__destination[__index++] = bin_nrdNoiseOffset[3];
			__destination[__index++] = bin_nrdNoiseOffset[2];
			__destination[__index++] = bin_nrdNoiseOffset[1];
			__destination[__index++] = bin_nrdNoiseOffset[0];

			// next StructureMarshaler (hpfBypass)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (hpfBypass ? 1 : 0);

			// next StructureMarshaler (hpfCutoffFreq)
			byte[] bin_hpfCutoffFreq = BitConverter.GetBytes(hpfCutoffFreq);
			__destination[__index++] = bin_hpfCutoffFreq[3];
			__destination[__index++] = bin_hpfCutoffFreq[2];
			__destination[__index++] = bin_hpfCutoffFreq[1];
			__destination[__index++] = bin_hpfCutoffFreq[0];

			// next StructureMarshaler (preEmphasisSlope)
			__destination[__index++] = (byte) ((int) preEmphasisSlope >>> 24);
			__destination[__index++] = (byte) ((int) preEmphasisSlope >>> 16);
			__destination[__index++] = (byte) ((int) preEmphasisSlope >>> 8);
			__destination[__index++] = (byte) ((int) preEmphasisSlope >>> 0);

			// next StructureMarshaler (targetLevel)
			byte[] bin_targetLevel = BitConverter.GetBytes(targetLevel);
			__destination[__index++] = bin_targetLevel[3];
			__destination[__index++] = bin_targetLevel[2];
			__destination[__index++] = bin_targetLevel[1];
			__destination[__index++] = bin_targetLevel[0];

			// next StructureMarshaler (maxGain)
			byte[] bin_maxGain = BitConverter.GetBytes(maxGain);
			__destination[__index++] = bin_maxGain[3];
			__destination[__index++] = bin_maxGain[2];
			__destination[__index++] = bin_maxGain[1];
			__destination[__index++] = bin_maxGain[0];

			// next StructureMarshaler (maxAttenuation)
			byte[] bin_maxAttenuation = BitConverter.GetBytes(maxAttenuation);
			__destination[__index++] = bin_maxAttenuation[3];
			__destination[__index++] = bin_maxAttenuation[2];
			__destination[__index++] = bin_maxAttenuation[1];
			__destination[__index++] = bin_maxAttenuation[0];

			// next StructureMarshaler (maxGainAdjRate)
			byte[] bin_maxGainAdjRate = BitConverter.GetBytes(maxGainAdjRate);
			__destination[__index++] = bin_maxGainAdjRate[3];
			__destination[__index++] = bin_maxGainAdjRate[2];
			__destination[__index++] = bin_maxGainAdjRate[1];
			__destination[__index++] = bin_maxGainAdjRate[0];

			// next StructureMarshaler (minThreshold)
			byte[] bin_minThreshold = BitConverter.GetBytes(minThreshold);
			__destination[__index++] = bin_minThreshold[3];
			__destination[__index++] = bin_minThreshold[2];
			__destination[__index++] = bin_minThreshold[1];
			__destination[__index++] = bin_minThreshold[0];

			// next StructureMarshaler (minSnr)
			byte[] bin_minSnr = BitConverter.GetBytes(minSnr);
			__destination[__index++] = bin_minSnr[3];
			__destination[__index++] = bin_minSnr[2];
			__destination[__index++] = bin_minSnr[1];
			__destination[__index++] = bin_minSnr[0];

			// next StructureMarshaler (holdTime)
			__destination[__index++] = (byte) (holdTime >>> 24);
			__destination[__index++] = (byte) (holdTime >>> 16);
			__destination[__index++] = (byte) (holdTime >>> 8);
			__destination[__index++] = (byte) (holdTime >>> 0);

			// next StructureMarshaler (limiterEnable)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (limiterEnable ? 1 : 0);

			// next StructureMarshaler (speechMode)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (speechMode ? 1 : 0);

			// next StructureMarshaler (aecBypass)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (aecBypass ? 1 : 0);

			// next StructureMarshaler (aecBypassAdaptiveFilter)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (aecBypassAdaptiveFilter ? 1 : 0);

			// next StructureMarshaler (aecAdaptOff)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (aecAdaptOff ? 1 : 0);

			// next StructureMarshaler (nlpOff)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (nlpOff ? 1 : 0);

			// next StructureMarshaler (nrdOff)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (nrdOff ? 1 : 0);

			// next StructureMarshaler (refLoopback)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (refLoopback ? 1 : 0);

			// next StructureMarshaler (testLoopback)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (testLoopback ? 1 : 0);

			// next StructureMarshaler (genSpkNse)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (genSpkNse ? 1 : 0);

			// next StructureMarshaler (agcBypass)
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) 0;
			__destination[__index++] = (byte) (agcBypass ? 1 : 0);

			// next StructureMarshaler (nlpMode)
			__destination[__index++] = (byte) ((int) nlpMode >>> 24);
			__destination[__index++] = (byte) ((int) nlpMode >>> 16);
			__destination[__index++] = (byte) ((int) nlpMode >>> 8);
			__destination[__index++] = (byte) ((int) nlpMode >>> 0);
		}

		// --- End IBAWireStructMarshalingClass ---

		// --- Begin IBAJsonClass ---

		public JsonNode ToJson()
		{
			return new JsonObject {
			 { "level", level },
			 { "mute", mute },
			 { "invert", invert },
			 { "minLevel", minLevel },
			 { "maxLevel", maxLevel },
			 { "confMode", confMode.ToString() },
			 { "aecEnable", aecEnable },
			 { "tclSingleTalk", tclSingleTalk },
			 { "tclDoubleTalk", tclDoubleTalk },
			 { "noiseMax", noiseMax },
			 { "noiseMin", noiseMin },
			 { "nlpHiding", nlpHiding },
			 { "doubleTalkThreshold", doubleTalkThreshold },
			 { "nrdMode", nrdMode.ToString() },
			 { "nrdMethd", nrdMethd.ToString() },
			 { "nrdMinGain", nrdMinGain },
			 { "nrdNoiseOffset", nrdNoiseOffset },
			 { "hpfBypass", hpfBypass },
			 { "hpfCutoffFreq", hpfCutoffFreq },
			 { "preEmphasisSlope", preEmphasisSlope.ToString() },
			 { "targetLevel", targetLevel },
			 { "maxGain", maxGain },
			 { "maxAttenuation", maxAttenuation },
			 { "maxGainAdjRate", maxGainAdjRate },
			 { "minThreshold", minThreshold },
			 { "minSnr", minSnr },
			 { "holdTime", holdTime },
			 { "limiterEnable", limiterEnable },
			 { "speechMode", speechMode },
			 { "aecBypass", aecBypass },
			 { "aecBypassAdaptiveFilter", aecBypassAdaptiveFilter },
			 { "aecAdaptOff", aecAdaptOff },
			 { "nlpOff", nlpOff },
			 { "nrdOff", nrdOff },
			 { "refLoopback", refLoopback },
			 { "testLoopback", testLoopback },
			 { "genSpkNse", genSpkNse },
			 { "agcBypass", agcBypass },
			 { "nlpMode", nlpMode.ToString() }
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			level = (float) jvalue["level"];
			mute = (bool) jvalue["mute"];
			invert = (bool) jvalue["invert"];
			minLevel = (float) jvalue["minLevel"];
			maxLevel = (float) jvalue["maxLevel"];
			confMode = (ConferencingMode) Enum.Parse(typeof(ConferencingMode), jvalue["confMode"].ToString());
			aecEnable = (bool) jvalue["aecEnable"];
			tclSingleTalk = (float) jvalue["tclSingleTalk"];
			tclDoubleTalk = (float) jvalue["tclDoubleTalk"];
			noiseMax = (float) jvalue["noiseMax"];
			noiseMin = (float) jvalue["noiseMin"];
			nlpHiding = (float) jvalue["nlpHiding"];
			doubleTalkThreshold = (float) jvalue["doubleTalkThreshold"];
			nrdMode = (NoiseRedMode) Enum.Parse(typeof(NoiseRedMode), jvalue["nrdMode"].ToString());
			nrdMethd = (NoiseRedMethod) Enum.Parse(typeof(NoiseRedMethod), jvalue["nrdMethd"].ToString());
			nrdMinGain = (float) jvalue["nrdMinGain"];
			nrdNoiseOffset = (float) jvalue["nrdNoiseOffset"];
			hpfBypass = (bool) jvalue["hpfBypass"];
			hpfCutoffFreq = (float) jvalue["hpfCutoffFreq"];
			preEmphasisSlope = (AecPreEmphasis) Enum.Parse(typeof(AecPreEmphasis), jvalue["preEmphasisSlope"].ToString());
			targetLevel = (float) jvalue["targetLevel"];
			maxGain = (float) jvalue["maxGain"];
			maxAttenuation = (float) jvalue["maxAttenuation"];
			maxGainAdjRate = (float) jvalue["maxGainAdjRate"];
			minThreshold = (float) jvalue["minThreshold"];
			minSnr = (float) jvalue["minSnr"];
			holdTime = (uint) jvalue["holdTime"];
			limiterEnable = (bool) jvalue["limiterEnable"];
			speechMode = (bool) jvalue["speechMode"];
			aecBypass = (bool) jvalue["aecBypass"];
			aecBypassAdaptiveFilter = (bool) jvalue["aecBypassAdaptiveFilter"];
			aecAdaptOff = (bool) jvalue["aecAdaptOff"];
			nlpOff = (bool) jvalue["nlpOff"];
			nrdOff = (bool) jvalue["nrdOff"];
			refLoopback = (bool) jvalue["refLoopback"];
			testLoopback = (bool) jvalue["testLoopback"];
			genSpkNse = (bool) jvalue["genSpkNse"];
			agcBypass = (bool) jvalue["agcBypass"];
			nlpMode = (NonlinearProcessingMode) Enum.Parse(typeof(NonlinearProcessingMode), jvalue["nlpMode"].ToString());
		}

		// --- End IBAJsonClass ---

		// --- Begin IBAObjectClass ---

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			PerChannelAttrs __casted = (PerChannelAttrs) __otherObj;
			if (level != __casted.level)
			{
				return false;
			}

			if (mute != __casted.mute)
			{
				return false;
			}

			if (invert != __casted.invert)
			{
				return false;
			}

			if (minLevel != __casted.minLevel)
			{
				return false;
			}

			if (maxLevel != __casted.maxLevel)
			{
				return false;
			}

			if (confMode != __casted.confMode)
			{
				return false;
			}

			if (aecEnable != __casted.aecEnable)
			{
				return false;
			}

			if (tclSingleTalk != __casted.tclSingleTalk)
			{
				return false;
			}

			if (tclDoubleTalk != __casted.tclDoubleTalk)
			{
				return false;
			}

			if (noiseMax != __casted.noiseMax)
			{
				return false;
			}

			if (noiseMin != __casted.noiseMin)
			{
				return false;
			}

			if (nlpHiding != __casted.nlpHiding)
			{
				return false;
			}

			if (doubleTalkThreshold != __casted.doubleTalkThreshold)
			{
				return false;
			}

			if (nrdMode != __casted.nrdMode)
			{
				return false;
			}

			if (nrdMethd != __casted.nrdMethd)
			{
				return false;
			}

			if (nrdMinGain != __casted.nrdMinGain)
			{
				return false;
			}

			if (nrdNoiseOffset != __casted.nrdNoiseOffset)
			{
				return false;
			}

			if (hpfBypass != __casted.hpfBypass)
			{
				return false;
			}

			if (hpfCutoffFreq != __casted.hpfCutoffFreq)
			{
				return false;
			}

			if (preEmphasisSlope != __casted.preEmphasisSlope)
			{
				return false;
			}

			if (targetLevel != __casted.targetLevel)
			{
				return false;
			}

			if (maxGain != __casted.maxGain)
			{
				return false;
			}

			if (maxAttenuation != __casted.maxAttenuation)
			{
				return false;
			}

			if (maxGainAdjRate != __casted.maxGainAdjRate)
			{
				return false;
			}

			if (minThreshold != __casted.minThreshold)
			{
				return false;
			}

			if (minSnr != __casted.minSnr)
			{
				return false;
			}

			if (holdTime != __casted.holdTime)
			{
				return false;
			}

			if (limiterEnable != __casted.limiterEnable)
			{
				return false;
			}

			if (speechMode != __casted.speechMode)
			{
				return false;
			}

			if (aecBypass != __casted.aecBypass)
			{
				return false;
			}

			if (aecBypassAdaptiveFilter != __casted.aecBypassAdaptiveFilter)
			{
				return false;
			}

			if (aecAdaptOff != __casted.aecAdaptOff)
			{
				return false;
			}

			if (nlpOff != __casted.nlpOff)
			{
				return false;
			}

			if (nrdOff != __casted.nrdOff)
			{
				return false;
			}

			if (refLoopback != __casted.refLoopback)
			{
				return false;
			}

			if (testLoopback != __casted.testLoopback)
			{
				return false;
			}

			if (genSpkNse != __casted.genSpkNse)
			{
				return false;
			}

			if (agcBypass != __casted.agcBypass)
			{
				return false;
			}

			if (nlpMode != __casted.nlpMode)
			{
				return false;
			}

			return true;
		}

		// --- End IBAObjectClass ---
	}
}
