/*
 * Runs three binaural sliders (occlusion, nasal, sibilant) and turns each slider step into
 * relative changes of hearing-instrument parameters. When the DataContext is set, or the fitting's
 * active memory changes, each slider's range and position are loaded from the view model's
 * per-memory UI element store. During that load, _IsInitializingElements stops any parameter
 * writes, and afterwards the _...LastIndex baselines are reset. A user move runs the matching
 * Adjust method, which compares the truncated slider value with its baseline and raises or lowers
 * gains by a multiple of the difference. When the instruments are linked, the same difference is
 * applied to the other side's slider, and every change is written back into the per-memory store.
 */
namespace ezFIT.Fitting.Controls
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Types;
    using JALTENIX.App.ViewModel;
    using JALTENIX.Fitting;
    using JALTENIX.Instrument.Circuit;
    using Resources = JALTENIX.App.Localization.Resources;
    using ezFIT.Tools;

    #endregion

    public partial class ucSpeechClarity : UserControl
    {
        #region Constructor

        /// <summary>
        /// PopulateElements must run after InitializeComponent, because it reads positions from the
        /// slider controls that InitializeComponent creates.
        /// </summary>
        public ucSpeechClarity()
        {
            InitializeComponent();
            PopulateElements();
        }

        /// <summary>
        /// Also called at the end of each SetupUIElementState, so the baselines match the most
        /// recently loaded positions. Without that, the first user move after a load would be
        /// measured from the old position: stored 3, old slider 1, user moves to 4 gives ChangeBy 3
        /// instead of 1. The casts truncate, so a slider at 2.9 gives a baseline of 2.
        /// </summary>
        private void PopulateElements()
        {
            // Baseline for the step calculation in the Adjust methods, taken from the sliders as
            // they stand after InitializeComponent and after stored values are loaded.
            _OcclusionLastIndex = new int[] { (int)ctrlOcclusion.ValueLeft, (int)ctrlOcclusion.ValueRight };
            _NasalLastIndex = new int[] { (int)ctrlNasal.ValueLeft, (int)ctrlNasal.ValueRight };
            _SibilantLastIndex = new int[] { (int)ctrlSibilant.ValueLeft, (int)ctrlSibilant.ValueRight };
        }

        #endregion

        #region Private Member Variables ...

        /// <summary>
        /// Caches the last value read from the fitting. If reading throws, a message box is shown
        /// and the previously cached value is returned (initially None). Without a
        /// TFittingViewModel context, the cached value is returned unchanged.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try { _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults; }
                    catch (Exception ex) { MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex)); }
                }
                return _DetectedSide;
            }
        }

        /// <summary>
        /// Refreshed from the fitting on every read while the context is a TFittingViewModel;
        /// otherwise the last fetched array is returned, which is null until such a context has
        /// been seen. The Adjust methods use it only after checking that DataContext is non-null.
        /// </summary>
        THearingInstrument[] _HI = null;
        public THearingInstrument[] HI
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = ((TFittingViewModel)DataContext).Fitting.Instruments;
                }
                return _HI;
            }
        }

        /// <summary>
        /// Falls back to Left when the DataContext is not a TFittingViewModel.
        /// </summary>
        public JALTENIX.App.Types.TSide ValidSide
        {
            get
            {
                JALTENIX.App.Types.TSide s = JALTENIX.App.Types.TSide.Left;
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    s = ((TFittingViewModel)DataContext).GetValidSide();
                }
                return s;
            }
        }

        /// <summary>
        /// Set just before a handler mirrors its change onto the opposite side. The next
        /// changed-handler run that finds it set clears it instead of mirroring again, so a linked
        /// change is not bounced back and forth between left and right.
        /// </summary>
        private bool _UpdatingLinking = false;
        /// <summary>
        /// True while SetupUIElementState assigns slider ranges and values. The changed handlers
        /// then skip parameter adjustment and linking, so loading stored positions does not alter
        /// the instruments.
        /// </summary>
        private bool _IsInitializingElements = false;
        public bool IsInitializingElements
        {
            get { return _IsInitializingElements; }
            set { _IsInitializingElements = value; }
        }

        /// <summary>
        /// Integer slider positions of the last processed change, indexed by instrument side; the
        /// Adjust methods compute their step from these.
        /// </summary>
        private int[] _OcclusionLastIndex = new int[2];
        private int[] _NasalLastIndex = new int[2];
        private int[] _SibilantLastIndex = new int[2];

        private ezFIT.Tools.TSimulationData ListOptions = new ezFIT.Tools.TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { JALTENIX.App.Localization.Resources.rsOff, 
                                                                                                JALTENIX.App.Localization.Resources.rsMild, 
                                                                                                JALTENIX.App.Localization.Resources.rsModerate,
                                                                                                JALTENIX.App.Localization.Resources.rsStrong}
        };

        private ezFIT.Tools.TSimulationData[][] OcclusionValues = new ezFIT.Tools.TSimulationData[2][];

        #endregion
        #region Event Handler ...

        /// <summary>
        /// Puts keyboard focus on the first slider when the control is shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlOcclusion.Focus();
        }

        #endregion
        #region Method Handler ...

        /// <summary>
        /// Order matters: slider state is loaded first, then the memory-change handler is attached,
        /// then sides are collapsed. A null context does nothing, so any existing subscription and
        /// the current slider positions are kept.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                SetupUIElementStateAll();
                SetDataBinding();
                SetControlVisibility();
            }
        }

        /// <summary>
        /// Iterates over all UI elements and sets their values according to 
        /// memory values saved in the view model.
        /// </summary>
        private void SetupUIElementStateAll()
        {
            SetupUIElementState(ctrlOcclusion);
            SetupUIElementState(ctrlNasal);
            SetupUIElementState(ctrlSibilant);
        }

        /// <summary>
        /// The slider's Name is the key into UIElementsMultiMem for both sides, so every slider
        /// name must exist as a key there. DataContext is cast straight to TFittingViewModel, so
        /// any other context type throws here.
        /// </summary>
        private void SetupUIElementState(ucBinauralSlider anElement)
        {
            string CtrlName = anElement.Name;

            // Raised before any Min, Max or Value assignment, so change events fired by those
            // assignments skip parameter adjustment.
            _IsInitializingElements = true;

            if (this.DataContext != null)
            {
                // The active memory of each instrument selects which entry of the per-memory
                // Values array is loaded.
                ushort mL = ((TFittingViewModel)this.DataContext).Fitting.Instruments[TParameter.LeftInstrumentIndex].ActiveMemory;
                ushort mR = ((TFittingViewModel)this.DataContext).Fitting.Instruments[TParameter.RightInstrumentIndex].ActiveMemory;

                // Each bound is applied only when stored. A null Min, Max or value leaves the
                // slider's current setting in place, so a memory with nothing stored keeps the
                // position the slider already had.
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Min != null)
                    anElement.MinimumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Min;

                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Min != null)
                    anElement.MinimumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Min;

                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Max != null)
                    anElement.MaximumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Max;

                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Max != null)
                    anElement.MaximumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Max;

                // Values is treated as an object array indexed by active memory. Both the array
                // and the entry must be non-null, and the unboxing cast requires the entry to hold
                // a double, which is what StoreUIElementState writes.
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Values != null
                    && ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Values)[mL] != null)
                    anElement.ValueLeft = (double)((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Values)[mL];

                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Values != null
                    && ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Values)[mR] != null)
                    anElement.ValueRight = (double)((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Values)[mR];

                // Resets all three baselines to the loaded positions, so the next user move is
                // measured from the values of the newly active memory.
                PopulateElements();
            }

            // Cleared even when there was no DataContext, so later user changes are processed
            // normally.
            _IsInitializingElements = false;
        }

        private void StoreUIElementStateAll(JALTENIX.App.Types.TInstrumentDetectedResults aSide)
        {
            StoreUIElementState(ctrlOcclusion, aSide);
            StoreUIElementState(ctrlNasal, aSide);
            StoreUIElementState(ctrlSibilant, aSide);
        }

        /// <summary>
        /// Writes Min, Max and the value at the active memory for the chosen side: Left or Right
        /// writes one side, Both writes the two, and None writes nothing. Unlike the load path,
        /// nothing here checks for null, so the Values array must already exist and be long enough
        /// for the active memory index.
        /// </summary>
        private void StoreUIElementState(ucBinauralSlider anElement, JALTENIX.App.Types.TInstrumentDetectedResults aSide)
        {
            string CtrlName = anElement.Name;

            if (this.DataContext != null)
            {
                ushort mL = ((TFittingViewModel)this.DataContext).Fitting.Instruments[TParameter.LeftInstrumentIndex].ActiveMemory;
                ushort mR = ((TFittingViewModel)this.DataContext).Fitting.Instruments[TParameter.RightInstrumentIndex].ActiveMemory;

                if (aSide == TInstrumentDetectedResults.Left
                    || aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Min = anElement.MinimumLeft;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Max = anElement.MaximumLeft;
                    ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.LeftInstrumentIndex][CtrlName].Values)[mL] = anElement.ValueLeft;
                }

                if (aSide == TInstrumentDetectedResults.Right
                    || aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Min = anElement.MinimumRight;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Max = anElement.MaximumRight;
                    ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[TParameter.RightInstrumentIndex][CtrlName].Values)[mR] = anElement.ValueRight;
                }
            }
        }
        
        /// <summary>
        /// Removing the handler before adding it keeps a single subscription when the context is
        /// set again on the same fitting. A failure is reported in a message box rather than
        /// thrown.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                if (this.DataContext != null)
                {
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange -= new TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange += new TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                }
            }
            catch (Exception ex) { MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucSpeechClarity control. \n\r\n\rException: {0}", ex)); }
        }

        /// <summary>
        /// Reloads the sliders from the values stored for the newly active memory. Because loading
        /// sets the initialising flag and resets the baselines, switching memory does not itself
        /// change any instrument parameter.
        /// </summary>
        private void Fitting_OnMemoryChange(object sender, JALTENIX.Instrument.Circuit.TInstrumentEventArgs e)
        {
            SetupUIElementStateAll();
        }

        /// <summary>
        /// Each slider receives the detected side freshly read through DetectedSide and decides in
        /// CollapseSide how to show it.
        /// </summary>
        private void SetControlVisibility()
        {
            if (this.DataContext != null)
            {
                ctrlOcclusion.CollapseSide(DetectedSide);
                ctrlNasal.CollapseSide(DetectedSide);
                ctrlSibilant.CollapseSide(DetectedSide);
            }
        }
        
        #endregion
        #region Event Handler

        /// <summary>
        /// Parameter adjustment and linking are skipped while initialising. Storing runs on every
        /// call, so the store always mirrors the slider's left-side state for the active memory.
        /// </summary>
        private void ctrlOcclusion_OnChangedLeft(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustOcclusionParams(TParameter.LeftInstrumentIndex);

                if (this.DataContext != null)
                {
                    // If setting ValueRight raises OnChangedRight, that run adjusts the right
                    // instrument from its own baseline and, finding the flag set, clears it
                    // instead of mirroring back. ValueDiffLeft carries the left side's last
                    // change, so the right slider moves by the same amount.
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlOcclusion.ValueRight += ctrlOcclusion.ValueDiffLeft;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlOcclusion, TInstrumentDetectedResults.Left);
        }

        /// <summary>
        /// Same flow as the left handler with the sides swapped: adjust the right instrument,
        /// mirror onto the left when linked, then store the right-side state.
        /// </summary>
        private void ctrlOcclusion_OnChangedRight(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustOcclusionParams(TParameter.RightInstrumentIndex);

                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlOcclusion.ValueLeft += ctrlOcclusion.ValueDiffRight;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlOcclusion, TInstrumentDetectedResults.Right);
        }

        /// <summary>
        /// Translates a move of one side's occlusion slider into gain and ratio changes on that
        /// side's instrument. Side indexes both the two-element arrays here and HI.
        /// </summary>
        private void AdjustOcclusionParams(int Side)
        {
            ushort ChangeBy = 0;
            bool DirectionUp = false;
            bool DirectionDown = false;
            // Slider values are doubles, and the casts truncate them, so movements within one
            // whole step produce no change.
            int[] ValueInt = new int[2] { (int)ctrlOcclusion.ValueLeft, (int)ctrlOcclusion.ValueRight };

            DirectionUp = (ValueInt[Side] > _OcclusionLastIndex[Side]);
            DirectionDown = (ValueInt[Side] < _OcclusionLastIndex[Side]);
            // Example: baseline 1, slider now 3 gives DirectionUp and ChangeBy 2, so each affected
            // parameter moves by 4. Equal values set neither direction, so nothing is written, but
            // the baseline is still updated at the end.
            ChangeBy = (ushort)(Math.Abs(ValueInt[Side] - _OcclusionLastIndex[Side]));

            if (this.DataContext != null)
            {
                // The instrument's current write mode is saved so it can be restored partway
                // through the sequence below.
                TWriteImmediately prevWriteSetting = HI[Side].WriteImmediately;
                                                
                if (DirectionUp)
                {
                    // With no ParametersMemory, nothing is changed, but the baseline still
                    // advances at the end, so the skipped step is not replayed later.
                    if (HI[Side].ParametersMemory != null)
                    {
                        // Both low-band gains are changed with the mode set to ToComputerMemory.
                        // The previous mode is restored before Ratio, so Ratio and C2_Ratio are
                        // written under the instrument's original setting.
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        // Raising the occlusion slider lowers both gains and the ratio; lowering
                        // it raises them by the same amount.
                        HI[Side].ParametersMemory["BEQ01_gain", false].DecrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ02_gain", false].DecrementBy((ushort)(2 * ChangeBy));
                        HI[Side].WriteImmediately = prevWriteSetting;
                        HI[Side].ParametersMemory["Ratio", false].DecrementBy((ushort)(2 * ChangeBy));
                        // C2_Ratio is changed only when the Ratio parameter has more than one
                        // item.
                        if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 1)
                            HI[Side].ParametersMemory["C2_Ratio", false].DecrementBy((ushort)(2 * ChangeBy));
                    }
                }
                else if (DirectionDown)
                {
                    if (HI[Side].ParametersMemory != null)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["BEQ01_gain", false].IncrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ02_gain", false].IncrementBy((ushort)(2 * ChangeBy));
                        HI[Side].WriteImmediately = prevWriteSetting;
                        HI[Side].ParametersMemory["Ratio", false].IncrementBy((ushort)(2 * ChangeBy));
                        if (HI[Side].ParametersMemory["Ratio"].ParameterItems.Count > 1)
                            HI[Side].ParametersMemory["C2_Ratio", false].IncrementBy((ushort)(2 * ChangeBy));
                    }
                }
            }
            // Always updated, whether or not any parameter was written, so the next call measures
            // from the current position.
            _OcclusionLastIndex[Side] = ValueInt[Side];
        }

        private void ctrlNasal_OnChangedLeft(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustNasalParams(TParameter.LeftInstrumentIndex);

                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlNasal.ValueRight += ctrlNasal.ValueDiffLeft;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlNasal, TInstrumentDetectedResults.Left);
        }

        private void ctrlNasal_OnChangedRight(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustNasalParams(TParameter.RightInstrumentIndex);

                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlNasal.ValueLeft += ctrlNasal.ValueDiffRight;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlNasal, TInstrumentDetectedResults.Right);
        }

        /// <summary>
        /// Moves the single BEQ04_gain parameter in the same direction as the slider, by 2 per
        /// whole step. There is no write-mode switch, so the change is written under the
        /// instrument's current WriteImmediately setting. The baseline always advances at the end,
        /// even when nothing was written.
        /// </summary>
        private void AdjustNasalParams(int Side)
        {
            ushort ChangeBy = 0;
            bool DirectionUp = false;
            bool DirectionDown = false;
            int[] ValueInt = new int[2] { (int)ctrlNasal.ValueLeft, (int)ctrlNasal.ValueRight };

            DirectionUp = (ValueInt[Side] > _NasalLastIndex[Side]);
            DirectionDown = (ValueInt[Side] < _NasalLastIndex[Side]);
            ChangeBy = (ushort)(Math.Abs(ValueInt[Side] - _NasalLastIndex[Side]));

            if (this.DataContext != null)
            {
                if (DirectionUp)
                {
                    if (HI[Side].ParametersMemory != null)
                    {
                        HI[Side].ParametersMemory["BEQ04_gain", false].IncrementBy((ushort)(2 * ChangeBy));
                    }
                }
                else if (DirectionDown)
                {
                    if (HI[Side].ParametersMemory != null)
                    {
                        HI[Side].ParametersMemory["BEQ04_gain", false].DecrementBy((ushort)(2 * ChangeBy));
                    }
                }
            }
            _NasalLastIndex[Side] = ValueInt[Side];
        }

        private void ctrlSibilant_OnChangedLeft(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustSibilantParams(TParameter.LeftInstrumentIndex);

                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlSibilant.ValueRight += ctrlSibilant.ValueDiffLeft;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlSibilant, TInstrumentDetectedResults.Left);
        }

        private void ctrlSibilant_OnChangedRight(object sender, EventArgs e)
        {
            if (!_IsInitializingElements)
            {
                AdjustSibilantParams(TParameter.RightInstrumentIndex);

                if (this.DataContext != null)
                {
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlSibilant.ValueLeft += ctrlSibilant.ValueDiffRight;
                    }
                    else if (_UpdatingLinking) _UpdatingLinking = false;
                }
            }
            StoreUIElementState(ctrlSibilant, TInstrumentDetectedResults.Right);
        }

        /// <summary>
        /// Tilts gain between bands: raising the slider adds 2 per step to BEQ01 and BEQ02 and
        /// removes 3 per step from BEQ07 through BEQ12, and lowering it does the reverse. Example:
        /// baseline 0, slider 2 gives ChangeBy 2, so the two low gains rise by 4 and the six upper
        /// gains fall by 6.
        /// </summary>
        private void AdjustSibilantParams(int Side)
        {
            ushort ChangeBy = 0;
            bool DirectionUp = false;
            bool DirectionDown = false;
            int[] ValueInt = new int[2] { (int)ctrlSibilant.ValueLeft, (int)ctrlSibilant.ValueRight };

            DirectionUp = (ValueInt[Side] > _SibilantLastIndex[Side]);
            DirectionDown = (ValueInt[Side] < _SibilantLastIndex[Side]);
            ChangeBy = (ushort)(Math.Abs(ValueInt[Side] - _SibilantLastIndex[Side]));

            if (this.DataContext != null)
            {
                // As in the occlusion case, the write mode is ToComputerMemory for every band
                // except BEQ12. The previous mode is restored just before BEQ12, so that last
                // change is written under the original setting.
                TWriteImmediately prevWriteSetting = HI[Side].WriteImmediately;
                                
                if (DirectionUp)
                {
                    if (HI[Side].ParametersMemory != null)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["BEQ01_gain", false].IncrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ02_gain", false].IncrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ07_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ08_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ09_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ10_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ11_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                        HI[Side].WriteImmediately = prevWriteSetting;
                        HI[Side].ParametersMemory["BEQ12_gain", false].DecrementBy((ushort)(3 * ChangeBy));
                    }
                }
                else if (DirectionDown)
                {
                    if (HI[Side].ParametersMemory != null)
                    {
                        HI[Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        HI[Side].ParametersMemory["BEQ01_gain", false].DecrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ02_gain", false].DecrementBy((ushort)(2 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ07_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ08_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ09_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ10_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                        HI[Side].ParametersMemory["BEQ11_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                        HI[Side].WriteImmediately = prevWriteSetting;
                        HI[Side].ParametersMemory["BEQ12_gain", false].IncrementBy((ushort)(3 * ChangeBy));
                    }
                }
            }
            // Always updated, even when ParametersMemory was null or the value did not change.
            _SibilantLastIndex[Side] = ValueInt[Side];
        }
        #endregion
    }
}
