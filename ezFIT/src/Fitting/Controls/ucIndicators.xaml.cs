/*
 * Provides the indicator tone settings panel for a fitting: it binds the tone frequency, tone
 * level and the two tone enable switches to config parameters of a TFittingViewModel, and shows or
 * enables controls according to which instruments were detected. Whenever a non-null DataContext
 * arrives, the data-context handler reruns binding, binaural layout, memory button visibility,
 * parameter visibility and button enabling in that order. The HI, DetectedSide and ValidSide
 * properties read the view model on every access. The simulation target list picks where test
 * tones play: index 0 sends them to the instruments, and any other index beeps locally on the PC.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;

using JALTENIX.Fitting;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;

using JALTENIX.App.Localization;

namespace ezFIT.Fitting.Controls
{
	/// <summary>
	/// Interaction logic for ucIndicators.xaml
	/// </summary>
	public partial class ucIndicators : UserControl
	{
		/// <summary>
		/// Re-reads the detected results from the fitting view model on every get and caches them.
		/// If the DataContext is not a TFittingViewModel, or reading fails after the message box,
		/// the last cached value is returned, which starts as None.
		/// </summary>
		public TInstrumentDetectedResults DetectedSide
		{
			get
			{
				if (this.DataContext != null && this.DataContext is TFittingViewModel)
				{
	            	try 
					{
	               		_DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
					}
					catch (Exception e3)
					{
						MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, e3));
					}
				}
				return _DetectedSide;
			}
		}

		/// <summary>
		/// Elsewhere index 0 is reported as left and index 1 as right. Returns the cached array,
		/// which stays null until a TFittingViewModel becomes the DataContext.
		/// </summary>
		public THearingInstrument[] HI
		{
			get
			{
				if (this.DataContext != null && this.DataContext is TFittingViewModel)
				{
					_HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
				}
				return _HI;
			}
		}

		/// <summary>
		/// Falls back to default(TSide) when there is no fitting view model; callers cast the
		/// result to an int to index HI.
		/// </summary>
		public TSide ValidSide
		{
			get
			{
				TSide RetVal = default(TSide);
				if (this.DataContext != null && this.DataContext is TFittingViewModel)
				{
					RetVal = ((TFittingViewModel)this.DataContext).GetValidSide();
				}
				return RetVal;
			}
		}

		//===================================================================
		private const Int16 LowBatteryTone = 2;

		private TSimulationData SimulatedIndicatorType = new TSimulationData() { DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string> { JALTENIX.App.Localization.Resources.rsTones, JALTENIX.App.Localization.Resources.rsMelodies, JALTENIX.App.Localization.Resources.rsVoice } };
		/// <summary>
		/// Display strings that PopulateElements gives to the frequency and intensity controls for
		/// simulation.
		/// </summary>
		private TSimulationData SimulatedIndicatorFreq = new TSimulationData() { DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string> { "500 Hz", "1000 Hz", "1500 Hz", "2000 Hz" } };
		private TSimulationData SimulatedIndicatorIntensity = new TSimulationData() { DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string> { "90 dB", "95 dB", "100 dB", "105 dB" } };

		private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
		private THearingInstrument[] _HI = null;
		//===================================================================
		public ucIndicators()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent because it needs the named controls that
			// InitializeComponent creates.
			this.PopulateElements();
		}

		private void PopulateElements()
		{
			TBindingTools.BindControlForSimulation(IndicatorFreq, this.SimulatedIndicatorFreq);
			TBindingTools.BindControlForSimulation(IndicatorIntensity, this.SimulatedIndicatorIntensity);
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
            // Makes "simulate through instrument" (index 0) the default target each time the
            // control loads.
            lstSimulationTarget.SelectedItem = lbiSimulateThroughInstrument;
			IndicatorFreq.Focus();
		}

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Skipped for a null DataContext, because every step below reads the view model or the
            // HI array.
            if (this.DataContext != null)
            {
                this.SetDataBinding();
                this.SetBinauralView();
                this.SetVisibleMemButtons();
                this.SetControlsVisibility();
                this.SetSupportedOptions();
            }
        }

        private void SetControlsVisibility()
        {
			try
			{
				// Shown only if the parameter exists and is marked visible for the valid side. Any
				// exception, such as HI still being null, collapses both the control and its
				// label. The label always copies the control's visibility.
				this.ctrlEnableMemSwitchTones.Visibility = HI[(int)ValidSide].Circuit.Parameters[TParamName.Indicators_enableMemSwitchTones] != null && HI[(int)ValidSide].Circuit.Parameters[TParamName.Indicators_enableMemSwitchTones].IsVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
				this.lblEnableMemSwitchTones.Visibility = this.ctrlEnableMemSwitchTones.Visibility;
			}
			catch
			{
				this.ctrlEnableMemSwitchTones.Visibility = System.Windows.Visibility.Collapsed;
				this.lblEnableMemSwitchTones.Visibility = System.Windows.Visibility.Collapsed;
			}

			try
			{
				this.ctrlEnableLowBattTones.Visibility = HI[(int)ValidSide].Circuit.Parameters[TParamName.Battery_enableBatteryTones] != null && HI[(int)ValidSide].Circuit.Parameters[TParamName.Battery_enableBatteryTones].IsVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
				this.lblEnableLowBattTones.Visibility = this.ctrlEnableLowBattTones.Visibility;
			}
			catch
			{
				this.ctrlEnableLowBattTones.Visibility = System.Windows.Visibility.Collapsed;
				this.lblEnableLowBattTones.Visibility = System.Windows.Visibility.Collapsed;
			}
        }

        private void SetSupportedOptions()
        {
            // Index 1 is the local-beep target, where every tone button is enabled whatever the
            // instruments support.
            Boolean SimTarget = lstSimulationTarget.SelectedIndex == 1;
            Boolean MemTones = false;
            Boolean LowBattTones = false;
            // Support is ORed over the detected sides, so one supporting instrument enables the
            // buttons; for example, left supports test tones and right does not, so the memory
            // buttons are enabled.
            if (HI[0].WasDetected)
            {
                MemTones |= HI[0].Circuit.IsTestToneSupported();
                LowBattTones |= HI[0].Circuit.IsPlayToneSupported();
            }
            if (HI[1].WasDetected)
            {
                MemTones |= HI[1].Circuit.IsTestToneSupported();
                LowBattTones |= HI[1].Circuit.IsPlayToneSupported();
            }
            btnTestMem1Tone.IsEnabled = MemTones || SimTarget;
            btnTestMem2Tone.IsEnabled = MemTones || SimTarget;
            btnTestMem3Tone.IsEnabled = MemTones || SimTarget;
            btnTestMem4Tone.IsEnabled = MemTones || SimTarget;
            btnLowBattTone.IsEnabled = LowBattTones || SimTarget;
            btnCriticallyLowBattTone.IsEnabled = LowBattTones || SimTarget;
        }

        private void SetVisibleMemButtons()
        {
            // Starts at 1 so the memory 1 button is never collapsed here. Example: left has 3
            // memories and right is not detected, so maxMemories is 3 and only the memory 4 button
            // is collapsed.
            int maxMemories = 1;
            if (HI[0].WasDetected)
            {
                maxMemories = Math.Max(maxMemories, (int)HI[0].MaxMemories);
            }
            if (HI[1].WasDetected)
            {
                maxMemories = Math.Max(maxMemories, (int)HI[1].MaxMemories);
            }
            //Hide simulated memory changes if the instruments don't support it
            if (maxMemories < 4)
            {
                btnTestMem4Tone.Visibility = Visibility.Collapsed;
            }
            if (maxMemories < 3)
            {
                btnTestMem3Tone.Visibility = Visibility.Collapsed;
            }
            if (maxMemories < 2)
            {
                btnTestMem2Tone.Visibility = Visibility.Collapsed;
            }

        }

        private void SetDataBinding()
        {
            try
            {
				// Each control is bound by parameter name to a Config parameter of the view model;
				// a failure in any binding shows a single message box.
				TBindingTools.BindControl(this.DataContext, IndicatorFreq, "Tone_Frequency", TParamType.Config);
				TBindingTools.BindControl(this.DataContext, IndicatorIntensity, "Tone_Level", TParamType.Config);
				TBindingTools.BindControl(this.DataContext, ctrlEnableMemSwitchTones, "Switch_Tone", TParamType.Config);
				TBindingTools.BindControl(this.DataContext, ctrlEnableLowBattTones, "Low_Batt_Warning", TParamType.Config);
            }
            catch (Exception e2)
            {
				MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", Name, e2));
            }
        }
		private void SetBinauralView()
		{
			try
			{
				// Each side-aware control receives the detected side to lay itself out for one or
				// both instruments.
				IndicatorFreq.CollapseSide(this.DetectedSide);
				IndicatorIntensity.CollapseSide(this.DetectedSide);
				ctrlEnableMemSwitchTones.CollapseSide(this.DetectedSide);
				ctrlEnableLowBattTones.CollapseSide(this.DetectedSide);
				ctrlEnableMemSwitchTones.CollapseSide(this.DetectedSide);
				//#9765 LowBatt must be shown independant
				ctrlEnableLowBattTones.SetVisibility(this.DetectedSide, Visibility.Visible);
			}
			catch (Exception e1)
			{
				MessageBox.Show(string.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\rException: {1}", Name, e1));
			}
		}
		//-------------------------------------------------------------------
        #region EventHandlers 
        private void lstSimulationTarget_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SetSupportedOptions();
        }

		private void btnTestMemTone_Click(object sender, RoutedEventArgs e)
        {
			// The memory number is parsed from the button's text content; for example, "3" gives
			// 3.
			Int16 Mem = Convert.ToInt16(((Button)sender).Content.ToString());
			// Slots stay at the enum default for an undetected side or a memory beyond
			// MaxMemories, so those sides are never reported as unsupported.
			TCircuitErrors[] retVal = new TCircuitErrors[2];

            switch (lstSimulationTarget.SelectedIndex)
            {
                case 0: 
                    //Simulate through Instrument
			        if (this.DataContext != null)
				        {
                        if (HI[0].WasDetected)
                        {
                            if (Mem <= HI[0].MaxMemories) { retVal[0] = HI[0].TestTone(Mem); }
                        }
                        if (HI[1].WasDetected)
                        {
                            if (Mem <= HI[1].MaxMemories) { retVal[1] = HI[1].TestTone(Mem); }
                        }

                        // The side label is built as follows: rsLeft when only index 0 failed,
                        // rsBoth when both failed, rsRight when only index 1 failed.
                        if (retVal[0] == TCircuitErrors.FeatureNOTSupported || retVal[1] == TCircuitErrors.FeatureNOTSupported)
                        {
                            string side = "";
                            if (retVal[0] == TCircuitErrors.FeatureNOTSupported)
                            {
                                side = JALTENIX.App.Localization.Resources.rsLeft;
                                if (retVal[1] == TCircuitErrors.FeatureNOTSupported)
                                {
                                    side = JALTENIX.App.Localization.Resources.rsBoth;
                                }
                            }
                            else if (retVal[1] == TCircuitErrors.FeatureNOTSupported)
                            {
                                side = JALTENIX.App.Localization.Resources.rsRight;
                            }

                            MessageBox.Show(string.Format("{0}:{1}{1}{2}", JALTENIX.App.Localization.Resources.rsFollowingInstrumentsDontSupportToneSimulation, Environment.NewLine, side), Name, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
				        }
                    break;
                default:
			        // Any target other than index 0 plays the memory tone as local beeps.
			        PlayMemTone(Mem);
                    break;
            }
        }

		private void btnLowBattTone_Click(object sender, RoutedEventArgs e)
		{
			Int32 Times = 3;
			// A button whose name contains "CriticallyLow" repeats six times; any other button
			// repeats three times.
			Times = ((Button)sender).Name.Contains("CriticallyLow") ? 6 : 3;
			switch (lstSimulationTarget.SelectedIndex)
            {
                case 0: 
                    //Simulate through Instrument
			        if (this.DataContext != null)
				        {
					        // Each repetition sends the tone to both instruments and then waits
					        // 500 ms, so six repetitions take at least 3 seconds on the calling
					        // thread.
					        for (int i = 0; i < Times; i++)
						        {
							        HI[0].TestTone(LowBatteryTone); 
							        HI[1].TestTone(LowBatteryTone); 
							        Thread.Sleep(500);
						        }
				        }
                    break;
                default:
			        PlayLowBattTone(Times);
                    break;
            }
		}

		private static void PlayLowBattTone(Int32 Times)
		{
			// Each repetition plays two 800 Hz beeps of 300 ms each and then pauses 500 ms, for
			// about 1.1 s per repetition.
			for (int i = 0; i < Times; i++)
				{
					Console.Beep(800, 300);
					Console.Beep(800, 300);
					Thread.Sleep(500);
				}
		}

		private static void PlayMemTone(Int32 Mem)
		{
			// Beeps once per memory number, so memory 3 gives three 300 ms beeps at 800 Hz with no
			// pause between them.
			for (int i = 0; i < Mem; i++)
				{
					Console.Beep(800, 300);
				}
		}


        #endregion
		      


        }
}
