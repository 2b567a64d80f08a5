using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;

namespace ezFIT.Fitting.Controls
{
    public partial class ucFeedbackMgmt : UserControl
    {

        #region ==== Properties ====

        /// <summary>
        /// Returns the last value read when DataContext is not a TFittingViewModel. If reading
        /// fails, a message box is shown and the previous value is returned, which starts as
        /// Unknown.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (this.DataContext != null)
                {
                    if (this.DataContext is TFittingViewModel)
                    {
                        try
                        {
                            _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, ex));
                        }
                    }
                }

                return _DetectedSide;
            }
        }

        /// <summary>
        /// Cached like DetectedSide. It stays null until a TFittingViewModel is set as DataContext.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if (this.DataContext != null)
                {
                    if (this.DataContext is TFittingViewModel)
                    {
                        _HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
                    }
                }

                return _HI;
            }
        }
        /// <summary>
        /// Falls back to Left when there is no TFittingViewModel to ask.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                TSide tmpReturnValue = TSide.Left;

                if (this.DataContext != null)
                {
                    if (this.DataContext is TFittingViewModel)
                    {
                        tmpReturnValue = ((TFittingViewModel)this.DataContext).GetValidSide();
                    }
                }

                return tmpReturnValue;
            }
        }

        public Boolean IsInitializingElements
        {
            get { return _IsInitializingElements; }
            set { _IsInitializingElements = value; }
        }

        #endregion ==========

        #region ==== Variables ====
        /// <summary>
        /// The resource strings are read once, when the control is constructed.
        /// </summary>
        ezFIT.Tools.TSimulationData SimulatedOptions = new ezFIT.Tools.TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>()
                    {
                        // ==============================================================
                        // DO NOT CHANGE THE ORDER OF THESE STRINGS OR THE CODE WILL FAIL
                        // ==============================================================
                        String.Format("{0}: {1}",JALTENIX.App.Localization.Resources.rsFeedbackManagementAbbrev,JALTENIX.App.Localization.Resources.rsOff),
                        String.Format("{0}: {1}",JALTENIX.App.Localization.Resources.rsFeedbackManagementAbbrev,JALTENIX.App.Localization.Resources.rsOn),
                        "2.5 - 3.5 kHz",
                        "4.2 - 7.2 kHz",
                        "3.0 - 7.2 kHz",
                        JALTENIX.App.Localization.Resources.rsOverallGain
                        // ==============================================================
                    }
        };

        /// <summary>
        /// Last slider value seen for each side, indexed by (int)TSide. Loading the stored values on
        /// a memory change or a DataContext change sets it to the loaded positions.
        /// </summary>
        int[] _FeedbackManagerLastValue = new int[2];

        TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        THearingInstrument[] _HI = null;

        bool _UpdatingLinking = false;
        #endregion ==========

        private Boolean _IsInitializingElements = false;

        #region ==== User Control Methods ====

        public ucFeedbackMgmt()
        {
            InitializeComponent();

            PopulateElements();
        }

        private void PopulateElements()
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlFeedback.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // Nothing runs when DataContext becomes null, so the memory-change subscription on
                // the previous fitting module stays in place.
                SetupUIElementStateAll();
                SetDataBinding();
                SetControlVisibility();
            }
        }
        #endregion ==========

        #region ==== Methods ====


        /// <summary>
        /// This method updates the User Interface with the current memory state
        /// </summary>
        private void SetupUIElementStateAll()
        {
            SetupUIElementState(ctrlFeedback);

        }
        /// <summary>
        /// This method updates the User Interface with the current memory state of an element
        /// </summary>
        /// <param name="anElement"></param>
        private void SetupUIElementState(ucBinauralSlider anElement)
        {
            String tmpKey = anElement.Name;

            // Set while stored values are loaded, so the slider's change handlers skip stepping
            // and linking. A null Min, Max or Value entry leaves the slider's current setting.
            _IsInitializingElements = true;
            if (this.DataContext != null)
            {
                // Instruments[0] is the left ear and [1] the right. Values holds one entry per
                // program memory, indexed by ActiveMemory. These casts throw if DataContext is
                // some other type.
                UInt16 tmpActiveMemoryLeft = ((TFittingViewModel)this.DataContext).Fitting.Instruments[0].ActiveMemory;
                UInt16 tmpActiveMemoryRight = ((TFittingViewModel)this.DataContext).Fitting.Instruments[1].ActiveMemory;

                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Min != null)
                {
                    anElement.MinimumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Min;
                }
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Min != null)
                {
                    anElement.MinimumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Min;
                }
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Max != null)
                {
                    anElement.MaximumLeft = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Max;
                }
                if (((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Max != null)
                {
                    anElement.MaximumRight = (double)((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Max;
                }
                if (((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Values)[tmpActiveMemoryLeft] != null)
                {
                    anElement.ValueLeft = (double)((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Values)[tmpActiveMemoryLeft];
                }
                if (((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Values)[tmpActiveMemoryRight] != null)
                {
                    anElement.ValueRight = (double)((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Values)[tmpActiveMemoryRight];
                }

                // The next move is compared with the loaded memory's positions, not the previous one's.
                _FeedbackManagerLastValue[(int)TSide.Left] = (int)anElement.ValueLeft;
                _FeedbackManagerLastValue[(int)TSide.Right] = (int)anElement.ValueRight;
            }
            _IsInitializingElements = false;
        }

        /// <summary>
        /// This method updates the memory with the current User Interface state
        /// </summary>
        /// <param name="aSide"></param>
        private void StoreUIElementStateAll(TInstrumentDetectedResults aSide)
        {
            StoreUIElementState(ctrlFeedback, aSide);

        }
        /// <summary>
        /// This method updates the memory with the current User Interface state of an element
        /// </summary>
        /// <param name="anElement"></param>
        /// <param name="aSide"></param>
        private void StoreUIElementState(ucBinauralSlider anElement, TInstrumentDetectedResults aSide)
        {
            String tmpKey = anElement.Name;
            if (this.DataContext != null)
            {
                UInt16 tmpActiveMemoryLeft = ((TFittingViewModel)this.DataContext).Fitting.Instruments[0].ActiveMemory;
                UInt16 tmpActiveMemoryRight = ((TFittingViewModel)this.DataContext).Fitting.Instruments[1].ActiveMemory;

                // Both writes both sides. Each side is written into the slot of its own active
                // memory.
                if (aSide == TInstrumentDetectedResults.Left ||
                    aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Min = anElement.MinimumLeft;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Max = anElement.MaximumLeft;
                    ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Left][tmpKey].Values)[tmpActiveMemoryLeft] = (object)anElement.ValueLeft;
                }
                if (aSide == TInstrumentDetectedResults.Right ||
                    aSide == TInstrumentDetectedResults.Both)
                {
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Min = anElement.MinimumRight;
                    ((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Max = anElement.MaximumRight;
                    ((object[])((TFittingViewModel)this.DataContext).UIElementsMultiMem[(int)TSide.Right][tmpKey].Values)[tmpActiveMemoryRight] = (object)anElement.ValueRight;
                }
            }
        }


        /// <summary>
        /// This method sets the data binding against the fitting module/instruments
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                if (this.DataContext != null)
                {
                    // subscribe to events that should trigger an update to the visible elements - ie Change in Memory
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange -= new JALTENIX.Fitting.TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                    ((TFittingViewModel)this.DataContext).Fitting.OnMemoryChange += new JALTENIX.Fitting.TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucFeedbackMgmt control. \n\r\n\rException: {0}", ex));
            }
        }



        /// <summary>
        /// This event handler is triggered by changes to the Active Memories of the Instruments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Fitting_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            SetupUIElementStateAll();
        }

        /// <summary>
        /// This method hides/shows controls based upon the detected instruments.
        /// </summary>
        private void SetControlVisibility()
        {
            if (this.DataContext != null)
            {
                ctrlFeedback.CollapseSide(DetectedSide);
            }
        }

        /// <summary>
        /// Used to apply the Feedback Management steps as the slider changed.
        /// </summary>
        /// <param name="aSide"></param>
        private void ApplyFeedbackManagementStep(TSide aSide)
        {
            // Steps the instrument in the direction this side's slider moved, compared
            // with the last value seen. tmpIndex indexes both the two-element value array and HI,
            // so TSide.Left has to map to 0 and Right to 1. A jump over several positions applies
            // every step it passes, one after another.
            int tmpIndex = (int)aSide;

            ushort tmpValueDifference = 0;
            TControlValueManipulation tmpRequiredValueManipulation = TControlValueManipulation.NoChange;

            int[] tmpInOutValue = {(int)ctrlFeedback.ValueLeft,(int)ctrlFeedback.ValueRight};

            if (this.DataContext != null)
            {

                // On a decrease the value is raised by 1 before use, so the step undone is the one
                // the slider leaves, not the one it lands on. Example: last value 5 and slider
                // moved to 4 applies step 5 with Decrement.
                if (tmpInOutValue[tmpIndex] > _FeedbackManagerLastValue[tmpIndex])
                {
                    tmpRequiredValueManipulation = TControlValueManipulation.Increase;
                }
                else if (tmpInOutValue[tmpIndex] < _FeedbackManagerLastValue[tmpIndex])
                {
                    // We want to decrement but the activeparam has one more value that we don't want to look up
                    tmpRequiredValueManipulation = TControlValueManipulation.Decrease;

                    // this will ensure that we Offset the accessing of the ActiveParam index by 1
                    // so the decrement works properly
                    tmpInOutValue[tmpIndex] += 1;
                }
                else
                {
                    tmpRequiredValueManipulation = TControlValueManipulation.NoChange; 
                }

                tmpValueDifference = (ushort)Math.Abs(tmpInOutValue[tmpIndex] - _FeedbackManagerLastValue[tmpIndex]);
                
                if (HI[tmpIndex].ParametersMemory != null)
                {
                    // A move down to 0 arrives here as 1. A value of 0 only reaches this check
                    // when the slider sits at 0 unchanged.
                    if (tmpInOutValue[tmpIndex] > 0)
                    {
                        // The steps passed before the landing one: going up those above the last
                        // value, going down the last value's step and those below it.
                        for (int tmpStep = _FeedbackManagerLastValue[tmpIndex] + 1; tmpStep < tmpInOutValue[tmpIndex]; tmpStep++)
                        {
                            AdjustFeedbackManagementParams(aSide, tmpStep, tmpRequiredValueManipulation);
                        }
                        for (int tmpStep = _FeedbackManagerLastValue[tmpIndex]; tmpStep > tmpInOutValue[tmpIndex]; tmpStep--)
                        {
                            AdjustFeedbackManagementParams(aSide, tmpStep, tmpRequiredValueManipulation);
                        }
                        AdjustFeedbackManagementParams(aSide, tmpInOutValue[tmpIndex], tmpRequiredValueManipulation);
                    }
                }

                // After a decrease the offset is taken off again, so the slider position is
                // stored. In the example above, 4 is stored.
                _FeedbackManagerLastValue[tmpIndex] = (tmpRequiredValueManipulation == TControlValueManipulation.Decrease) ? tmpInOutValue[tmpIndex] - 1 : tmpInOutValue[tmpIndex];
            }
        }


        /// <summary>
        /// This method tunes the Feedback Management Params based up the control choice
        /// </summary>
        /// <param name="aSide"></param>
        /// <param name="StepSelection"></param>
        /// <param name="RequiredValueManipulation"></param>
        private void AdjustFeedbackManagementParams(TSide aSide, int StepSelection, TControlValueManipulation RequiredValueManipulation)
        {
            // Applies the parameter change for one slider position. Step 1 sets FBC_Enable to 1
            // going up and to 0 going down (back to Off); step 2 sets it to 1 in either direction.
            // Steps 3 to 9 move BEQ band gains by 2, and 10 to 12 move Matrix_gain by 2. Any
            // other StepSelection, including 0, changes nothing.
            int tmpIndex = (int)aSide;

            if (this.DataContext != null)
            {

                // Store the current setting for the WriteImmediately option.
                TWriteImmediately tmpInitialWriteImmediately = HI[tmpIndex].WriteImmediately;

                if (HI[tmpIndex].ParametersMemory != null)
                {

                    switch (StepSelection)
                    {
                        case 1:
                            // Checked through the single-argument indexer first, so a missing
                            // FBC_Enable leaves steps 1 and 2 without effect. The band steps below
                            // make no such check.
                            if (HI[tmpIndex].ParametersMemory["FBC_Enable"] != null) HI[tmpIndex].ParametersMemory["FBC_Enable", false].Value = (ushort)((RequiredValueManipulation == TControlValueManipulation.Decrease) ? 0 : 1);
                            break;
                        case 2:
                            if (HI[tmpIndex].ParametersMemory["FBC_Enable"] != null) HI[tmpIndex].ParametersMemory["FBC_Enable", false].Value = 1;
                            break;
                        case 3:
                        // Increment lowers gain and Decrement raises it by the same 2. Stepping
                        // down over a position therefore reverses what stepping up over it did.
                        case 4:
                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                // Writing is held off while all bands but the last one change. The
                                // saved mode is put back before the final band, so that change
                                // goes out with the original setting. If the mode was already No,
                                // nothing in this block is written immediately.
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ06_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ07_gain", false].DecrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ08_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ06_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ07_gain", false].IncrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ08_gain", false].IncrementBy(2);
                            }
                            break;
                        case 5:
                        case 6:
                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ09_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ10_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ11_gain", false].DecrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ12_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ09_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ10_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ11_gain", false].IncrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ12_gain", false].IncrementBy(2);
                            }
                            break;
                        case 7:
                        case 8:
                        case 9:
                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ07_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ08_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ09_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ10_gain", false].DecrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ11_gain", false].DecrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ12_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[tmpIndex].WriteImmediately = TWriteImmediately.ToComputerMemory;

                                HI[tmpIndex].ParametersMemory["BEQ07_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ08_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ09_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ10_gain", false].IncrementBy(2);
                                HI[tmpIndex].ParametersMemory["BEQ11_gain", false].IncrementBy(2);


                                // Re-store the state of the WriteImmediately to allow physical values to change
                                HI[tmpIndex].WriteImmediately = tmpInitialWriteImmediately;

                                HI[tmpIndex].ParametersMemory["BEQ12_gain", false].IncrementBy(2);
                            }
                            break;
                        // Matrix_gain is changed without touching WriteImmediately.
                        case 10:
                        case 11:
                        case 12:
                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[tmpIndex].ParametersMemory["Matrix_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[tmpIndex].ParametersMemory["Matrix_gain", false].IncrementBy(2);
                            }
                            break;
                    }
                }
            }
        }

        #endregion ==========

        #region ==== Event Handlers ====

        /// <summary>
        /// Only reacts when the change does not come from loading stored values. The stored state
        /// is updated in every case.
        /// </summary>
        private void ctrlFeedback_OnChangedLeft(object sender, EventArgs e)
        {
            if (IsInitializingElements == false)
            {
                ApplyFeedbackManagementStep(TSide.Left);

                if (this.DataContext != null)
                {
                    // Link the instrument if the control
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        // Marks that the next right-side change comes from this mirroring. That
                        // handler then skips mirroring back and clears the flag. The flag is
                        // cleared only by a change event that arrives while it is set.
                        _UpdatingLinking = true;
                        ctrlFeedback.ValueRight += ctrlFeedback.ValueDiffLeft;
                    }
                    else if (_UpdatingLinking)
                    {
                        _UpdatingLinking = false;
                    }
                }
            }

            // Runs even while initializing, so the value just loaded is written back into the left
            // side's active memory slot.
            StoreUIElementState(ctrlFeedback, TInstrumentDetectedResults.Left);
        }

        /// <summary>
        /// Mirror of the left-side handler with the sides swapped.
        /// </summary>
        private void ctrlFeedback_OnChangedRight(object sender, EventArgs e)
        {
            if (IsInitializingElements == false)
            {
                ApplyFeedbackManagementStep(TSide.Right);

                if (this.DataContext != null)
                {
                    // Link the instrument if the control
                    if (((TFittingViewModel)this.DataContext).Fitting.InstrumentsLinked && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        ctrlFeedback.ValueLeft += ctrlFeedback.ValueDiffRight;
                    }
                    else if (_UpdatingLinking)
                    {
                        _UpdatingLinking = false;
                    }
                }
            }

            StoreUIElementState(ctrlFeedback, TInstrumentDetectedResults.Right);
        }
        #endregion ==========
    }
}
