/*
 * Lets the user set a tone level for each test frequency and ear, and play those tones through the
 * PC speaker or through the connected instruments. The eight spinners, one per TToneFreq member,
 * are rebound on every DataContext change. With a context, each is bound to its pair of per-side
 * entries in ToneLevels; with a null context, all are bound to the single SimulatedToneLevels
 * object. Spinner clicks and play buttons get their frequency by parsing the digits after a fixed
 * prefix in the control's name, then map it to a TToneFreq position. That position indexes the
 * ToneLevels rows and is also the tone index passed to the instruments. The click handlers cast
 * DataContext to TFittingViewModel to read the active instrument side, so they expect that type to
 * be set.
 */
namespace ezFIT.Fitting.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using JALTENIX.App.Types;
    using JALTENIX.Instrument.Circuit;
    using JALTENIX.App.ViewModel;
    using JALTENIX.Fitting;
    using ezFIT.Tools;

    /// <summary>
    /// ezFIT ucInSituVerification partial class.
    /// </summary>
    public partial class ucInSituVerification : UserControl
    {
        #region Private Members.

        /// <summary>
        /// The member order matters: each member's position is the column index into both
        /// ToneLevels rows and the tone index sent to an instrument, and ConvertToneFreqToRawFreq
        /// gives its frequency in Hz.
        /// </summary>
        private enum TToneFreq
        {
            Freq0250,  //Hz
            Freq0500,  //Hz
            Freq1000,  //Hz
            Freq1500,  //Hz
            Freq2000,  //Hz
            Freq3000,  //Hz
            Freq4000,  //Hz
            Freq6000   //Hz
        }

        /// <summary>
        /// Holds the fifteen level choices "20" to "90" in steps of 5. All eight spinners share
        /// this one object when there is no data context, and SetupToneLevelsData copies its list
        /// into every per-side entry.
        /// </summary>
        private TSimulationData SimulatedToneLevels = new TSimulationData
        {
            DisplayValues = new ObservableCollection<string> 
            { "20", "25", "30", "35", "40", "45", "50", "55", "60", "65", "70", "75", "80", "85", "90" }
        };

        //saved sim / instr caliibration data 
        private TSimulationData[][] ToneLevels = new TSimulationData[2][];

        /// <summary>
        /// Casting -1 gives a value that matches no named member, so until a view model is present
        /// SetBinauralView finds it equal to neither Left nor Right and shows both sweep buttons.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide =
            unchecked((TInstrumentDetectedResults)(-1)); // Dummy value

        /// <summary>
        /// Gets currently selected instrument(s).
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                // Re-read from the view model on every access, so the result follows the current
                // fitting rather than the value cached at binding time.
                if (DataContext != null && DataContext is TFittingViewModel)  //setup UC Specific bindings
                {
                    try
                    {
                        _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
                    }
                    catch (System.Exception ex)
                    {
                        // On failure the error is shown and the getter falls through to return the
                        // last cached value, which may still be the -1 placeholder.
                        MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\r" +
                                        "Exception: {1}", this.Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }

        private JALTENIX.Instrument.Circuit.THearingInstrument[] _HI = null; //array of instruments.

        /// <summary>
        /// Gets all valid instruments connected.
        /// </summary>
        public JALTENIX.Instrument.Circuit.THearingInstrument[] HI
        {
            get
            {
                // Without a view model the last array read is returned, which is null if no view
                // model has ever been set.
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    _HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
                }
                return _HI;
            }
        }

        /// <summary>
        /// Gets the valid side.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                // Left is the fallback side when no view model is attached.
                TSide validSide = TSide.Left;
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    validSide = ((TFittingViewModel)this.DataContext).GetValidSide();
                }
                return validSide;
            }
        }

        #endregion
        #region Constructors/UC Loading

        /// <summary>
        /// Default ezFIT ucInSituVerification public constructor.
        /// </summary>
        public ucInSituVerification()
        {
            InitializeComponent();
            // SetDataBinding indexes into ToneLevels, so its entries have to exist before any
            // binding runs; building them in the constructor ensures that.
            PopulateElements();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            spinFreq0250.Focus();
            // The target label and its border start hidden each time the control loads.
            lblTarget.Visibility = Visibility.Hidden;
            brdTarget.Visibility = Visibility.Hidden;
        }

        #endregion

        private void PopulateElements()
        {
            SetupToneLevelsData();
        }

        private void SetupToneLevelsData()
        {
            // One column per TToneFreq member, which is eight as the enum stands, so adding a
            // member widens both rows automatically.
            int toneFreqCount = Enum.GetValues(typeof(TToneFreq)).Length;

            // ToneLevels has two rows, one per side, and each row is a separate array.
            for (int i = 0; i < ToneLevels.Length; i++)
            {
                ToneLevels[i] = new TSimulationData[toneFreqCount];
            }

            for (int j = 0; j < ToneLevels.Length; j++)
            {
                for (int k = 0; k < ToneLevels[j].Length; k++)
                {
                    ToneLevels[j][k] = new TSimulationData();
                    // The ObservableCollection constructor copies the fifteen strings, so each of
                    // the sixteen entries owns its own list and editing one does not change the
                    // others or the template.
                    ToneLevels[j][k].DisplayValues = new ObservableCollection<string>(SimulatedToneLevels.DisplayValues);
                }
            }
        }

        /// <summary>
        /// Binds all controls: if datacontext is simulation sytle. 
        /// </summary>
        private void BindControlsAllForSimulation()
        {
            // Only the first spinner is checked; the other seven are assumed to exist whenever it
            // does.
            if (spinFreq0250 != null) //this guards against the custom spinner not being constructed yet. 
            {
                // Every spinner is bound to the same object here, so in simulation all eight
                // frequencies show and change one shared value.
                TBindingTools.BindControlForSimulation(spinFreq0250, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq0500, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq1000, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq1500, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq2000, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq3000, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq4000, SimulatedToneLevels);
                TBindingTools.BindControlForSimulation(spinFreq6000, SimulatedToneLevels);
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A non-null context gets per-side bindings and button visibility; a null context
            // falls back to the shared simulation object.
            if (this.DataContext != null)
            {
                SetDataBinding();
                SetBinauralView(); 
            }
            else // Simulation Data Context
            {
                BindControlsAllForSimulation();
            }
        }

        private void SetDataBinding()
        {
            try
            {
                //Unbind all first
                spinFreq0250.ClearDataBindings();
                // Bindings are cleared before rebinding because this runs again on each non-null
                // DataContext change.
                spinFreq0500.ClearDataBindings();
                spinFreq1000.ClearDataBindings();
                spinFreq1500.ClearDataBindings();
                spinFreq2000.ClearDataBindings();
                spinFreq3000.ClearDataBindings();
                spinFreq4000.ClearDataBindings();
                spinFreq6000.ClearDataBindings();
                // Each spinner gets the entries at its enum position from row 0 and row 1. An
                // exception in any call skips the remaining calls, so later spinners stay unbound.
                TBindingTools.BindControlToLocalData(DataContext, spinFreq0250, ToneLevels[0][(int)TToneFreq.Freq0250], ToneLevels[1][(int)TToneFreq.Freq0250]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq0500, ToneLevels[0][(int)TToneFreq.Freq0500], ToneLevels[1][(int)TToneFreq.Freq0500]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq1000, ToneLevels[0][(int)TToneFreq.Freq1000], ToneLevels[1][(int)TToneFreq.Freq1000]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq1500, ToneLevels[0][(int)TToneFreq.Freq1500], ToneLevels[1][(int)TToneFreq.Freq1500]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq2000, ToneLevels[0][(int)TToneFreq.Freq2000], ToneLevels[1][(int)TToneFreq.Freq2000]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq3000, ToneLevels[0][(int)TToneFreq.Freq3000], ToneLevels[1][(int)TToneFreq.Freq3000]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq4000, ToneLevels[0][(int)TToneFreq.Freq4000], ToneLevels[1][(int)TToneFreq.Freq4000]);
                TBindingTools.BindControlToLocalData(DataContext, spinFreq6000, ToneLevels[0][(int)TToneFreq.Freq6000], ToneLevels[1][(int)TToneFreq.Freq6000]);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r" +
                    "\n\rException: {1}", this.Name, ex));
            }
        }

        private void SetBinauralView()
        {
            try
            {
                // A side's button hides only when the detected result is exactly the other side.
                // Any other value, including the -1 placeholder, shows both buttons.
                btnPresentToneSweepLeft.Visibility = DetectedSide != TInstrumentDetectedResults.Right ? Visibility.Visible : Visibility.Collapsed;
                btnPresentToneSweepRight.Visibility = DetectedSide != TInstrumentDetectedResults.Left ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r" +
                                "\n\rException: {1}", this.Name, ex));
            }
        }

        private void btnPresentToneSweep_Click(object sender, RoutedEventArgs e)
        {
            // The side comes from the button's name: a name containing "Left" picks Left, and any
            // other name picks Right.
            TSide side = ((Button)sender).Name.Contains("Left") ? TSide.Left : TSide.Right;
            // The first list item selects level 4 and any other selection, including none (-1),
            // selects 15.
            short sweepLevel = lstToneSweepLevel.SelectedIndex == 0 ? (short)4 : (short)15;
            short sweepSpeed = 500; // Medium     

            // The slider value is truncated toward zero, so 1.7 becomes 1 and gives 500. A value
            // outside 0 to 2 keeps the 500 default.
            switch ((int)sliderToneSweepSpeed.Value)
            {
                case 0: //Slow
                    sweepSpeed = 1000;
                    break;
                case 1: //Medium
                    sweepSpeed = 500;
                    break;
                case 2: //Fast
                    sweepSpeed = 200;
                    break;
                default:
                    break;
            }


            // When the target list is hidden the user cannot choose a target, so it is set from
            // the fitting: 0 (PC) for a simulation, otherwise 1 (instrument).
            if (DataContext != null)
            {
                if (lstSimulationTarget.Visibility != Visibility.Visible)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.IsSimulation)
                    {
                        lstSimulationTarget.SelectedIndex = 0;
                    }
                    else
                    {
                        lstSimulationTarget.SelectedIndex = 1;
                    }
                }
                
            }

            switch (lstSimulationTarget.SelectedIndex)
            {
                case 0: // Simulation target is PC.

                    // The PC sweep calls Console.Beep once per frequency and uses sweepSpeed as
                    // each tone's length, so Slow plays 8 × 1000 ms, about eight seconds in all.
                    for (short k = 0; k <= (int)TToneFreq.Freq6000; k++)
                    {
                        PlayTone(k, sweepSpeed);
                    }

                    break;

                case 1: // Simulation target is Instrument.

                    for (short i = 0; i <= (int)TToneFreq.Freq6000; i++)
                    {
                        // The sweep is played on one instrument only, the side taken from the
                        // button, at the sweep level from the list rather than at the stored
                        // per-frequency levels.
                        HI[(int)side].PlayTone(i, sweepLevel, sweepSpeed);
                    }

                    break;

                default:
                    break;
            }
        }

        private void PlayTone(short aToneFreqIdx, short aDuration)
        {
            // The index is converted to Hz and passed with the duration in milliseconds; an index
            // outside the enum range falls back to 250 Hz.
            Console.Beep(ConvertToneFreqIdxToRawFreq(aToneFreqIdx), aDuration);
        }

        private void btnPlayFreq_Click(object sender, RoutedEventArgs e)
        {
            TActiveInstrumentSide activeInstrumentSide =
                ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide;

            // The frequency is the digits after the "btnPlayFreq" prefix, so "btnPlayFreq1500"
            // gives 1500, which maps to Freq1500 at index 3.
            int rawFreq = Convert.ToInt32(((Button)sender).Name.Substring("btnPlayFreq".Length));
            short duration = 1000;

            switch (lstSimulationTarget.SelectedIndex)
            {
                case 0: // Simulation target is PC.

                    // The PC path plays one fixed 1000 ms beep and ignores the stored level.
                    PlayTone((short)ConvertRawFreqToToneFreqIdx(rawFreq), duration);

                    break;

                case 1: // Simulation target is Instrument.

                    // Binaural satisfies both conditions, so the tone plays on the left instrument
                    // and then on the right, each at its own stored level.
                    if (activeInstrumentSide == TActiveInstrumentSide.Left ||
                        activeInstrumentSide == TActiveInstrumentSide.Binaural)
                    {
                        // The level is that side's ToneLevels entry for this frequency, cast to
                        // short.
                        HI[(int)TSide.Left].PlayTone((short)ConvertRawFreqToToneFreqIdx(rawFreq),
                            (short)ToneLevels[(int)TSide.Left][ConvertRawFreqToToneFreqIdx(rawFreq)].Value, duration);
                    }

                    if (activeInstrumentSide == TActiveInstrumentSide.Right ||
                        activeInstrumentSide == TActiveInstrumentSide.Binaural)
                    {
                        HI[(int)TSide.Right].PlayTone((short)ConvertRawFreqToToneFreqIdx(rawFreq),
                            (short)ToneLevels[(int)TSide.Right][ConvertRawFreqToToneFreqIdx(rawFreq)].Value, duration);
                    }

                    break;

                default:
                    break;
            }
        }

        private TToneFreq ConvertRawFreqToToneFreq(int aRawFreq)
        {
            // Any frequency not in the list, such as 750, maps to Freq0250, so a bad name suffix
            // silently targets the first column.
            switch (aRawFreq)
            {
                case 250:
                    return TToneFreq.Freq0250;
                case 500:
                    return TToneFreq.Freq0500;
                case 1000:
                    return TToneFreq.Freq1000;
                case 1500:
                    return TToneFreq.Freq1500;
                case 2000:
                    return TToneFreq.Freq2000;
                case 3000:
                    return TToneFreq.Freq3000;
                case 4000:
                    return TToneFreq.Freq4000;
                case 6000:
                    return TToneFreq.Freq6000;
                default:
                    return TToneFreq.Freq0250;
            }
        }

        /// <summary>
        /// The returned position is used directly as a column index into a ToneLevels row.
        /// </summary>
        private int ConvertRawFreqToToneFreqIdx(int aRawFreq)
        {
            return (int)ConvertRawFreqToToneFreq(aRawFreq);
        }

        private int ConvertToneFreqToRawFreq(TToneFreq aToneFreq)
        {
            // This is the inverse of ConvertRawFreqToToneFreq, so each of the eight listed
            // frequencies survives a round trip unchanged.
            switch (aToneFreq)
            {
                case TToneFreq.Freq0250:
                    return 250;
                case TToneFreq.Freq0500:
                    return 500;
                case TToneFreq.Freq1000:
                    return 1000;
                case TToneFreq.Freq1500:
                    return 1500;
                case TToneFreq.Freq2000:
                    return 2000;
                case TToneFreq.Freq3000:
                    return 3000;
                case TToneFreq.Freq4000:
                    return 4000;
                case TToneFreq.Freq6000:
                    return 6000;
                default:
                    // Reached only for an int cast to TToneFreq that names no member.
                    return 250;
            }            
        }

        private int ConvertToneFreqIdxToRawFreq(int aToneFreqIdx)
        {
            return ConvertToneFreqToRawFreq((TToneFreq)aToneFreqIdx);
        }

        private void spinFreq_OnClickUp(object sender, RoutedEventArgs e)
        {
            // The frequency comes from the spinner's name, so "spinFreq2000" gives 2000 and column
            // 4.
            int rawFreq = Convert.ToInt32(((ucBinauralParamSpinner)sender).Name.Substring("spinFreq".Length));

            TActiveInstrumentSide activeInstrumentSide =
                ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide;

            if (activeInstrumentSide == TActiveInstrumentSide.Left ||
                activeInstrumentSide == TActiveInstrumentSide.Binaural)
            {
                // The shared simulation value is changed together with the per-side entry, so both
                // stay in step.
                SimulatedToneLevels.Value++;
                ToneLevels[(int)TSide.Left][ConvertRawFreqToToneFreqIdx(rawFreq)].Value++;
            }

            if (activeInstrumentSide == TActiveInstrumentSide.Right ||
                activeInstrumentSide == TActiveInstrumentSide.Binaural)
            {
                // In Binaural mode the shared value was already raised in the Left branch, so this
                // check keeps one click from raising it twice.
                if (activeInstrumentSide != TActiveInstrumentSide.Binaural)
                    SimulatedToneLevels.Value++;

                ToneLevels[(int)TSide.Right][ConvertRawFreqToToneFreqIdx(rawFreq)].Value++;
            }
        }

        private void spinFreq_OnClickDown(object sender, RoutedEventArgs e)
        {
            int rawFreq = Convert.ToInt32(((ucBinauralParamSpinner)sender).Name.Substring("spinFreq".Length));

            TActiveInstrumentSide activeInstrumentSide =
                ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide;

            if (activeInstrumentSide == TActiveInstrumentSide.Left ||
                activeInstrumentSide == TActiveInstrumentSide.Binaural)
            {
                SimulatedToneLevels.Value--;
                ToneLevels[(int)TSide.Left][ConvertRawFreqToToneFreqIdx(rawFreq)].Value--;
            }

            if (activeInstrumentSide == TActiveInstrumentSide.Right ||
                activeInstrumentSide == TActiveInstrumentSide.Binaural)
            {
                // This mirrors the up handler: in Binaural mode the shared value drops once per
                // click while both side entries drop.
                if (activeInstrumentSide != TActiveInstrumentSide.Binaural)
                    SimulatedToneLevels.Value--;

                ToneLevels[(int)TSide.Right][ConvertRawFreqToToneFreqIdx(rawFreq)].Value--;
            }
        }
    }
}
