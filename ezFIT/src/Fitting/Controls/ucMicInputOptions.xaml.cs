/*
 * Code-behind for a WPF user control that shows per-side (left/right) options for a
 * hearing-instrument fitting: microphone input source, noise generator level and tone, output
 * mode, and wireless streaming with its attenuation settings. The constructor fills each
 * side-by-side control with fixed display lists for simulation. Each time the DataContext changes,
 * the controls are bound to named parameters of the fitting view model, and then shown, hidden or
 * narrowed to one side based on the detected instruments and the parameters they expose. Changing
 * the microphone input turns the noise generator controls on or off. The DetectedSide, HI and
 * ValidSide properties re-read the view model on every access.
 */
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Fitting.Controls
{
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public partial class ucMicInputOptions : UserControl
    {
        /// <summary>
        /// Cache for DetectedSide. It holds None until a TFittingViewModel DataContext is read, and
        /// keeps the last value read after that.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Which instrument sides were detected. SetBinauralView passes it to CollapseSide on each
        /// per-side control.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                // The value is refreshed only when the DataContext is a TFittingViewModel. In any
                // other case the cached value is returned unchanged.
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        // The error is reported in a message box instead of being thrown. The
                        // getter then returns the previously cached value.
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\r" +
                                                      "Exception: {1}", this.Name, ex));
                    }
                }

                return _DetectedSide;
            }
        }

        /// <summary>
        /// Cache for HI. It stays null until a TFittingViewModel DataContext has been seen.
        /// </summary>
        private THearingInstrument[] _HI = null;
        /// <summary>
        /// The fitting's instrument array. Callers index it by casting ValidSide to int, so the
        /// TSide values must line up with the array positions.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    // This is re-read on every access, so the returned array always comes from the
                    // current view model when one is set.
                    _HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
                }

                return _HI;
            }
        }

        /// <summary>
        /// The side used to look up instrument parameters. It is asked of the view model each time,
        /// not cached.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                // Right is the fallback when the DataContext is not a TFittingViewModel.
                TSide side = TSide.Right;

                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    side = ((TFittingViewModel)this.DataContext).GetValidSide();
                }

                return side;
            }
        }

        #region Simulation Data

        /// <summary>
        /// Display strings for the microphone input control in simulation mode: 10 localized
        /// entries, including plain and Mic1 noise generator variants.
        /// </summary>
        private TSimulationData SimulatedMicInput = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> { JALTENIX.App.Localization.Resources.rsOmniMic ,
                                                               JALTENIX.App.Localization.Resources.rsLoopSystem,
                                                               JALTENIX.App.Localization.Resources.rsTelecoil,
                                                               JALTENIX.App.Localization.Resources.rsCardioid,
                                                               JALTENIX.App.Localization.Resources.rsSuperCardioid,
                                                               JALTENIX.App.Localization.Resources.rsHyperCardioid,
                                                               JALTENIX.App.Localization.Resources.rsNoiseGenerator,
                                                               JALTENIX.App.Localization.Resources.rsMic1Telecoil,
                                                               JALTENIX.App.Localization.Resources.rsMic1LoopSystem,
                                                               JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator },
        };

        /// <summary>
        /// Two entries for the streaming on/off control: disabled, then enabled.
        /// </summary>
        private TSimulationData SimulatedStreamingEnabled = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> { JALTENIX.App.Localization.Resources.rsDisabled,
                                                               JALTENIX.App.Localization.Resources.rsEnabled },
        };

        /// <summary>
        /// 26 entries: 0 dB down to -24 dB in 1 dB steps (25 values), then "Off". PopulateElements
        /// hands this one instance to all four attenuation controls.
        /// </summary>
        private TSimulationData SimulatedAttenuation = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> {  "0 dB",
                                                                "-1 dB",
                                                                "-2 dB",
                                                                "-3 dB",
                                                                "-4 dB",
                                                                "-5 dB",
                                                                "-6 dB",
                                                                "-7 dB",
                                                                "-8 dB",
                                                                "-9 dB",
                                                                "-10 dB",
                                                                "-11 dB",
                                                                "-12 dB",
                                                                "-13 dB",
                                                                "-14 dB",
                                                                "-15 dB",
                                                                "-16 dB",
                                                                "-17 dB",
                                                                "-18 dB",
                                                                "-19 dB",
                                                                "-20 dB",
                                                                "-21 dB",
                                                                "-22 dB",
                                                                "-23 dB",
                                                                "-24 dB",
                                                                "Off"},
        };

        /// <summary>
        /// 8 levels from 30 to 65 dB SPL in 5 dB steps.
        /// </summary>
        private TSimulationData SimulatedNoiseGenIntensity = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> { "30dB SPL",
                                                               "35dB SPL",
                                                               "40dB SPL",
                                                               "45dB SPL",
                                                               "50dB SPL",
                                                               "55dB SPL",
                                                               "60dB SPL",
                                                               "65dB SPL" },
        };

        /// <summary>
        /// 12 tone frequencies from 200 Hz to 7200 Hz. The steps are uneven; for example, 3500 Hz
        /// is followed by 4200 Hz.
        /// </summary>
        private TSimulationData SimulatedNoiseGenFreq = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> {  "200 Hz",
                                                                "500 Hz",
                                                                "1000 Hz",
                                                                "1500 Hz",
                                                                "2000 Hz",
                                                                "2500 Hz",
                                                                "3000 Hz",
                                                                "3500 Hz",
                                                                "4200 Hz",
                                                                "5200 Hz",
                                                                "6200 Hz",
                                                                "7200 Hz" },
        };

        /// <summary>
        /// Two entries: the localized class word followed by B and by D.
        /// </summary>
        private TSimulationData SimulatedOutputMode = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string>  { String.Format("{0} B", JALTENIX.App.Localization.Resources.rsClass),
                                                                String.Format("{0} D", JALTENIX.App.Localization.Resources.rsClass) },
        };


        #endregion

        /// <summary>
        /// Builds the control and loads its simulation lists. Live bindings wait until a
        /// DataContext arrives.
        /// </summary>
        public ucMicInputOptions()
        {
            // This must run before PopulateElements, because it creates the named child controls
            // that PopulateElements uses.
            InitializeComponent();
            PopulateElements();
        }

        /// <summary>
        /// Gives each side-by-side control its fixed simulation list, so it shows choices even
        /// without an instrument.
        /// </summary>
        private void PopulateElements()
        {
            ///Sim control....
            TBindingTools.BindControlForSimulation(MicInput, SimulatedMicInput);
            // The two noise generator controls each get their own list, while the four attenuation
            // controls below share one list.
            TBindingTools.BindControlForSimulation(NoiseGenIntensity, SimulatedNoiseGenIntensity);
            TBindingTools.BindControlForSimulation(NoiseGenFreq, SimulatedNoiseGenFreq);
            TBindingTools.BindControlForSimulation(OutputMode, SimulatedOutputMode);
            TBindingTools.BindControlForSimulation(Streaming_Enabled, SimulatedStreamingEnabled);
            TBindingTools.BindControlForSimulation(Stereo_MicAttenuation, SimulatedAttenuation);
            TBindingTools.BindControlForSimulation(Stereo_StreamAttenuation, SimulatedAttenuation);
            TBindingTools.BindControlForSimulation(Phone_MicAttenuation, SimulatedAttenuation);
            TBindingTools.BindControlForSimulation(Phone_StreamAttenuation, SimulatedAttenuation);
        }

        /// <summary>
        /// Moves keyboard focus to the microphone input control once the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            MicInput.Focus();
        }

        /// <summary>
        /// Runs on every DataContext change, including a change to null, so bindings and visibility
        /// follow the current fitting.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When the Data Context is changed inject all the Bindings
            SetDataBinding();
            // This runs after binding because it reads the same parameters from the instruments
            // through HI and ValidSide.
            SetBinauralView();
        }

        /// <summary>
        /// Binds eight controls to parameters by name. Input source, streaming and attenuation use
        /// memory parameters, while noise level and tone frequency use config parameters.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                // Some names are string literals and others come from the TParamName constants
                // turned into strings. Each string must match a parameter key known to the binding
                // tools.
                TBindingTools.BindControl(this.DataContext, MicInput, "Input_mux", TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, Streaming_Enabled, String.Format("{0}", TParamName.ST_CB_EN), TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, Stereo_MicAttenuation, String.Format("{0}", TParamName.S_MIC_ATTEN), TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, Stereo_StreamAttenuation, String.Format("{0}", TParamName.S_ST_ATTEN), TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, Phone_MicAttenuation, String.Format("{0}", TParamName.ST_MIC_ATTEN), TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, Phone_StreamAttenuation, String.Format("{0}", TParamName.PH_ST_ATTEN), TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, NoiseGenIntensity, "Noise_Level", TParamType.Config);
                TBindingTools.BindControl(this.DataContext, NoiseGenFreq, "Tone_Frequency", TParamType.Config);
            }
            catch (Exception ex)
            {
                // A single try wraps all the calls, so a failure in one binding skips every
                // binding after it. The error is shown instead of thrown.
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\r" +
                                              "Exception: {1}", this.Name, ex));
            }
        }

        /// <summary>
        /// Sets visibility from what the instrument on ValidSide offers, and narrows each per-side
        /// control to the detected sides.
        /// </summary>
        private void SetBinauralView()
        {
            try
            {
                // This runs before the DataContext check, so the input control is narrowed even
                // when there is no DataContext.
                MicInput.CollapseSide(DetectedSide);

                // A DataContext that is not a TFittingViewModel also passes this check. In that
                // case HI may still be null, and the resulting exception is caught and shown by
                // the handler below.
                if (this.DataContext != null)
                {
                    // Hide the Int and Freq for the Noise Generator if it's not available
                    if (HI[(int)ValidSide].ParametersMemory["Input_mux"] != null)
                    {
                        // The noise generator rows are considered only if the input list offers
                        // the plain noise generator entry. The Mic1 variant is not checked here.
                        if (HI[(int)ValidSide].ParametersMemory["Input_mux"].DisplayValues.Contains(JALTENIX.App.Localization.Resources.rsNoiseGenerator))
                        {
                            // A parameter shows only if it exists (non-null lookup) and is marked
                            // visible. Level and tone are decided separately, so either one can
                            // show alone.
                            if (HI[(int)ValidSide].ParametersMemory["Noise_Level"] != null && HI[(int)ValidSide].ParametersMemory["Noise_Level"].IsVisible)
                            {
                                NoiseGenIntensity.Visibility = Visibility.Visible;
                                lblNoiseGeneratorIntensity.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                NoiseGenIntensity.Visibility = Visibility.Collapsed;
                                lblNoiseGeneratorIntensity.Visibility = Visibility.Collapsed;
                            }

                            if (HI[(int)ValidSide].ParametersMemory["Tone_Frequency"] != null && HI[(int)ValidSide].ParametersMemory["Tone_Frequency"].IsVisible)
                            {
                                NoiseGenFreq.Visibility = Visibility.Visible;
                                lblNoiseGeneratorFreq.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                NoiseGenFreq.Visibility = Visibility.Collapsed;
                                lblNoiseGeneratorFreq.Visibility = Visibility.Collapsed;
                            }

                            // Side narrowing is applied to the noise controls only on this branch.
                            NoiseGenIntensity.CollapseSide(DetectedSide);
                            NoiseGenFreq.CollapseSide(DetectedSide);
                        }
                        else
                        {
                            // If the input cannot select the noise generator, both noise controls
                            // and their labels are hidden.
                            NoiseGenIntensity.Visibility = Visibility.Collapsed;
                            NoiseGenFreq.Visibility = Visibility.Collapsed;
                            lblNoiseGeneratorIntensity.Visibility = Visibility.Collapsed;
                            lblNoiseGeneratorFreq.Visibility = Visibility.Collapsed;
                        }

                        // Hide Wireless attenuation and Streaming Enabled if Wireless is not supported
                        if (HI[(int)ValidSide].ParametersMemory[TParamName.ST_CB_EN] != null)
                        {
                            // The presence of the streaming-enable parameter is the only test for
                            // showing the whole wireless group. The attenuation parameters
                            // themselves are not checked.
                            lblStreaming.Visibility = Visibility.Visible;
                            Streaming_Enabled.Visibility = Visibility.Visible;
                            Streaming_Enabled.CollapseSide(DetectedSide);

                            lblStereoStreamSrc.Visibility = Visibility.Visible;
                            lblStereoMicAtten.Visibility = Visibility.Visible;
                            lblStereoStrmAtten.Visibility = Visibility.Visible;
                            lblPhoneStreamSrc.Visibility = Visibility.Visible;
                            lblPhoneMicAtten.Visibility = Visibility.Visible;
                            lblPhoneStrmAtten.Visibility = Visibility.Visible;
                            btnWirelessAttenuationInfo.Visibility = Visibility.Visible;

                            Stereo_MicAttenuation.Visibility = Visibility.Visible;
                            Stereo_StreamAttenuation.Visibility = Visibility.Visible;
                            Phone_MicAttenuation.Visibility = Visibility.Visible;
                            Phone_StreamAttenuation.Visibility = Visibility.Visible;

                            Stereo_MicAttenuation.CollapseSide(DetectedSide);
                            Stereo_StreamAttenuation.CollapseSide(DetectedSide);
                            Phone_MicAttenuation.CollapseSide(DetectedSide);
                            Phone_StreamAttenuation.CollapseSide(DetectedSide);

                        }
                        else
                        {
                            lblStreaming.Visibility = Visibility.Collapsed;
                            Streaming_Enabled.Visibility = Visibility.Collapsed;

                            lblStereoStreamSrc.Visibility = Visibility.Collapsed;
                            lblStereoMicAtten.Visibility = Visibility.Collapsed;
                            lblStereoStrmAtten.Visibility = Visibility.Collapsed;
                            lblPhoneStreamSrc.Visibility = Visibility.Collapsed;
                            lblPhoneMicAtten.Visibility = Visibility.Collapsed;
                            lblPhoneStrmAtten.Visibility = Visibility.Collapsed;

                            Stereo_MicAttenuation.Visibility = Visibility.Collapsed;
                            Stereo_StreamAttenuation.Visibility = Visibility.Collapsed;
                            Phone_MicAttenuation.Visibility = Visibility.Collapsed;
                            Phone_StreamAttenuation.Visibility = Visibility.Collapsed;
                            btnWirelessAttenuationInfo.Visibility = Visibility.Collapsed;
                        }
                    }
                }

                // This is inside the try, so it is skipped if any earlier step threw.
                OutputMode.CollapseSide(DetectedSide);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\r" +
                                              "Exception: {1}", this.Name, ex));
            }
        }

        /// <summary>
        /// Turns the noise generator controls on or off based on the input selected on either side.
        /// </summary>
        private void MicInput_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Either side selecting either noise generator entry counts. For example, left on the
            // omni mic and right on Mic1 noise generator still takes this branch.
            if (MicInput.SelectedItemLeft == JALTENIX.App.Localization.Resources.rsNoiseGenerator ||
                MicInput.SelectedItemRight == JALTENIX.App.Localization.Resources.rsNoiseGenerator||
                MicInput.SelectedItemLeft == JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator ||
                MicInput.SelectedItemRight == JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator)
            {
                // Both the level and tone parameters must exist and be enabled on the ValidSide
                // instrument. If either fails, neither control is changed and each keeps its
                // current enabled state.
                if (HI[(int)ValidSide].ParametersMemory["Noise_Level"] != null && HI[(int)ValidSide].ParametersMemory["Noise_Level"].IsEnabled &&
                    HI[(int)ValidSide].ParametersMemory["Tone_Frequency"] != null && HI[(int)ValidSide].ParametersMemory["Tone_Frequency"].IsEnabled)
                {
                    NoiseGenIntensity.IsEnabled = true;
                    NoiseGenFreq.IsEnabled = true;
                }
            }
           else
            {
                // Any selection other than a noise generator on both sides disables both noise
                // controls.
                NoiseGenIntensity.IsEnabled = false;
                NoiseGenFreq.IsEnabled = false;
            }
           

        }
    }
}
