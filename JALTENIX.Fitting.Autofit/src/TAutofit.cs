using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Fitting.Autofit
{
	/// <summary>
	/// Description of Autofit.
	/// </summary>
	public class TAutofit 
	{
		private THearingInstrument _Instrument; 
		
		public TParameterList Parameters
		{
			get
			{
				if (_Instrument != null)
				{

					return _Instrument.Parameters;

				}
				
				return null;
			}	
		}		
		#region Helper Methods
		
		/// <summary>
		/// Get the center frequency of the provided EQ codenames, esp. the lower EQs
		/// </summary>
		/// <param name="EqBand"></param>
		private ushort EqCenterFreq(TParamName EqBand)
		{

			TAppLog.LogMessage("TAutofit.ctor", "Start.");
			
			// The band layout is chosen by FTG_GENERAL item count: more than 12 means 16 EQs,
			// fewer than 12 means 10, and exactly 12 falls to the last table. Any band not in the
			// chosen table maps to 0 Hz.
			if (_Instrument.Parameters[TParamName.EQ].ParameterItems.Count > 12)
			{

				//New 16 EQ FirstTime Gain Frequency chart:
				if (_Instrument.CircuitID == TCircuitID.Audion16)
				{
					
					TAppLog.LogMessage("TAutofit.EqCenterFreq", "16 EQs (Audion16).");
					
					switch (EqBand)
					{
								
						case TParamName.BEQ01_gain: return (ushort) 125;
						case TParamName.BEQ02_gain: return (ushort) 500;
						case TParamName.BEQ03_gain: return (ushort) 1000;
						case TParamName.BEQ04_gain: return (ushort) 1500;
						case TParamName.BEQ05_gain: return (ushort) 2000;
						case TParamName.BEQ06_gain: return (ushort) 2500;
						case TParamName.BEQ07_gain: return (ushort) 3000;
						case TParamName.BEQ08_gain: return (ushort) 3500;
						case TParamName.BEQ09_gain: return (ushort) 4000;
						case TParamName.BEQ10_gain: return (ushort) 4500;
						case TParamName.BEQ11_gain: return (ushort) 5000;
						case TParamName.BEQ12_gain: return (ushort) 5500;
						case TParamName.BEQ13_gain: return (ushort) 6000;
						case TParamName.BEQ14_gain: return (ushort) 6500;
						case TParamName.BEQ15_gain: return (ushort) 7000;
						case TParamName.BEQ16_gain: return (ushort) 7625;
						default: return (ushort) 0;
							
					}
					
					
				}
				else
				{
					
					TAppLog.LogMessage("TAutofit.EqCenterFreq", "16 EQs.");
					
					switch (EqBand)
					{

						case TParamName.BEQ01_gain: return (ushort) 200;
						case TParamName.BEQ02_gain: return (ushort) 500;
						case TParamName.BEQ03_gain: return (ushort) 1000;
						case TParamName.BEQ04_gain: return (ushort) 1500;
						case TParamName.BEQ05_gain: return (ushort) 2000;
						case TParamName.BEQ06_gain: return (ushort) 2500;
						case TParamName.BEQ07_gain: return (ushort) 3000;
						case TParamName.BEQ08_gain: return (ushort) 3500;
						case TParamName.BEQ09_gain: return (ushort) 4000;
						case TParamName.BEQ10_gain: return (ushort) 4500;
						case TParamName.BEQ11_gain: return (ushort) 5000;
						case TParamName.BEQ12_gain: return (ushort) 5500;
						case TParamName.BEQ13_gain: return (ushort) 6000;
						case TParamName.BEQ14_gain: return (ushort) 6500;
						case TParamName.BEQ15_gain: return (ushort) 7000;
						case TParamName.BEQ16_gain: return (ushort) 7500;
						default: return (ushort) 0;
							
					}
					
				}

			}
			else if (_Instrument.Parameters[TParamName.EQ].ParameterItems.Count < 12)
			{
				
				TAppLog.LogMessage("TAutofit.EqCenterFreq", "10 EQs.");
				
				switch (EqBand)
				{
						
					case TParamName.BEQ01_gain: return (ushort) 1000;
					case TParamName.BEQ02_gain: return (ushort) 1500;
					case TParamName.BEQ03_gain: return (ushort) 2000;
					case TParamName.BEQ04_gain: return (ushort) 2500;
					case TParamName.BEQ05_gain: return (ushort) 3000;
					case TParamName.BEQ06_gain: return (ushort) 3500;
					case TParamName.BEQ07_gain: return (ushort) 4000;
					case TParamName.BEQ08_gain: return (ushort) 4500;
					case TParamName.BEQ09_gain: return (ushort) 5000;
					case TParamName.BEQ10_gain: return (ushort) 6500;
					default: return (ushort) 0;

				}
				
			}
			else
			{
				
				TAppLog.LogMessage("TAutofit.EqCenterFreq", "12 EQs or less.");
				
				switch (EqBand)
				{
						
					case TParamName.BEQ01_gain: return (ushort) 200;
					case TParamName.BEQ02_gain: return (ushort) 500;
					case TParamName.BEQ03_gain: return (ushort) 1000;
					case TParamName.BEQ04_gain: return (ushort) 1500;
					case TParamName.BEQ05_gain: return (ushort) 2000;
					case TParamName.BEQ06_gain: return (ushort) 2500;
					case TParamName.BEQ07_gain: return (ushort) 3000;
					case TParamName.BEQ08_gain: return (ushort) 3500;
					case TParamName.BEQ09_gain: return (ushort) 4001;
					case TParamName.BEQ10_gain: return (ushort) 5100;
					case TParamName.BEQ11_gain: return (ushort) 6100;
					case TParamName.BEQ12_gain: return (ushort) 7250;
					default: return (ushort) 0;
						
				}

			}
		}
		
		/// <summary>
		/// Match the provided curve w/in 0.5dB
		/// </summary>
		/// <param name="GraphCurve"></param>
		/// <remarks>Only 1 curve, either ANSI or INT.</remarks>
		/// <param name="Param"></param>
		protected virtual void MatchOverallGain(TCurves GraphCurve, TParameter Param)
		{
			
			TAppLog.LogMessage("TAutofit.MatchOverallGain", "Start.");
			
			// Two strategies: SansSines1257 averages only the non-negative responses and targets
			// over its own frequency set, while the other path averages every point read on a grid
			// chosen to fall between EQ centres.
			double S, T, actual, target;
			
			int sCount, tCount;
			
			List<ushort> freqs;
			
			// Versus 1257.  Idea is to match regardless of scaling.
			if (_Instrument.AutofitAlgorithm == TAutofitAlgorithm.SansSines1257)
			{
				
				S = 0.0d;
				T = 0.0d;
				actual = 0.0d;
				target = 0.0d;
				sCount = 0;
				tCount = 0;
				
				freqs = new List<ushort>() { 250, 500, 750, 1000, 1500, 2000, 2500, 3000, 4000, 6000, 8000 };

				// These power matrices drop the 6 and 8 kHz points from the average, matching the
				// high EQs that RolloffUnreachableHighs turns off for them.
				if ((_Instrument.PowerMatrix == TPowerMatrix.BTE_105_P) || (_Instrument.PowerMatrix == TPowerMatrix.BTE_105))
				{
					
					freqs.Remove(6000);
					freqs.Remove(8000);
					
				}
				
				foreach (var freq in freqs)
				{
					
					actual = _Instrument.GetFreqResponse(
						(ushort)GraphCurve, freq, true, false);
					
					if (actual >= 0.0)
					{
						
						S += actual;
						sCount += 1;
						
					}
					
					target = _Instrument.GetTargetValue(GraphCurve, freq);

					if (target >= 0.0)
					{
						
						T += target;
						tCount += 1;
						
					}
					
				}

				// If no reading is non-negative the count is zero and the average becomes NaN;
				// Math.Abs(NaN) > 0.5 is false, so no change is made.
				S /= sCount;
				T /= tCount;

				if (Math.Abs(T - S) > 0.5)
				{
					
					int parameterValue;
					
					// Ceiling rounds toward positive infinity, so a +1.2 dB gap adds 2 steps and a
					// -1.2 dB gap subtracts 1; this assumes one parameter step equals about 1 dB.
					parameterValue = Param.Value + (int)Math.Ceiling(T - S);
					
					if (parameterValue < Param.Min)
					{
						
						parameterValue = Param.Min;
						
					}
					else if (parameterValue > Param.Max)
					{
						
						parameterValue = Param.Max;
						
					}
					
					Param.Value = (ushort)parameterValue;

				}
				
			}
			else
			{ 
				
				freqs = new List<ushort>() {

					// Avoid taking measurements in the EQ pass band:
					250, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4250, 5250, 6250, 7250

				};
				
				if ((_Instrument.PowerMatrix == TPowerMatrix.BTE_105_P) || (_Instrument.PowerMatrix == TPowerMatrix.BTE_105))
				{
					
					freqs.Remove(6250);
					freqs.Remove(7250);
					
				}

				List<double> targets = new List<double>(), actuals = new List<double>();
				
				foreach (var freq in freqs)
				{
					
					targets.Add(_Instrument.GetTargetValue(GraphCurve, freq));
					actuals.Add(_Instrument.GetFreqResponse((ushort)GraphCurve, freq, true, true));

				}

				double difference = targets.Average() - actuals.Average();
				
				if (Math.Abs(difference) > 0.5)
				{
					
					// Because we need to round up to the next integer step, and
					// we are clipping,	the clipping needs to take place
					// after we apply the gain change:
					
					int parameterValue = (int)(Param.Value + Math.Ceiling(difference));
					parameterValue = Math.Min(Param.Max, parameterValue);	// Clip to min/max.
					parameterValue = Math.Max(Param.Min, parameterValue);
					Param.Value = (ushort)parameterValue;

				}
				
			}

		}

		/// <summary>
		/// Sets the curve which most closely matches the target within limits.
		/// </summary>
		/// <param name="GraphCurve">Type of curve. (NAL-NL1, P, NAL-NL2)</param>
		/// <param name="Param">Param to set. ie FirstTime</param>
		/// <param name="Freq">Freq to steer to: Ex 1000</param>
		/// <param name="Min">Minimum value to allow for Param. -1 implies to query min from Param object.</param>
		/// <param name="Max">Maximum value to allow for Param. -1 implies to query max from Param object.</param>
		protected virtual void SetMatchCurves(TCurves GraphCurve, TParameter Param, ushort Freq, int Min = -1, int Max = -1)
		{

			Param.Value = GetBestMatchCurves(GraphCurve, Param, Freq, Min, Max);

		}
		
		/// <summary>
		/// Scans every value from Max down to Min and leaves Param.Value at Min when it finishes;
		/// the caller must assign the returned value. On ties the higher value wins, because only a
		/// strictly smaller difference replaces it.
		/// </summary>
		protected virtual ushort GetBestMatchCurves(TCurves GraphCurve, TParameter Param, ushort Freq, int Min = -1, int Max = -1)
		{
			
			if (Min == -1) { Min = Param.Min; }		// Set to param's min.
			if (Max == -1) { Max = Param.Max; }		// Set to param's max.

			// If Min is greater than Max the loop never runs and Max is returned.
			ushort nMinValue = (ushort)Max;
			
			double target;
			double resp;				//Gain at the current param Value
			double curdiff = 1000;		//used to find best fit, init to large value
			target = _Instrument.GetTargetValue(GraphCurve, Freq);
			double diff;
			
			for (int curvenum=Max; curvenum >= Min; curvenum--) 
			{
				Param.Value = (ushort)(curvenum);
				resp = _Instrument.GetFreqResponse((ushort)GraphCurve, Freq, true, true);
				diff = Math.Abs(resp - target);

				if (diff < curdiff) 
				{
					curdiff = diff;
					nMinValue = (ushort)(curvenum);
				}
			}
			return nMinValue;
		}


		/// <summary>
		/// Honestly, this method might perform more like what I think the name implies, versus whatever SetMatchCurves claims.
		/// It does not iterate from 0 gain down or up to min/max to test which param will give gain closest to desired.  Rather,
		/// it figures out how many steps away from the param current value we need to be to get the gain called for.
		/// <remarks>USE THIS METHOD WHEN YOU JUST NEED TO MATCH WHAT YOU HAVE COMPUTED TO BE THE PERFECT TARGET. USE
		/// SetMatchCurves TO LOOP THROUGH ALL OF THE CURVES FOR THE GIVEN PARAMETER TO SEE IF NORMAL GAIN WILL MATCH A TARGET.
		/// FYI: $$$$$$$$$$$$$CALLED FROM NORMAL()$$$$$$$$$$$$$$$$$$$$$$.
		/// </remarks>.
		/// </summary>
		/// <param name="GraphCurve"></param>
		/// <param name="Param"></param>
		/// <param name="DbSteps"></param>
		/// <param name="Freq"></param>
		/// <param name="Min"></param>
		/// <param name="Max"></param>
		protected virtual void CalcBestMatchCurves(TCurves GraphCurve, TParameter Param, ushort DbSteps, ushort Freq, int Min = -1, int Max = -1)
		{
			
			if (Min == -1) { Min = Param.Min; }		// Set to param's min.
			if (Max == -1) { Max = Param.Max; }		// Set to param's max.
			
			ushort nValue;
			ushort nFinalValue;
			ushort nSteps;
			
			// Moves the parameter by a computed number of steps from a single response reading,
			// instead of scanning values. Example: target 30 dB, response 24.4 dB gives nDiff 6;
			// with DbSteps 2 that is 3 steps up, clipped to Max.
			double fTargetValue = _Instrument.GetTargetValue(GraphCurve, Freq);
			double fResponseValue = _Instrument.GetFreqResponse((ushort)GraphCurve, Freq, true, true);
			
			double nDiff = Math.Round(fTargetValue - fResponseValue);		// xdB x Steps
			
			nValue = Param.Value;	// Current value.
			nFinalValue = nValue;
			
			// DbSteps must be non-zero. The division is done in floating point, so a 5 dB gap with
			// 2 dB steps rounds 2.5 to 2 by banker's rounding.
			nSteps = (ushort)Math.Abs(Math.Round(nDiff / DbSteps));			// Steps needed to get to or from what we have to where we want to be.
			
			if (TMath.IsPositive(nDiff))
			{
				
				// Needs to be increased.
				
				if (nValue+nSteps < Max)
				{
					
					nFinalValue = (ushort)(nValue+nSteps);
					
				}
				else
				{
					
					nFinalValue = (ushort)Max;
					
				}
				
			}
			
			else if (TMath.IsNegative(nDiff))
			{
				
				// Needs to be reduced.
				
				if (nValue-nSteps < Min)
				{
					
					nFinalValue = (ushort)Min;
					
				}
				else
				{
					
					nFinalValue = (ushort)(nValue-nSteps);
					
				}
				
			}
			
			// Writes only when the value changes, so an unchanged parameter is not rewritten.
			if (nFinalValue != nValue)
			{
				
				Param.Value = nFinalValue;
				
			}
			
		}

		/// <summary>
		/// Shortcut for setting all params/parameters embodied in a group of the same overall param, to a specific value or values.
		/// </summary>
		/// <param name="GroupName"></param>
		/// <param name="ChannelValues"></param>
		private void SetParameterGroup(string GroupName, List<ushort> ChannelValues)
		{
			
			if (Parameters[GroupName] != null)
			{
				
				int nKeyValue = Parameters[GroupName].ParameterItems.Count;		// # of params in the group.
				int nCountValue = ChannelValues.Count;
				
				// Do the following if the param has 2+ like params...
				if (nKeyValue > 1)
				{
					
					for (int i = 0; i < nKeyValue; i++)
					{
						
						// With one or three channels in a multi-item group nothing is written.
						if (_Instrument.Channels == 2)
						{
							
							Parameters[GroupName].ParameterItems[i, false].Value = ChannelValues[1];
							
						}
						else if (_Instrument.Channels == 4)
						{
							
							if (_Instrument.CircuitID == TCircuitID.Audion4)
							{
								
								Parameters[GroupName].ParameterItems[i, false].Value = ChannelValues[1];
								
							}
							else
							{
								
								Parameters[GroupName].ParameterItems[i, false].Value = ChannelValues[2];
								
							}
							
						}
						else if (_Instrument.Channels > 4)
						{
							
							Parameters[GroupName].ParameterItems[i, false].Value = ChannelValues[3];
							
						}
						
					}
					
				}
				
				// ...Treat the param as a single instance.
				else
				{
					
					Parameters[GroupName, false].Value = ChannelValues[0];
				}
				
			}
			
		}

		/// <summary>
		/// Get/Set only.  Don't use for AverageSPLLimits, etc.
		/// </summary>
		/// <param name="GroupName"></param>
		/// <param name="ChannelValues"></param>
		private void SetParameterGroup(string GroupName, List<string> ChannelValues)
		{
			
			if (Parameters[GroupName] != null)
			{
				
				int nKeyValue = Parameters[GroupName].ParameterItems.Count;		// # of params in the group.
				int nCountValue = ChannelValues.Count;
				
				// Do the following if the param has 2+ like params...
				if (nKeyValue > 1)
				{
					
					for (int i = 0; i < nKeyValue; i++)
					{
						
						if (_Instrument.Channels < 2)
						{
							
							Parameters[GroupName].ParameterItems[i, false]
								.SetParamValueByDisplay(ChannelValues[0]);
							
						}
						else if (_Instrument.Channels == 2)
						{
							
							Parameters[GroupName].ParameterItems[i, false]
								.SetParamValueByDisplay(ChannelValues[1]);
							
						}
						else if (_Instrument.Channels == 4)
						{
							
							Parameters[GroupName].ParameterItems[i, false]
								.SetParamValueByDisplay(ChannelValues[2]);
							
						}
						else if (_Instrument.Channels > 4)
						{
							
							Parameters[GroupName].ParameterItems[i, false]
								.SetParamValueByDisplay(ChannelValues[3]);
							
						}
					}
					
				}
				
				// ...Treat the param as a single instance.
				else
				{
					
					if (_Instrument.Channels < 2)
					{
						
						Parameters[GroupName, false].SetParamValueByDisplay(ChannelValues[0]);
						
					}
					else if (_Instrument.Channels == 2)
					{
						
						Parameters[GroupName, false].SetParamValueByDisplay(ChannelValues[1]);
						
					}
					else if (_Instrument.Channels == 4)
					{
						
						Parameters[GroupName, false].SetParamValueByDisplay(ChannelValues[2]);
						
					}
					else if (_Instrument.Channels > 4)
					{
						
						Parameters[GroupName, false].SetParamValueByDisplay(ChannelValues[3]);
						
					}
					
				}
				
			}
			
		}
		
		/// <summary>
		/// Used to progressively roll off high frequency EQs when needed for fitting over all environmental modes.
		/// </summary>
		/// <param name="EqBand"></param>
		private void RolloffUnreachableHighs(TParamName EqBand)
		{

			// The rolloff applies only to bands above 5 kHz that are pinned at Max and only for
			// algorithms at or beyond AdaptiveKASamples. The value is scaled linearly from 75% of
			// span at 5 kHz to 0 at 8 kHz. Example: 7000 Hz gives 0.25, so with span 18 the value
			// becomes round(4.5)=5.
			ushort center_freq = EqCenterFreq(EqBand);
			TLib_ParameterData beq = (TLib_ParameterData) Parameters[EqBand.ToString()];

			if ((_Instrument.AutofitAlgorithm >= TAutofitAlgorithm.AdaptiveKASamples) &&
			    (beq.Value == beq.Max) && (this.EqCenterFreq(EqBand) > 5000))
			{
				
				double CenterFreqPercentage =
					TMath.Interpolate(5000, 0.75, 8000, 0, this.EqCenterFreq(EqBand));
				
				// The result is a fraction of the span without adding Min, so it is correct as an
				// absolute value only when Min is 0.
				beq.Value = (ushort)
					Math.Round(((beq.Max - beq.Min) * CenterFreqPercentage), MidpointRounding.AwayFromZero);
				
			}
			
			// For these power matrices any band centred at 6100 Hz or higher is forced to Min
			// after the rolloff, overriding it.
			if (((_Instrument.PowerMatrix == TPowerMatrix.BTE_105_P) || (_Instrument.PowerMatrix == TPowerMatrix.BTE_105)))
			{
				
				if (center_freq >= 6100)
				{
					
					beq.Value = beq.Min;	//Turn EQ off.
					
				}
				
			}
			
		}
		#endregion

		#region Helper Methods 2: Effectively, just shortcuts.
		/// <summary>
		/// Shortcut for setting every single compression ratio/parameter group item to a reasonable setting within legal range for the specific channel number, depending upon sum of levels in the thirds.
		/// </summary>
		/// <param name="Channel"></param>
		private void SetCompressionRatio(int Channel)
		{
			
			TAppLog.LogMessage("TAutofit.SetCompressionRatio", "Start", "JALTENIX.Log.txt");
			
			int nAvgLevel;
			List<int> nAvgList = new List<int>();
			TFreq10 a = TFreq10.Freq0250;	// Start index.
			TFreq10 b = TFreq10.Freq8000;	// End index.
			
			// Using the channel identifier, set the FREQ 10 id range to get stimuli for.
			switch (_Instrument.Channels)
			{
					
				// 1 channel basic...
				case 1:
					
					a = TFreq10.Freq0500;
					b = TFreq10.Freq4000;
					break;
					
					// 2 channel...
				case 2:
					
					switch (Channel)
					{
						case 1:
							
							a = TFreq10.Freq0250;
							b = TFreq10.Freq1500;
							break;
							
						case 2:
							
							a = TFreq10.Freq1500;
							b = TFreq10.Freq8000;
							break;
					}
					break;
					
					// 4 channel...
				case 4:
					
					switch (Channel)
					{
							
						case 1:
							
							a = TFreq10.Freq0250;
							b = TFreq10.Freq1000;
							break;
							
						case 2:
							
							a = TFreq10.Freq1000;
							b = TFreq10.Freq2000;
							break;
							
						case 3:
							
							a = TFreq10.Freq2000;
							b = TFreq10.Freq4000;
							break;
							
						case 4:
							
							a = TFreq10.Freq4000;
							b = TFreq10.Freq8000;
							break;
					}
					break;
					
				// 6 channel...
				case 6:
					
					switch (Channel)
					{
						case 1:
							
							a = TFreq10.Freq0250;
							b = TFreq10.Freq1000;
							break;
							
						case 2:
							
							a = TFreq10.Freq1000;
							b = TFreq10.Freq2000;
							break;
							
						case 3:
							
							a = TFreq10.Freq2000;
							b = TFreq10.Freq3000;
							break;
							
						case 4:
							
							a = TFreq10.Freq3000;
							b = TFreq10.Freq4000;
							break;
							
						case 5:
							
							a = TFreq10.Freq4000;
							b = TFreq10.Freq6000;
							break;
							
						case 6:
							
							a = TFreq10.Freq6000;
							b = TFreq10.Freq8000;
							break;
					}
					break;
					
				// 8 channel...
				case 8:
					
					switch (Channel)
					{
						case 1:
							
							a = TFreq10.Freq0250;
							b = TFreq10.Freq0250;
							break;
						
						case 2:
							
							a = TFreq10.Freq0250;
							b = TFreq10.Freq0750;
							break;
						
						case 3:
							
							a = TFreq10.Freq0750;
							b = TFreq10.Freq1000;
							break;	
						
						case 4:
							
							a = TFreq10.Freq1500;
							b = TFreq10.Freq1500;
							break;
						
						case 5:
							
							a = TFreq10.Freq2000;
							b = TFreq10.Freq3000;
							break;
						
						case 6:
							
							a = TFreq10.Freq3000;
							b = TFreq10.Freq4000;
							break;
						
						case 7:
							
							a = TFreq10.Freq4000;
							b = TFreq10.Freq4000;
							break;
						
						case 8:
							
							a = TFreq10.Freq4000;
							b = TFreq10.Freq8000;
							break;
						
					}
					break;

			}

			//Add thresholds for the provided frequency range to a list.
			for (int i = (int)a; i <= (int)b; i++)
			{
				
				nAvgList.Add(_Instrument.Audiogram.StimulusInterpolated[i]);

			}

			//Average the sum...
			nAvgLevel = (int)Math.Round(nAvgList.Average(), MidpointRounding.AwayFromZero);

			//And process it.
			if (nAvgLevel <= 35)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 0;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 0;
					
				}
				
			}
			else if (nAvgLevel <= 40)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 2;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 1;
					
				}
				
			}
			else if (nAvgLevel <= 45)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 3;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 1;
					
				}
				
			}
			else if (nAvgLevel <= 50)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 5;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 2;
					
				}
				
			}
			else if (nAvgLevel <= 55)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 6;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 2;
					
				}
				
			}
			else if (nAvgLevel <= 60)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 7;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 3;
					
				}
				
			}
			else if (nAvgLevel <= 65)
			{
				
				if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 8;
					
				}
				else
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 3;
					
				}
				
			}
			else if (nAvgLevel > 65)
			{
				
				// The upper bound for this one channel is held at 7 on early firmware, instead of
				// the 9 used elsewhere.
				if ((_Instrument.CircuitID == TCircuitID.EllevelClassic) &&
				    (_Instrument.Circuit.FirmwareMajor < 2) && (_Instrument.Circuit.FirmwareMinor < 16) &&
				    (Channel == 6))
				{
					
					Parameters["C" + Channel + "_Ratio", false].Value = 7;
					
				}
				else
				{
					
					if ((_Instrument.CircuitID != TCircuitID.Audion4) && (_Instrument.Channels >= 4))
					{
						
						Parameters["C" + Channel + "_Ratio", false].Value = 9;
						
					}
					else
					{
						
						Parameters["C" + Channel + "_Ratio", false].Value = 4;
						
					}

				}

			}

		}

		
		/// <summary>
		/// Default every single soft gain param/parameter item to its max possible setting.
		/// </summary>
		private void SoftGainDefaults()
		{
			
			if ((Parameters[TParamName.SoftGain] != null) &&
			    (Parameters[TParamName.SoftGain].ParameterItems.Count > 0))
			{
				
				ushort m = this.Parameters[TParamName.SoftGain].Max;
				
				foreach (TParameter p in Parameters[TParamName.SoftGain].ParameterItems)
				{
					
					p.Value = m;
					
				}

			}
			
		}
		
		/// <summary>
		/// Default every single EQ param/paramter item to a custom default setting.
		/// </summary>
		private void EQDefaults()
		{
			
			TAppLog.LogMessage("TAutofit.EQDefaults", "Start.");
			
			//Hack: Necessary to normalize eq level difference between EQs so the base gain normalizing logic will work as before.
			//Normally, the base gain is forced to a multiple of 1/3 to reflect the fact that we want interpolation to work equally
			//across the board from one EQ/region to the next in order to preserve a nice, smooth slope between EQ regions.
			ushort EQDefault = (ushort)(Parameters[TParamName.BEQ01_gain].Max / 2.0);	//OAE, typically 9 on the dial. (-4.5dB).
			
			if ((_Instrument.Style == TInstrumentStyle.BTE) && (_Instrument.TubingType == TTubingType.LP))
			{
				
				// BTE with LP tubing starts the two lowest bands at a fixed 5 instead of
				// mid-scale.
				Parameters[TParamName.BEQ01_gain, false].Value = (ushort)(5);	// 6dB because of boom/machining artifact.
				Parameters[TParamName.BEQ02_gain, false].Value = (ushort)(5);	// Down the line...
				
			}
			else
			{
				
				Parameters[TParamName.BEQ01_gain, false].Value = EQDefault;
				Parameters[TParamName.BEQ02_gain, false].Value = EQDefault;
				
			}

			//Needs to be optimized because of resonance - leave alone for now.
			Parameters[TParamName.BEQ03_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ04_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ05_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ06_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ07_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ08_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ09_gain, false].Value = (ushort)(EQDefault);
			Parameters[TParamName.BEQ10_gain, false].Value = (ushort)(EQDefault);

			//Only an issue for the 16 EQ products like Audion. Leave alone for now.
			if (this.Parameters[TParamName.BEQ11_gain] != null) Parameters[TParamName.BEQ11_gain, false].Value = (ushort)(EQDefault);
			if (this.Parameters[TParamName.BEQ12_gain] != null) Parameters[TParamName.BEQ12_gain, false].Value = (ushort)(EQDefault);
			if (this.Parameters[TParamName.BEQ13_gain] != null) Parameters[TParamName.BEQ13_gain, false].Value = (ushort)(EQDefault);
			if (this.Parameters[TParamName.BEQ14_gain] != null) Parameters[TParamName.BEQ14_gain, false].Value = (ushort)(EQDefault);
			if (this.Parameters[TParamName.BEQ15_gain] != null) Parameters[TParamName.BEQ15_gain, false].Value = (ushort)(EQDefault);
			if (this.Parameters[TParamName.BEQ16_gain] != null) Parameters[TParamName.BEQ16_gain, false].Value = (ushort)(EQDefault);
			
			TAppLog.LogMessage("TAutofit.EQDefaults", "End.");
			
		}
		#endregion

		#region Instrument Behavior
		/// <summary>
		/// Sets up the default settings for the Param list before any environmental profile is loaded.
		/// </summary>
		protected virtual void Defaults()
		{
			
			TAppLog.LogMessage("TAutofit.Defaults", "Start.");

			//For parameters where they all get driven to the max setting..
			this.SoftGainDefaults();
			
			//For parameters where the all get set to the same general default letter...
			this.EQDefaults();
			
			//TK defaults.
			SetParameterGroup("TK", new List<string>() { "50", "50", "50", "50" } );

			if ((this.Parameters[TParamName.TK_Wearer] != null))
			{
				
				Parameters[TParamName.TK_Wearer, false].Value = 2;
				
			}

			//MPO for normal conditions
			SetParameterGroup("MPO", new List<string>() { "-2", "-4", "-4", "-2" } );

			//Starting mic.
			this.Parameters[TParamName.Input_mux, false].
				SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);

			//Tinnitus starts on.
			if (this.Parameters[TParamName.Tinnitus] != null)
			{
				
				if (Parameters[TParamName.Tinnitus].IsEnabled)
				{
					
					Parameters[TParamName.Tinnitus, false].Value = 1;
					
				}

			}
			
			//Noise reduction starts on.
			if (this.Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 1;
					
				}
				
			}
			
			//Defaults TK for instruments with built-in Digital VC
			if (this._Instrument.HasBuiltInDigitalVC)
			{		
				
				if (this.Parameters[TParamName.VC_TK_Max] != null)
				{
					
					//  Max Gain - Max Set Point * DigitalStepSize
					//		  V - x dB (Arrow) down * y dB (Digital) per arrow click = V dB Curve - Level that we want the TK to be maxed out at
					// Ex 1: 64 dB SPL (Max gain) - 60 dB (Set to) * 1 dB (Step size) = 4 dB. (4dB max but at 60).
					// Ex 2: We want our TK to be maxed out at 10 dB.
					//		 64 dB (Max gain) - 10 dB (desired TK max setting) * 1 dB (Step) = 54 dB (Max setpoint).
					//		 (What is the max setpoint I can set to achieve 10 dB?)
					
					if ((this.Parameters[TParamName.VC_MaximumGain] != null) &&
					    (this.Parameters["VC_DigitalStepSize"] != null) &&
					    (this.Parameters[TParamName.VC_StepSizeIndex] != null))
					{
						
						int MaxGain = Convert.ToInt16(this.Parameters[TParamName.VC_MaximumGain].DisplayValue);
						int z = Convert.ToInt16(this.Parameters[TParamName.VC_StepSizeIndex].DisplayValue);
						
						// Integer division: with a step size index above 10 this gives 0, and with
						// 0 it throws DivideByZeroException. The result is capped at the maximum
						// gain shown.
						ushort MaxSetpoint = (ushort)(10 / z);
						
						if (MaxSetpoint > MaxGain)
						{
							
							MaxSetpoint = (ushort)MaxGain;
							
						}					
						
						this.Parameters[TParamName.VC_TK_Max, false].Value = MaxSetpoint;				   
						
					}
					else
					{
						
						// Without the VC gain and step parameters, TK max comes from the tick count;
						// unlisted counts take the 50-tick value of 2.
						switch (Parameters[TParamName.VC_TotalTicks].Value)
						{
							case 10:
								Parameters[TParamName.VC_TK_Max, false].Value = 5;
								break;
							case 20:
								Parameters[TParamName.VC_TK_Max, false].Value = 5;
								break;
							case 30:
								Parameters[TParamName.VC_TK_Max, false].Value = 3;
								break;
							case 40:
								Parameters[TParamName.VC_TK_Max, false].Value = 2;
								break;
							case 50:
							default:
								Parameters[TParamName.VC_TK_Max, false].Value = 2;
								break;
						}

					}

				}
				
			}
			
			TAppLog.LogMessage("TAutofit.Defaults", "End.");
			
		}

		/// <summary>
		/// Normalization of soft gain between param/parameter values in a group of like parameters. So, allows for controlled soft gain switching/fading.
		/// </summary>
		protected virtual void MatchSoftGain()
		{
			
			if ((Parameters[TParamName.SoftGain] != null) &&
			    (Parameters[TParamName.SoftGain].ParameterItems.Count > 0))
			{
				
				// Each soft-gain band is moved in 2 dB steps toward the INT target; 8000 is
				// steered at 7500 Hz.
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_8000], 2, 7500);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_6000], 2, 6000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_4000], 2, 4000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_3000], 2, 3000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_2000], 2, 2000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_1500], 2, 1500);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_1000], 2, 1000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.Soft_500], 2, 500);

			}
			
		}
		
		/// <summary>
		/// Execute for the Normal environmental mode.
		/// </summary>
		protected virtual void Normal(TAutofitEnvironment a_AutofitType)
		{
			//Store the hard gain (an instrument without the switch has none to keep).
			bool IsToggleOn = Parameters[TParamName.FGC_Enable] != null && Convert.ToBoolean(Parameters[TParamName.FGC_Enable].Value);
			
			ushort LimitMax = this.Parameters[TParamName.BEQ01_gain].Max;			// Same value for BEQ02 in this case.

			ushort DbSteps = this.Parameters[TParamName.EQ].DbSteps;	// Same value for all of the EQs in this case.
			
			// WriteImmediately is switched on for the whole fit and not restored here; the finally
			// block only restores FGC_Enable, captured before the try so a failed fit still
			// returns hard gain to its entry state.
			try
			{
				
				_Instrument.WriteImmediately = TWriteImmediately.ToInstrumentRAM;
				
				if (a_AutofitType == TAutofitEnvironment.NormalWDRC)
				{
					
					//Compression Ratios: one per channel, as SetCompressionRatio counts them.
					for (int nChannel=1; nChannel <= _Instrument.Channels; nChannel++)
					{
						
						// Get thresholds per channel to determine ratio.
						SetCompressionRatio(nChannel);
						
					}
					
				}
				else if ((a_AutofitType == TAutofitEnvironment.InterviewCommunication) ||
				         (a_AutofitType == TAutofitEnvironment.LoopForce))
				{
					
					//"Play it safe" for what would otherwise make up a zero knowledge condition?
					
					//Zero-ratios.
					SetParameterGroup("Ratio", new List<ushort>() { 0, 0, 0, 0 } );
					
					if (a_AutofitType == TAutofitEnvironment.InterviewCommunication)
					{
						//Guess a high MPO to be safe....
						SetParameterGroup("MPO", new List<string>() { "-12", "-12", "-12", "-12" } );
						
					}
					
				}

				// Overall gain is matched first so the per-band EQ passes below correct the
				// residual shape rather than a broadband offset; moving this after the EQ passes
				// would shift every band again.
				MatchOverallGain(TCurves.Average, Parameters[TParamName.Matrix_gain]);

				MatchSoftGain();
				
				// With 16 EQs the top bands are matched and rolled off before BEQ11 and BEQ10, so
				// the lower bands are fitted against the already reduced high end.
				if (Parameters[TParamName.EQ].ParameterItems.Count == 16)
				{
					
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ12_gain], DbSteps, EqCenterFreq(TParamName.BEQ12_gain));
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ13_gain], DbSteps, EqCenterFreq(TParamName.BEQ13_gain));
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ14_gain], DbSteps, EqCenterFreq(TParamName.BEQ14_gain));
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ15_gain], DbSteps, EqCenterFreq(TParamName.BEQ15_gain));
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ16_gain], DbSteps, EqCenterFreq(TParamName.BEQ16_gain));
					
					RolloffUnreachableHighs(TParamName.BEQ12_gain);
					RolloffUnreachableHighs(TParamName.BEQ13_gain);
					RolloffUnreachableHighs(TParamName.BEQ14_gain);
					RolloffUnreachableHighs(TParamName.BEQ15_gain);
					RolloffUnreachableHighs(TParamName.BEQ16_gain);
					
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ11_gain], DbSteps, EqCenterFreq(TParamName.BEQ11_gain));
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ10_gain], DbSteps, EqCenterFreq(TParamName.BEQ10_gain));
					
				}
				else
				{
					
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ10_gain], DbSteps, EqCenterFreq(TParamName.BEQ10_gain));
					if (Parameters[TParamName.BEQ11_gain] != null) CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ11_gain], DbSteps, EqCenterFreq(TParamName.BEQ11_gain));
					if (Parameters[TParamName.BEQ12_gain] != null) CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ12_gain], DbSteps, EqCenterFreq(TParamName.BEQ12_gain));
					
					RolloffUnreachableHighs(TParamName.BEQ10_gain);
					if (Parameters[TParamName.BEQ11_gain] != null) RolloffUnreachableHighs(TParamName.BEQ11_gain);
					if (Parameters[TParamName.BEQ12_gain] != null) RolloffUnreachableHighs(TParamName.BEQ12_gain);
					
				}

				// EQs are matched from BEQ07 down to BEQ01, then the two lowest are stepped down
				// one, and only then BEQ08 and BEQ09 are matched, so those two see the final
				// low-band state.
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ07_gain], DbSteps, EqCenterFreq(TParamName.BEQ07_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ06_gain], DbSteps, EqCenterFreq(TParamName.BEQ06_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ05_gain], DbSteps, EqCenterFreq(TParamName.BEQ05_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ04_gain], DbSteps, EqCenterFreq(TParamName.BEQ04_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ03_gain], DbSteps, EqCenterFreq(TParamName.BEQ03_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ02_gain], DbSteps, EqCenterFreq(TParamName.BEQ02_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ01_gain], DbSteps, EqCenterFreq(TParamName.BEQ01_gain));
				
				Parameters[TParamName.BEQ01_gain, false].DecrementBy(1);
				Parameters[TParamName.BEQ02_gain, false].DecrementBy(1);
				
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ08_gain], DbSteps, EqCenterFreq(TParamName.BEQ08_gain));
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ09_gain], DbSteps, EqCenterFreq(TParamName.BEQ09_gain));

				if ((_Instrument.Style == TInstrumentStyle.BTE) && (_Instrument.TubingType == TTubingType.LP))
				{
					
					Parameters[TParamName.BEQ03_gain, false].DecrementBy(2);
					Parameters[TParamName.BEQ09_gain, false].DecrementBy(2);
					Parameters[TParamName.BEQ10_gain, false].DecrementBy(2);
					
				}

				//Noise Reduction.
				if (Parameters[TParamName.Noise_Reduction] != null)
				{
					
					if (Parameters[TParamName.Noise_Reduction].IsEnabled)
					{
						
						if (a_AutofitType == TAutofitEnvironment.NormalWDRC)
						{
							
							Parameters[TParamName.Noise_Reduction, false].Value = 1;
							
						}
						else
						{
							
							Parameters[TParamName.Noise_Reduction, false].Value = 0;
							
						}
						
					}
					
				}

				if ((this.Parameters[TParamName.Tinnitus_Mode] != null))
				{
					
					this.Parameters[TParamName.Tinnitus_Mode, false].Value = 1;

				}

				if ((this.Parameters[TParamName.TK_InterTyp] != null))
				{
					
					this.Parameters[TParamName.TK_InterTyp, false].Value = 1;

				}
				
				//This is an AH6xxxx specific hack!
				if ((this._Instrument.DetectedProductID == TProductID.AHD))
				{
					
					if ((this.Parameters[TParamName.Tinnitus] != null))
					{
						
						if (Parameters[TParamName.Tinnitus].IsEnabled)
						{
							
							this.Parameters[TParamName.Tinnitus, false].Value = 1;
							
						}

					}
					
				}

				// Runs last so the overall gain is lowered only after every EQ has its final
				// value; the EQ deficits it reads depend on that order.
				NormalizeGainEQs();

			}
			catch(Exception ex)
			{
				
				MessageBox.Show(string.Format("TEllevelBase.Normal(): {0}.\n\r{1}", "Autofit error", ex.Message),
				                "Detect Instrument", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
				TAppLog.LogException("TEllevelBase.Normal()", ex);
				
			}
			finally
			{
				
				//Restore Hard Gain.
				if (Parameters[TParamName.FGC_Enable] != null) Parameters[TParamName.FGC_Enable, false].Value = (ushort)(IsToggleOn ? 1:0);
				
			}

		}
		
		/// <summary>
		/// Keep every parameter engaging the INT curve within limits.
		/// </summary>
		private void NormalizeGainEQs()
		{
			
			// If overall gain sits above 80% of its span, gain is moved from it into the EQs.
			// Example: Value 45, Min 0, Max 50 gives 0.9; nReset is min(45,10)=10; with smallest
			// EQ headroom 4 and DbSteps 3, nEqValue is 12, the step is min(12,10)=10, rounded down
			// to 9; overall gain drops to 36 and each EQ rises by 9/3=3 steps.
			TParameter OverallGain = this.Parameters[TParamName.Matrix_gain];
			
			// The ratio divides the raw value by the span without subtracting Min, so it is a true
			// percentage only when Min is 0; a zero span divides by zero and gives infinity or
			// NaN.
			double nOverallMaxed = ((double)OverallGain.Value /
			                        ((double)OverallGain.Max - OverallGain.Min));		// As a percentage.
			
			ushort nReset = (ushort)Math.Min(OverallGain.Value, (ushort)10);				// Just as an initial value for the OverallGain value based upon the soft VC maximum value.
			
			if (nOverallMaxed > 0.80)
			{
				
				TParameter EqRange = Parameters[TParamName.BEQ01_gain];
				// Starts at BEQ01.Max as the upper bound of headroom; the loop assumes every
				// BEQnn_gain shares that scale.
				ushort nSmallestDeficit = EqRange.Max;
				
				// Find the lowest deficit among the EQs.
				for (int nGroup = 1; nGroup <= this.Parameters[TParamName.EQ].ParameterItems.Count; nGroup++)
				{
					
					TParameter X = Parameters[String.Format("BEQ{0:00}_gain", nGroup)];
					ushort nDeficit = (ushort)(X.Max - X.Value);

					if ((nDeficit < nSmallestDeficit))
					{
						
						nSmallestDeficit = nDeficit;
						
					}
					
				}
				
				// Get the value represented by the deficit.
				ushort nEqValue = (ushort)(nSmallestDeficit * EqRange.DbSteps);
				ushort nReturnValue = Math.Min(nEqValue, nReset);

				// Round to the next strongest decibel setting.
				if (EqRange.DbSteps > 1)
				{
				  // Rounds down to a whole multiple of the EQ step so the later division by
				  // DbSteps adds an integer number of steps. Example: 10 with DbSteps 3 becomes 9.
				  nReturnValue = (ushort)(nReturnValue - (nReturnValue % EqRange.DbSteps));						// Round it off; Ex 3, 6,or 9.
				}

				// Decrease the base gain accordingly...
				OverallGain.Value = (ushort)(OverallGain.Value - nReturnValue);
				
				// ...and compensate for base gain reduction by turning up EQs to maintain as-phoned-in target response.
				for (int nGroup = 1; nGroup <= this.Parameters[TParamName.EQ].ParameterItems.Count; nGroup++)
				{
					
					TParameter X = Parameters[String.Format("BEQ{0:00}_gain", nGroup)];
					// No clamp to Max here; headroom is guaranteed only because nReturnValue never
					// exceeds the smallest deficit times DbSteps.
					X.Value = (ushort)(X.Value + (nReturnValue / X.DbSteps));
					
				}

			}

		}
		
		/// <summary>
		/// Execute for the Restaurant/Party environmental mode.
		/// </summary>
		protected virtual void RestaurantParty()
		{
			
			Normal(TAutofitEnvironment.NormalWDRC);

			// This directional test appears three times (here, TheatreWorshipHall, IntenseNoise)
			// and must stay the same in each so the environments agree on which devices take the
			// directional path.
			if ((this._Instrument.Specification.IsStockProduct
			     && this._Instrument.Specification.SupportsFixedDirectionality)
			    || (!this._Instrument.Specification.IsStockProduct && this._Instrument.HasBuiltInDirectionalMic))
			{
				
				if ((this._Instrument.DetectedProductID != TProductID.AHD) &&
				    (this._Instrument.Style != TInstrumentStyle.CIC))
				{
					
					try
					{
						
						//Directional mode.
						if (Parameters[TParamName.Input_mux].DisplayValues.Contains(Resources.rsCardioid))
						{
							
							this.Parameters[TParamName.Input_mux, false].
								SetParamValueByDisplay(Resources.rsCardioid);
							
						}
						else
						{
							
							this.Parameters[TParamName.Input_mux, false].
								SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
							
						}
						
						
					}
					catch(System.ArgumentException)
					{

						this.Parameters[TParamName.Input_mux, false].
							SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);

					}
					
				}
				
				//Noise Reduction.
				if (Parameters[TParamName.Noise_Reduction] != null)
				{
					
					if (Parameters[TParamName.Noise_Reduction].IsEnabled)
					{
						
						Parameters[TParamName.Noise_Reduction, false].Value = 2;
						
					}

				}
				
				if ((this._Instrument.IsOTE) || (this._Instrument.IsRIC) || (this._Instrument.IsMRIC))
				{
					
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ06_gain], 2, 2500);	// MRIC/RIC/OTE.
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ07_gain], 2, 3000);
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ08_gain], 2, 3500);
					CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ09_gain], 2, 4200);

					Parameters[TParamName.Matrix_gain, false].DecrementBy(2);
					
				}
				
			}
			else
			{
				
				//Adjust VC.
				if (Parameters[TParamName.VC] != null)
				{
					
					int nKeyValue = Parameters[TParamName.VC].ParameterItems.Count;		// # of params in the group.

					if (nKeyValue > 1)
					{
						
						// Only the first half of the VC items is raised; with an odd count the
						// middle item is left alone.
						for (int i = 0; i < nKeyValue / 2; i++)
						{
							Parameters[TParamName.VC].ParameterItems[i].IncrementBy(1);
						}
						
					}
					else
					{
						
						Parameters[TParamName.VC, false].IncrementBy(1);
						
					}

				}
				
				Parameters[TParamName.BEQ01_gain, false].DecrementBy(2);
				Parameters[TParamName.BEQ02_gain, false].DecrementBy(2);
				Parameters[TParamName.Matrix_gain, false].DecrementBy(2);
				//Noise Reduction?
				if (Parameters[TParamName.Noise_Reduction] != null)
				{
					
					if (Parameters[TParamName.Noise_Reduction].IsEnabled)
					{
						
						Parameters[TParamName.Noise_Reduction, false].Value = 2;
						
					}
					
				}
			}

		}


		
		/// <summary>
		/// Generalized algorithm for cell phone users.
		/// </summary>
		protected virtual void Telephone(bool hasTCoil)
		{
			
			Normal(TAutofitEnvironment.LoopForce);
			
			// Runs after the LoopForce pass so these zeros override the EQs it just matched.
			Parameters[TParamName.BEQ09_gain, false].Value = 0;
			Parameters[TParamName.BEQ10_gain, false].Value = 0;
			if ((this.Parameters[TParamName.BEQ11_gain] != null)) Parameters[TParamName.BEQ11_gain, false].Value = 0;
			if ((this.Parameters[TParamName.BEQ12_gain] != null)) Parameters[TParamName.BEQ12_gain, false].Value = 0;
			Parameters[TParamName.BEQ01_gain, false].Value = 0;
			Parameters[TParamName.BEQ02_gain, false].Value = 0;
			
			if (hasTCoil)
			{
				
				this.Parameters[TParamName.Input_mux, false].
					SetParamValueByDisplay(Resources.rsTelecoil);

				if (this._Instrument.DetectedProductID != TProductID.AHD)
				{
					
					if ((this.Parameters[TParamName.Tinnitus] != null))
					{
						
						if (Parameters[TParamName.Tinnitus].IsEnabled)
						{
							
							this.Parameters[TParamName.Tinnitus, false].Value = 0;
							
						}
						
					}
					
				}
				
			}
			else
			{
				
				this.Parameters[TParamName.Input_mux, false].
					SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
				
				Parameters[TParamName.Matrix_gain, false].DecrementBy(3);
				Parameters[TParamName.BEQ07_gain, false].DecrementBy(2);
				
			}
			
			//Noise Reduction.
			if (Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 1;
					
				}
				
			}

		}
		
		/// <summary>
		/// Generalized algorithm for loop systems.
		/// </summary>
		protected virtual void LoopSystem(bool hasTCoil)
		{
			
			Normal(TAutofitEnvironment.LoopForce);
			
			if (hasTCoil)
			{
				
				this.Parameters[TParamName.Input_mux, false].
					SetParamValueByDisplay(Resources.rsTelecoil);
				
			}
			else
			{
				
				this.Parameters[TParamName.Input_mux, false].
					SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
				
			}

		}
		
		/// <summary>
		/// Generalized algorithm for music.
		/// </summary>
		protected virtual void Music()
		{
			
			Normal(TAutofitEnvironment.NormalWDRC);
			
			// Limiting.
			SetParameterGroup("Ratio", new List<ushort>() { 7, 4, 7, 7 } );

			// Lower base gain.
			Parameters[TParamName.Matrix_gain, false].DecrementBy(4);


			// Noise Reduction.			
			if (this.Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 0;
					
				}

			}
			
			if (!(this._Instrument.DetectedProductID == TProductID.AHD))
			{
				
				if ((this.Parameters[TParamName.Tinnitus] != null))
				{
					
					if (Parameters[TParamName.Tinnitus].IsEnabled)
					{
						
						this.Parameters[TParamName.Tinnitus, false].Value = 0;
						
					}
					
				}
				
			}
			
			Parameters[TParamName.BEQ01_gain, false].IncrementBy(1);
			Parameters[TParamName.BEQ02_gain, false].IncrementBy(1);
			Parameters[TParamName.BEQ03_gain, false].IncrementBy(1);
			
		}
		
		/// <summary>
		/// Generalized algorithm for television.
		/// </summary>
		protected virtual void Television()
		{
			
			Normal(TAutofitEnvironment.NormalWDRC);

			//Noise Reduction.
			if (Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 0;
					
				}

			}
			
			Parameters[TParamName.BEQ02_gain, false].IncrementBy(1);
			Parameters[TParamName.BEQ03_gain, false].IncrementBy(1);

			if ((this.Parameters[TParamName.VC] != null))
			{
				
				//Bring down the VC a little.
				int nKeyValue = this.Parameters[TParamName.VC].ParameterItems.Count;	// # of params in the group.
				
				// Do the following if the param has 2+ like params...
				if (nKeyValue > 1)
				{
					
					for (int i = 0; i < nKeyValue; i++)
					{
						
						this.Parameters[TParamName.VC].ParameterItems[i].DecrementBy(1);

					}
					
				}
				// ...Treat the param as a single instance.
				else
				{
					
					this.Parameters[TParamName.VC, false].DecrementBy(1);

				}

			}
			
		}
		
		/// <summary>
		/// Generalized algorithm for theater/worship/hall.
		/// </summary>
		protected virtual void TheatreWorshipHall()
		{
			
			// TheatreWorshipHall runs the Restaurant or TV adjustments first and then applies its
			// own adjustments on top, so changes to either of those methods carry over here.
			int nDisplayValue = Parameters[TParamName.Input_mux].Value;
			
			if ((this._Instrument.Specification.IsStockProduct
			     && this._Instrument.Specification.SupportsFixedDirectionality)
			    || (!this._Instrument.Specification.IsStockProduct && this._Instrument.HasBuiltInDirectionalMic))
			{
				
				//For non-adaptives.
				this.RestaurantParty();
				
			}
			else
			{
				
				//For adaptives.
				this.Television();
				
			}
			
			//Noise Reduction.
			if (Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 1;
					
				}

			}
			
			Parameters[TParamName.BEQ02_gain, false].IncrementBy(2);
			Parameters[TParamName.BEQ03_gain, false].IncrementBy(2);
			
			if (_Instrument.Channels == 2)
			{
				Parameters[TParamName.C2_Ratio, false].DecrementBy(2);
			}
			else if (_Instrument.Channels == 4)
			{
				Parameters[TParamName.C2_Ratio, false].DecrementBy(2);
				Parameters[TParamName.C3_Ratio, false].DecrementBy(2);
			}
			else if (_Instrument.Channels > 4)
			{
				Parameters[TParamName.C3_Ratio, false].DecrementBy(2);
				Parameters[TParamName.C4_Ratio, false].DecrementBy(2);
				Parameters[TParamName.C5_Ratio, false].DecrementBy(2);
				Parameters[TParamName.C6_Ratio, false].DecrementBy(2);
			}

		}
		
		/// <summary>
		/// Generalized algorithm for serious background noise.
		/// </summary>
		protected virtual void IntenseNoise()
		{
			
			Normal(TAutofitEnvironment.NormalWDRC);
			
			if ((this._Instrument.Specification.IsStockProduct
			     && this._Instrument.Specification.SupportsFixedDirectionality)
			    || (!this._Instrument.Specification.IsStockProduct && this._Instrument.HasBuiltInDirectionalMic))
			{
				
				//Directional mode.
				if (Parameters[TParamName.Input_mux].DisplayValues.Contains(Resources.rsHyperCardioid))
				{
					
					this.Parameters[TParamName.Input_mux, false].
						SetParamValueByDisplay(Resources.rsHyperCardioid);
					
				}
				else
				{
					
					this.Parameters[TParamName.Input_mux, false].
						SetParamValueByDisplay(Resources.rsMicrophoneAbbrev);
					
				}

				Parameters[TParamName.Matrix_gain, false].DecrementBy(2);
				
				//Noise Reduction?
				if (Parameters[TParamName.Noise_Reduction] != null)
				{
					
					if (Parameters[TParamName.Noise_Reduction].IsEnabled)
					{
						
						Parameters[TParamName.Noise_Reduction, false].Value = 3;
						
					}
					
				}
				
			}
			else
			{
				
				Parameters[TParamName.Matrix_gain, false].DecrementBy(4);
				Parameters[TParamName.BEQ01_gain, false].DecrementBy(2);
				Parameters[TParamName.BEQ02_gain, false].DecrementBy(2);
				
				if ((this.Parameters[TParamName.VC] != null))
				{
					
					int nKeyValue = this.Parameters[TParamName.VC].ParameterItems.Count;	// # of params in the group.
					
					// Do the following if the param has 2+ like params...
					if (nKeyValue > 1)
					{
						
						// The lower half of the VC items drops by 3 and the upper half, including
						// the middle of an odd count, drops by 2.
						for (int i = 0; i < nKeyValue / 2; i++)
						{
							
							this.Parameters[TParamName.VC].ParameterItems[i].DecrementBy(3);
							
						}
						
						for (int i = nKeyValue / 2; i < nKeyValue; i++)
						{
							
							this.Parameters[TParamName.VC].ParameterItems[i].DecrementBy(2);
							
						}
						
						
					}
					// ...Treat the param as a single instance.
					else
					{
						
						this.Parameters[TParamName.VC, false].DecrementBy(2);
						
					}				
					
				}
				
			}
			
			
			SetParameterGroup("MPO", new List<string>() { "-12", "-12", "-12", "-12" } );
			
			//Noise Reduction?
			if (Parameters[TParamName.Noise_Reduction] != null)
			{
				
				if (Parameters[TParamName.Noise_Reduction].IsEnabled)
				{
					
					Parameters[TParamName.Noise_Reduction, false].Value = 3;
					
				}
				
			}			
			
			if ((this._Instrument.IsOTE) || (this._Instrument.IsRIC) || (this._Instrument.IsMRIC))
			{
				
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ06_gain], 2, 2500);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ07_gain], 2, 3000);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ08_gain], 2, 3500);
				CalcBestMatchCurves(TCurves.Average, Parameters[TParamName.BEQ09_gain], 2, 4200);
				
				Parameters[TParamName.Matrix_gain, false].DecrementBy(4);
				
			}
			
		}
		
		/// <summary>
		/// Generalized algorithm for adaptive directionality.
		/// </summary>
		protected virtual void AdaptiveDirectional()
		{
			
			// The microphone mode is set before Normal(); nothing in Normal() for the Normal
			// environment writes the microphone, so the choice survives.
			if ((this.Parameters[TParamName.AdaptiveDir] != null))
			{
				
				this.Parameters[TParamName.AdaptiveDir, false].Value = 1;
				
			}
			else
			{
				
				this.Parameters[TParamName.Input_mux, false].
					SetParamValueByDisplay(Resources.rsAdaptiveDirectional);
				
			}
			
			Normal(TAutofitEnvironment.NormalWDRC);

		}

		/// <summary>
		/// Auto-enable tele switch/mode parameters, such as external relay/switch inputs.
		/// </summary>
		protected virtual void EnableEnvironmentViaRelay()
		{
			
			if ((this.Parameters[TParamName.TS_On_TC_EN] != null))
			{

				// The relay setup writes these switch parameters whenever TS_On_TC_EN exists,
				// without checking each one separately.
				this.Parameters[TParamName.TS_Set_Mic_Sel, false].Value = (ushort)_Instrument.EarSide;
				this.Parameters[TParamName.EnvironmentMode_Behavior, false].Value = 3;	// Alt to Adaptive.
				
				this.Parameters[TParamName.TS_Dir_Dis, false].Value = 0;	// Unchecked.
				this.Parameters[TParamName.TS_Vol_Dis, false].Value = 0;	// Ditto.
				// Mute is cleared and then set to 1 by the check below, so it always ends at 1.
				this.Parameters[TParamName.EnvironmentMode_Mute, false].Value = 0;	// Unchecked.

				if (this.Parameters[TParamName.EnvironmentMode_Mute].Value < 1)
				{
					
					this.Parameters[TParamName.EnvironmentMode_Mute, false].Value = 1;

				}

				this.Parameters[TParamName.EnvironmentMode_PowerOnMode, false].Value = (ushort)(5);
				this.Parameters[TParamName.Input_mux, false].Value = 0;
				this.Parameters[TParamName.TS_On_TC_EN, false].Value = 1;				// Enable the Coil Switch (Channel 3)

			}

		}

		/// <summary>
		/// Auto-disable tele switch/mode parameters, such as external relay/switch inputs.
		/// </summary>
		protected virtual void DisableEnvironmentViaRelay()
		{
			
			if ((this.Parameters[TParamName.TS_On_TC_EN] != null))
			{
				
				// Disabling clears only the coil-switch enable; the other relay parameters keep
				// whatever value they last had.
				this.Parameters[TParamName.TS_On_TC_EN].Value = 0;				// Disable the Coil Switch (Channel 3)
				
			}
			
		}
		#endregion

		#region Control Methods
		/// <summary>
		/// Main execution method of the TAutofit object class.
		/// </summary>
		/// <param name="anInstrument"></param>
		/// <param name="AutofitType"></param>
		/// <param name="HasTelecoil"></param>
		public virtual void Execute(THearingInstrument anInstrument, TAutofitEnvironment AutofitType, bool HasTelecoil)
		{
			
			// Execute must run before any other method: every member reads _Instrument through
			// Parameters, which returns null until this assignment, and Defaults() runs after it
			// so each environment starts from the same baseline.
			_Instrument = anInstrument;
			
			//Energize all required parameter groups on this instrument...
			this.Defaults();
			
			// Each environment builds on Normal(); Telephone receives Normal twice (here and
			// inside Telephone itself), so the second pass re-matches gains from the state the
			// first left behind.
			switch (AutofitType)
			{
					
				case TAutofitEnvironment.NormalWDRC:
				case TAutofitEnvironment.InterviewCommunication:
				case TAutofitEnvironment.LoopForce:
					
					Normal(AutofitType);
				break;
				
				case TAutofitEnvironment.RestaurantParty:
					
					RestaurantParty();
				break;
				
				case TAutofitEnvironment.TelephoneInductionLoop:
				case TAutofitEnvironment.TelephoneViaRelay:
					
					//Process normal first.
					Normal(AutofitType);

					//Then mess some things up to make up an important listening environment for the instrument to be in.
					Telephone(HasTelecoil);

					if (AutofitType == TAutofitEnvironment.TelephoneViaRelay)
					{
						
						this.EnableEnvironmentViaRelay();
						
					}
					else
					{
						
						this.DisableEnvironmentViaRelay();
						
					}

				break;

				case TAutofitEnvironment.Loop:
					
					LoopSystem(HasTelecoil);
				break;

				case TAutofitEnvironment.Music:
				case TAutofitEnvironment.MusicViaRelay:
					
					Music();

					if (AutofitType == TAutofitEnvironment.MusicViaRelay)
					{
				
						this.EnableEnvironmentViaRelay();

					}
					else
					{

						this.DisableEnvironmentViaRelay();
						
					}
					
				break;

				case TAutofitEnvironment.HomeOfficeTV:
				case TAutofitEnvironment.TelevisionViaRelay:
					
					Television();

					if (AutofitType == TAutofitEnvironment.TelevisionViaRelay)
					{
				
						this.EnableEnvironmentViaRelay();

					}
					else
					{

						this.DisableEnvironmentViaRelay();
						
					}

				break;

				case TAutofitEnvironment.TheatreWorshipHall:
					
					TheatreWorshipHall();
				break;

				case TAutofitEnvironment.IntenseNoise:
					
					IntenseNoise();
				break;

				case TAutofitEnvironment.AdaptiveDirectional:
					
					AdaptiveDirectional();
				break;

			}
			
		}
		#endregion
	}
}
