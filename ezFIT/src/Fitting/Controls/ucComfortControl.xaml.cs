/*
 * Drives a user control with two binaural sliders, background noise reduction and loud sounds, and
 * turns each slider step on the left or right into relative changes of named parameters in that
 * side's hearing instrument. When a TFittingViewModel becomes the DataContext, slider ranges and
 * values are loaded from its UIElementsMultiMem store for each side's active memory. They are
 * reloaded on the fitting module's memory-change event, and sides are collapsed from the detected
 * results. Each change handler compares the new integer position with a stored baseline, adjusts
 * parameters, mirrors linked changes to the other side and writes the slider state back to the
 * store.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.Fitting;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using System.Windows.Media;
using ezFIT.Tools;
using System.Windows.Threading;
using JALTENIX.App.Localization;

namespace ezFIT.Fitting.Controls
{
    public partial class ucComfortControl : UserControl
    {
        /// <summary>
        /// Reads the detected instrument sides from the fitting module on every access and caches
        /// them in _DetectedSide. With no TFittingViewModel as DataContext, or when the read throws
        /// and a message box is shown, the last cached value is returned instead; that value starts
        /// as None.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    try { _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults; }
                    catch (Exception ex) { MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, ex)); }
                }
                return _DetectedSide;
            }
        }
        /// <summary>
        /// Returns the fitting module's instrument array and refreshes the _HI cache whenever a
        /// TFittingViewModel is the DataContext. Otherwise it returns the last cached array, which
        /// is null until one has been read. The calculation methods index it by side.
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
        /// Asks the view model for its valid side and falls back to Left when the DataContext is
        /// not a TFittingViewModel.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                TSide aSide = TSide.Left;
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    aSide = ((TFittingViewModel)this.DataContext).GetValidSide();
                }
                return aSide;
            }
        }

        /// <summary>
        /// Last integer slider position per side (left, right) seen by ApplyBackgroundNoiseStep.
        /// Comparing against it tells whether a change was a step up or down. PopulateElements
        /// recaptures it whenever the UI is reloaded.
        /// </summary>
        int[] _BackgroundNRLastValue = new int[2];
        /// <summary>
        /// Last integer loud sounds position per side, compared against in AdjustLoudSoundsParams
        /// and recaptured by PopulateElements.
        /// </summary>
        int[] _LoudSoundsLastIndex = new int[2];

        /// <summary>
        /// Exposes the flag that SetupUIElementState raises while it writes slider ranges and
        /// values. The change handlers check it so that those programmatic changes skip parameter
        /// adjustment and linking.
        /// </summary>
        public Boolean IsInitializingElements
        {
            get { return _IsInitializingElements; }
            set { _IsInitializingElements = value; }
        }
        private Boolean _IsInitializingElements = false;

        /// <summary>
        /// Set while a linked change is being mirrored to the other side. If that assignment raises
        /// the other side's change handler, the handler clears the flag instead of mirroring back
        /// again.
        /// </summary>
        private Boolean _UpdatingLinking = false;

        /// <summary>
        /// InitializeComponent must run first so the slider controls exist before PopulateElements
        /// reads their starting positions.
        /// </summary>
        public ucComfortControl()
        {
            InitializeComponent();
            PopulateElements();
        }
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        private THearingInstrument[] _HI = null;
        /// <summary>
        /// Five display labels, Off through Maximum, at positions 0 to 4.
        /// </summary>
        private TSimulationData SimulatedAdaptiveNR = new TSimulationData { DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { JALTENIX.App.Localization.Resources.rsOff, JALTENIX.App.Localization.Resources.rsLow, JALTENIX.App.Localization.Resources.rsMedium, JALTENIX.App.Localization.Resources.rsHigh, JALTENIX.App.Localization.Resources.rsMaximum } };
        /// <summary>
        /// The same five labels, kept separately for the loud sounds setting.
        /// </summary>
        private TSimulationData SimulatedLoudSounds = new TSimulationData { DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { JALTENIX.App.Localization.Resources.rsOff, JALTENIX.App.Localization.Resources.rsLow, JALTENIX.App.Localization.Resources.rsMedium, JALTENIX.App.Localization.Resources.rsHigh, JALTENIX.App.Localization.Resources.rsMaximum } };

        /// <summary>
        /// The UsercControl_OnDataContextChanged event is used to intialise the user control UI based on the new DataContext and to set the data binding for design time changes that need to be actioned.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Order matters here. SetupUIElementStateAll loads ranges and values and recaptures
            // the baselines before the memory-change handler is attached, and SetBinauralView runs
            // last to collapse the sides that were not detected.
            if (this.DataContext != null)
            { // If the control DataContext is set then initialise the UserControl UI and set the DataBinding.
                SetupUIElementStateAll();
                SetDataBinding();
                SetBinauralView();
            }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives keyboard focus to the noise reduction slider when the control is shown.
            ctrlBackgroundNoiseReduction.Focus();
        }

        /// <summary>
        /// The PopulateElements method stores the initial values of the sliders.
        /// </summary>
        private void PopulateElements()
        {
            // Positions are truncated to int, so a value of 2.7 is stored as 2. These become the
            // baselines that the next change is compared against.
            _BackgroundNRLastValue = new int[2] { (int)ctrlBackgroundNoiseReduction.ValueLeft, (int)ctrlBackgroundNoiseReduction.ValueRight };
            _LoudSoundsLastIndex = new int[2] { (int)ctrlLoudSounds.ValueLeft, (int)ctrlLoudSounds.ValueRight };
        }

        /// <summary>
        /// The SetupUIElementStateAll method configures the whole UI for the instruments. This includes setting the UI Element range of values and value stored in instrument memory.
        /// </summary>
        private void SetupUIElementStateAll()
        {
            // Both sliders are set up before PopulateElements, so the baselines reflect the values
            // just loaded for the active memory rather than the ones shown before.
            SetupUIElementState(ctrlBackgroundNoiseReduction);
            SetupUIElementState(ctrlLoudSounds);
            PopulateElements();
        }
        /// <summary>
        /// The SetupUIElementState method configures the state of the UI Element corresponding to the instrument.
        /// </summary>
        private void SetupUIElementState(ucBinauralSlider anElement)
        {
            // The slider's XAML name is the key into the view model's per-side element store, so
            // it must match an entry there.
            string controlName = anElement.Name;

            // Raised for the whole setup so that change events fired by the assignments below
            // neither adjust instrument parameters nor mirror to the linked side. It is cleared at
            // the end even when there is no DataContext.
            _IsInitializingElements = true;

            if (this.DataContext != null)
            {
                // Each side keeps its own active memory number, which selects the stored slider
                // value from that side's Values array.
                UInt16 leftMemory = ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory;
                UInt16 rightMemory = ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory;

                // A null Min, Max or Values leaves that part of the slider as it is. Values is
                // read as an object array and the entry is unboxed to double, so entries must be
                // boxed doubles. For example, with a left active memory of 2 the left slider takes
                // Values[2].
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Min != null)
                    anElement.MinimumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Min;
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Min != null)
                    anElement.MinimumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Min;
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Max != null)
                    anElement.MaximumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Max;
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Max != null)
                    anElement.MaximumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Max;
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Values != null)
                    anElement.ValueLeft = (double)((Object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Values)[leftMemory];
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Values != null)
                    anElement.ValueRight = (double)((Object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Values)[rightMemory];
            }
            _IsInitializingElements = false;
        }
        /// <summary>
        /// The StoreUIElementStateAll method stores the UI range and value for each instrument along with the corresponding instrument memory number.
        /// </summary>
        private void StoreUIElementStateAll(TInstrumentDetectedResults aSide)
        {
            // Passes the same side selection to both sliders: Both writes both sides, and None
            // writes nothing.
            StoreUIElementState(ctrlBackgroundNoiseReduction, aSide);
            StoreUIElementState(ctrlLoudSounds, aSide);
        }
        /// <summary>
        /// The StoreUIElementState method stores the UI range and value for a specific instrument and instrument memory.
        /// </summary>
        private void StoreUIElementState(ucBinauralSlider anElement, TInstrumentDetectedResults aSide)
        {
            string controlName = anElement.Name;

            if (this.DataContext != null)
            {
                // Values are saved into the slot for each side's current active memory, so
                // switching back to that memory later through SetupUIElementState restores what
                // was set for it.
                UInt16 leftMemory = ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory;
                UInt16 rightMemory = ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory;

                // Min and Max are stored per side without regard to memory, while the value goes
                // into the memory slot. The change handlers call this with a single side after
                // each change.
                if (aSide == TInstrumentDetectedResults.Left || aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Min = anElement.MinimumLeft;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Max = anElement.MaximumLeft;
                    ((Object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][controlName].Values)[leftMemory] = anElement.ValueLeft;
                }

                if (aSide == TInstrumentDetectedResults.Right || aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Min = anElement.MinimumRight;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Max = anElement.MaximumRight;
                    ((Object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][controlName].Values)[rightMemory] = anElement.ValueRight;
                }
            }
        }
        /// <summary>
        /// The SetDataBinding method subscribes to the memory change notification of the fitting module.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                // Removing before adding leaves at most one subscription of this handler on the
                // current fitting module when the DataContext is set more than once.
                if (this.DataContext != null)
                {
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange -= new JALTENIX.Fitting.TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange += new JALTENIX.Fitting.TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with a message box rather than rethrown, so the
                // DataContext setup still goes on to SetBinauralView.
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucComfortControl control. \n\r\n\rException: {0}", ex));
            }
        }
        /// <summary>
        /// The Fitting_OnMemoryChange initialise the UI Elements on detection of memory change for the selected instrument.
        /// This is needed to return the state of the UI Elements for the changed memory.
        /// </summary>
        private void Fitting_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            // Reloading also recaptures the baselines, so the next slider change is compared with
            // the newly loaded memory's value rather than the previous memory's.
            SetupUIElementStateAll();
        }

        private void SetBinauralView()
        {
            // Both sliders collapse according to the same detected results, read from the fitting
            // module of the TFittingViewModel DataContext.
            TInstrumentDetectedResults aSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
            try
            {
                ctrlBackgroundNoiseReduction.CollapseSide(aSide);
                ctrlLoudSounds.CollapseSide(aSide);
            }
            catch { MessageBox.Show("SetBinauralView(): Failed to set update binaural view in ucComfortControl control."); }
        }

        /// <summary>
        /// Outside initialization, this applies the left step to the instrument and, when linked,
        /// mirrors the left change onto the right. The mirror assignment may raise the right
        /// handler; that handler finds _UpdatingLinking set, skips mirroring and clears the flag,
        /// so the change does not bounce back.
        /// </summary>
        private void ctrlBackgroundNoiseReduction_OnChangedLeft(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                ApplyBackgroundNoiseStep(TSide.Left);
                if (this.DataContext != null)
                {
                    // Mirroring happens only when the fitting module reports the instruments as
                    // linked and this change is not itself a mirror.
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        // Adding the slider's ValueDiffLeft to the right value, rather than
                        // copying the left value, moves the right side relative to where it
                        // already is.
                        ctrlBackgroundNoiseReduction.ValueRight += ctrlBackgroundNoiseReduction.ValueDiffLeft;
                    }
                    else
                        if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            // Runs even while initializing, so the left value is always written to the store for
            // the active memory.
            StoreUIElementState(ctrlBackgroundNoiseReduction, TInstrumentDetectedResults.Left);
        }
        /// <summary>
        /// Same flow as the left handler with the sides swapped; when linked, ValueDiffRight is
        /// added to the left value.
        /// </summary>
        private void ctrlBackgroundNoiseReduction_OnChangedRight(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                ApplyBackgroundNoiseStep(TSide.Right);
                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlBackgroundNoiseReduction.ValueLeft += ctrlBackgroundNoiseReduction.ValueDiffRight;
                    }
                    else
                        if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlBackgroundNoiseReduction, TInstrumentDetectedResults.Right);
        }
        /// <summary>
        /// The loud sounds left change passes 0 to AdjustLoudSoundsParams, which selects the left
        /// entries of the position arrays and instruments. Mirroring and storing then work as for
        /// the noise reduction slider.
        /// </summary>
        private void ctrlLoudSounds_OnChangedLeft(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustLoudSoundsParams(0);
                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlLoudSounds.ValueRight += ctrlLoudSounds.ValueDiffLeft;
                    }
                    else
                        if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlLoudSounds, TInstrumentDetectedResults.Left);
        }
        /// <summary>
        /// Right-side counterpart, which passes 1 to select the right entries.
        /// </summary>
        private void ctrlLoudSounds_OnChangedRight(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustLoudSoundsParams(1);
                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlLoudSounds.ValueLeft += ctrlLoudSounds.ValueDiffRight;
                    }
                    else
                        if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlLoudSounds, TInstrumentDetectedResults.Right);
        }

        #region Calculations

        /// <summary>
        /// Turns a background noise slider change on one side into one call of
        /// AdjustBackgroundNoiseParams with a step number. Moving up to position n applies step n.
        /// Moving down from n to n-1 reverses step n, because the current value is raised by one
        /// before the call. For example, 2 to 3 calls with 3 and Increase, and 3 to 2 also calls
        /// with 3 but with Decrease, so the same parameters move back.
        /// </summary>
        private void ApplyBackgroundNoiseStep(TSide aSide)
        {
            int index = (int)aSide;
            UInt16 StepSize = 0;
            TControlValueManipulation RequiredValueManipulation = TControlValueManipulation.NoChange;
            // Both sides' positions are truncated to int, but only the entry for aSide is used.
            Int32[] CurrentValues = new Int32[] { (int)ctrlBackgroundNoiseReduction.ValueLeft, (int)ctrlBackgroundNoiseReduction.ValueRight };

            if (this.DataContext != null)
            {
                #region Determine if the Control has been Incremented or Decremented
                // Check the difference between the Current and Last Setting
                if (CurrentValues[index] > _BackgroundNRLastValue[index])
                    RequiredValueManipulation = TControlValueManipulation.Increase;
                else if (CurrentValues[index] < _BackgroundNRLastValue[index])
                {
                    RequiredValueManipulation = TControlValueManipulation.Decrease;
                    // Shifting the value up by one makes the step number passed on the one being
                    // left rather than the one arrived at.
                    CurrentValues[index]++;
                }
                else
                    RequiredValueManipulation = TControlValueManipulation.NoChange;

                StepSize = (UInt16)System.Math.Abs(CurrentValues[index] - _BackgroundNRLastValue[index]);

                #endregion

                // Without a parameter memory no parameters change, but the baseline below is still
                // updated.
                if (HI[index].ParametersMemory != null)
                {
                    // Skips step numbers at or below 0. A move from 1 to 0 still reaches the call,
                    // because the shifted value is 1, and so step 1 is reversed.
                    if (CurrentValues[index] > 0)
                    {
                        AdjustBackgroundNoiseParams(aSide, CurrentValues[index], RequiredValueManipulation);
                    }
                }

                // The added one is taken back on Decrease so that the baseline is the slider's
                // actual new position, for example 2 after a move from 3 to 2.
                _BackgroundNRLastValue[index] = (RequiredValueManipulation == TControlValueManipulation.Decrease) ? CurrentValues[index] - 1 : CurrentValues[index];
            }
        }
        /// <summary>
        /// Maps a step number to a fixed parameter change, applied on Increase and reversed on
        /// Decrease. Step 1 moves Noise_Reduction by one, and 2 to 4 lower the BEQ01 and BEQ02
        /// gains by 2. Steps 5 and 6 raise Ratio, and C2_Ratio when Ratio has more than one item,
        /// by 1. Step 7 lowers the BEQ04 to BEQ08 gains by 2, and 8 to 10 lower Matrix_gain by 2.
        /// Other step numbers and NoChange do nothing.
        /// </summary>
        private void AdjustBackgroundNoiseParams(TSide aSide, Int32 StepSelection, TControlValueManipulation RequiredValueManipulation)
        {
            int index = (int)aSide;

            if (this.DataContext != null)
            {
                if (HI[index].ParametersMemory != null)
                {
                    // The instrument's write mode is saved so it can be restored. Within a group
                    // of parameters, the earlier ones are changed under ToComputerMemory, and the
                    // saved mode is restored before the last one is changed.
                    TWriteImmediately tempWriteValue = HI[index].WriteImmediately;
                    switch (StepSelection)
                    {   // Noise Reduction
                        case 1:
                            {
                                // Noise_Reduction is changed only when the instrument's parameter
                                // memory returns an entry for that name.
                                if (HI[index].ParametersMemory["Noise_Reduction"] != null)
                                {
                                    if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                        HI[index].ParametersMemory["Noise_Reduction", false].IncrementBy(1); // When off the Noise Reduction will go to low or unknown state
                                    else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                        HI[index].ParametersMemory["Noise_Reduction", false].DecrementBy(1); // When off the Noise Reduction will go to low or unknown state
                                }
                                break;
                            }
                        case 2:
                        case 3:
                        case 4:
                            {   // Low Band EQ (BEQ 1, 2 & 3)
                                if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                {
                                    // BEQ01 is changed under ToComputerMemory and BEQ02 under the
                                    // restored mode. These gains move against the slider, so a
                                    // higher step lowers each by 2.
                                    HI[index].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                    HI[index].ParametersMemory["BEQ01_gain", false].DecrementBy(2);
                                    HI[index].WriteImmediately = tempWriteValue;
                                    HI[index].ParametersMemory["BEQ02_gain", false].DecrementBy(2);
                                }
                                else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                {
                                    HI[index].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                    HI[index].ParametersMemory["BEQ01_gain", false].IncrementBy(2);
                                    HI[index].WriteImmediately = tempWriteValue;
                                    HI[index].ParametersMemory["BEQ02_gain", false].IncrementBy(2);
                                }
                                break;
                            }
                        case 5:
                        case 6:
                            {   // Compression Ratio
                                if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                {
                                    HI[index].ParametersMemory["Ratio", false].IncrementBy(1);
                                    // C2_Ratio is touched only when Ratio has more than one item,
                                    // and both are changed under the instrument's own write mode.
                                    if (HI[index].ParametersMemory["Ratio", false].ParameterItems.Count > 1)
                                        HI[index].ParametersMemory["C2_Ratio", false].IncrementBy(1);
                                }
                                else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                {
                                    HI[index].ParametersMemory["Ratio", false].DecrementBy(1);
                                    if (HI[index].ParametersMemory["Ratio", false].ParameterItems.Count > 1)
                                        HI[index].ParametersMemory["C2_Ratio", false].DecrementBy(1);
                                }
                                break;
                            }
                        case 7:
                            {   // Channels Gains
                                if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                {
                                    // BEQ04 to BEQ07 are changed under ToComputerMemory, then the
                                    // mode is restored before BEQ08 is changed.
                                    HI[index].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                    HI[index].ParametersMemory["BEQ04_gain", false].DecrementBy(2);
                                    HI[index].ParametersMemory["BEQ05_gain", false].DecrementBy(2);
                                    HI[index].ParametersMemory["BEQ06_gain", false].DecrementBy(2);
                                    HI[index].ParametersMemory["BEQ07_gain", false].DecrementBy(2);
                                    HI[index].WriteImmediately = tempWriteValue;
                                    HI[index].ParametersMemory["BEQ08_gain", false].DecrementBy(2);
                                }
                                else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                {
                                    HI[index].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                    HI[index].ParametersMemory["BEQ04_gain", false].IncrementBy(2);
                                    HI[index].ParametersMemory["BEQ05_gain", false].IncrementBy(2);
                                    HI[index].ParametersMemory["BEQ06_gain", false].IncrementBy(2);
                                    HI[index].ParametersMemory["BEQ07_gain", false].IncrementBy(2);
                                    HI[index].WriteImmediately = tempWriteValue;
                                    HI[index].ParametersMemory["BEQ08_gain", false].IncrementBy(2);
                                }
                                break;
                            }
                        case 8:
                        case 9:
                        case 10:
                            {   // Matrix Gain (ActiveFilters)
                                // Matrix_gain moves against the slider direction by 2 under the
                                // instrument's own write mode.
                                if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                    HI[index].ParametersMemory["Matrix_gain", false].DecrementBy(2);
                                else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                    HI[index].ParametersMemory["Matrix_gain", false].IncrementBy(2);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Turns a loud sounds slider change on one side into changes of the MPO and Ratio
        /// parameter families. A step up lowers each MPO entry present by 2 and raises each Ratio
        /// entry by 2, and a step down does the reverse. The amount is fixed per change event
        /// whatever the number of positions moved. The baseline is updated at the end whether or
        /// not any parameters were changed.
        /// </summary>
        private void AdjustLoudSoundsParams(Int32 Side)
        {
            UInt16 StepSize = 0;
            Boolean Incrementation = false;
            Boolean Decrementation = false;
            TWriteImmediately ParamWriteImmediately;
            // Positions are truncated to int, and Side picks the entry that is compared with
            // _LoudSoundsLastIndex.
            Int32[] CurrentValues = new Int32[] { (int)ctrlLoudSounds.ValueLeft, (int)ctrlLoudSounds.ValueRight };

            Incrementation = (CurrentValues[Side] > (Int32)_LoudSoundsLastIndex[Side]);
            Decrementation = (CurrentValues[Side] < (Int32)_LoudSoundsLastIndex[Side]);

            StepSize = (UInt16)System.Math.Abs(CurrentValues[Side] - (Int32)_LoudSoundsLastIndex[Side]);

            #region ADD MPO & Ratio+C2

            // The entries that exist are read from the item count of the base parameter. More than
            // 1 adds C2, more than 2 adds C3 and C4, and more than 4 adds C5 and C6. More than 6
            // adds C7 and C8 as well. With a count of 3, MPO and C2 to C4 change; with a count of
            // 8, MPO and C2 to C8 all change.
            if (Incrementation)
            {
                // MPO, Ratio and Ratio 2
                if (HI[Side].ParametersMemory != null)
                {
                    // Saved write mode. As in the noise reduction code, entries before the last of
                    // each block are changed under ToComputerMemory, and the saved mode is
                    // restored before the block's last entry.
                    ParamWriteImmediately = HI[Side].WriteImmediately;
                    HI[Side].ParametersMemory["MPO", false].DecrementBy(2);
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 1)
                        HI[Side].ParametersMemory["C2_MPO", false].DecrementBy(2);
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 2)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C3_MPO", false].DecrementBy(2);
                        HI[Side].WriteImmediately = ParamWriteImmediately;
                        HI[Side].ParametersMemory["C4_MPO", false].DecrementBy(2);
                    }
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 4)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C5_MPO", false].DecrementBy(2);
                        // With more than 6 items, C6 and C7 stay under ToComputerMemory and C8 is
                        // changed under the restored mode. Otherwise the mode is restored before
                        // C6, which is then the last entry.
                        if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 6)
                        {
                            HI[Side].ParametersMemory["C6_MPO", false].DecrementBy(2);
                            HI[Side].ParametersMemory["C7_MPO", false].DecrementBy(2);
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C8_MPO", false].DecrementBy(2);
                        }
                        else
                        {
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C6_MPO", false].DecrementBy(2);
                        }
                    }

                    // Ratio entries follow the same count rule and write-mode pattern, but move up
                    // by 2 where MPO moved down.
                    HI[Side].ParametersMemory["Ratio", false].IncrementBy(2);
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 1)
                        HI[Side].ParametersMemory["C2_Ratio", false].IncrementBy(2);
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 2)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C3_Ratio", false].IncrementBy(2);
                        HI[Side].WriteImmediately = ParamWriteImmediately;
                        HI[Side].ParametersMemory["C4_Ratio", false].IncrementBy(2);
                    }
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 4)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C5_Ratio", false].IncrementBy(2);
                        if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 6)
                        {
                            HI[Side].ParametersMemory["C6_Ratio", false].IncrementBy(2);
                            HI[Side].ParametersMemory["C7_Ratio", false].IncrementBy(2);
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C8_Ratio", false].IncrementBy(2);
                        }
                        else
                        {
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C6_Ratio", false].IncrementBy(2);
                        }
                    }
                }
            }
            else if (Decrementation)
            {
                // MPO, Ratio and Ratio 2
                if (HI[Side].ParametersMemory != null)
                {
                    // A step down uses the same entries, count checks and write-mode pattern as a
                    // step up, with MPO raised and Ratio lowered by 2.
                    ParamWriteImmediately = HI[Side].WriteImmediately;
                    HI[Side].ParametersMemory["MPO", false].IncrementBy(2);
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 1)
                        HI[Side].ParametersMemory["C2_MPO", false].IncrementBy(2);
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 2)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C3_MPO", false].IncrementBy(2);
                        HI[Side].WriteImmediately = ParamWriteImmediately;
                        HI[Side].ParametersMemory["C4_MPO", false].IncrementBy(2);
                    }
                    if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 4)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C5_MPO", false].IncrementBy(2);
                        if (HI[Side].ParametersMemory["MPO"].ParameterItems.Count > 6)
                        {
                            HI[Side].ParametersMemory["C6_MPO", false].IncrementBy(2);
                            HI[Side].ParametersMemory["C7_MPO", false].IncrementBy(2);
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C8_MPO", false].IncrementBy(2);
                        }
                        else
                        {
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C6_MPO", false].IncrementBy(2);
                        }
                    }

                    // Ratio entries are lowered by 2 here, opposite to the MPO entries above.
                    HI[Side].ParametersMemory["Ratio", false].DecrementBy(2);
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 1)
                        HI[Side].ParametersMemory["C2_Ratio", false].DecrementBy(2);
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 2)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C3_Ratio", false].DecrementBy(2);
                        HI[Side].WriteImmediately = ParamWriteImmediately;
                        HI[Side].ParametersMemory["C4_Ratio", false].DecrementBy(2);
                    }
                    if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 4)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["C5_Ratio", false].DecrementBy(2);
                        if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 6)
                        {
                            HI[Side].ParametersMemory["C6_Ratio", false].DecrementBy(2);
                            HI[Side].ParametersMemory["C7_Ratio", false].DecrementBy(2);
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C8_Ratio", false].DecrementBy(2);
                        }
                        else
                        {
                            HI[Side].WriteImmediately = ParamWriteImmediately;
                            HI[Side].ParametersMemory["C6_Ratio", false].DecrementBy(2);
                        }
                    }
                }
            }
            #endregion

            // Updated even when no parameters were changed, so the next change is always compared
            // with the slider's current position.
            _LoudSoundsLastIndex[Side] = CurrentValues[Side];
        }
        #endregion
    }
}
