/*
 * Drives a WPF guide in which a category tab filters the fitting solution's issue list. Picking an
 * issue binds that issue's adjustment rows into the nested ctrlAdjustments list, and Apply or Undo
 * clicks on a row change hearing-instrument parameters for one side. All of it works on
 * _FittingSolution, which InitializeSolutionsGuideControl takes from the TFittingViewModel each
 * time the DataContext changes, so that change has to happen before any list or button handler
 * runs. Apply and undo first record the step on the selected issue's TFittingSolutionAdjustment
 * and, when it reports success, write its ParamToAdjust rows to the instrument array returned by
 * HI. PopulateAdjustmentsList is the common refresh point: tab and issue selection, memory
 * changes, active-side changes and container generation all re-run it, and it rebinds both the row
 * list and each row's side buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using System.Windows.Media.Animation;
using JALTENIX.App.Logging;

namespace ezFIT.Fitting.Solutions
{
    /// <summary>
    /// Interaction logic for ucSolutionsGuide.xaml
    /// </summary>
    public partial class ucSolutionsGuide : UserControl
    {
        /// <summary>
        /// The solution state that every list and button handler reads from. It is assigned only in
        /// InitializeSolutionsGuideControl and only while DataContext is non-null, so it stays null
        /// until a view model has been set.
        /// </summary>
        private TFittingSolution _FittingSolution;

        /// <summary>
        /// Starts as Feedback. PopulateIssuesList replaces it with the category of the selected tab
        /// and leaves it as is when the selected tab matches none of the five known tabs.
        /// </summary>
        private TFittingSolutionCategoryType _SolutionCategory = TFittingSolutionCategoryType.Feedback;

        /// <summary>
        /// Setting this only stores the value. The issue list is rebuilt from it the next time
        /// PopulateIssuesList runs, and that method overwrites it whenever a known tab is selected.
        /// </summary>
        public TFittingSolutionCategoryType SolutionCategory
        {
            get { return _SolutionCategory; }
            set { _SolutionCategory = value; }
        }

        /// <summary>
        /// Both arrays have one slot per side, the same two-element layout as the CurrentMemory
        /// snapshots built in the apply and undo handlers.
        /// </summary>
        private int[] _BackgroundNRLastValue = new int[2];
        private int[] _LoudSoundsLastIndex = new int[2];
        private bool _IsInitializingElements = false;

        public bool IsInitializingElements
        {
            get { return _IsInitializingElements; }
            set { _IsInitializingElements = value; }
        }

        /// <summary>
        /// Cache behind DetectedSide. It keeps the last value read, or None if no view model has
        /// been read yet.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;

        /// <summary>
        /// Re-reads Fitting.DetectedResults from the view model on every get and caches it. With no
        /// TFittingViewModel as DataContext, or when the read throws, the previously cached value
        /// is returned. A throw is also shown to the user in a message box naming this control.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if ((DataContext != null) && (DataContext is TFittingViewModel))
                {
                    try
                    {
                        _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }

        private THearingInstrument[] _HI = null;

        /// <summary>
        /// Like DetectedSide, HI refreshes its cache from the view model's Fitting.Instruments on
        /// each get and otherwise returns the last array seen, which is null before any view model.
        /// The apply, undo and noise methods index it with side numbers, so it must hold an entry
        /// for each side they are asked to change.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if ((DataContext != null) && (DataContext is TFittingViewModel))
                {
                    _HI = ((TFittingViewModel)DataContext).Fitting.Instruments;
                }
                return _HI;
            }
        }

        /// <summary>
        /// Falls back to Left when the DataContext is not a TFittingViewModel; otherwise the view
        /// model's GetValidSide decides.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                TSide Result = TSide.Left;
                if ((DataContext != null) && (DataContext is TFittingViewModel))
                {
                    Result = ((TFittingViewModel)DataContext).GetValidSide();
                }
                return Result;
            }
        }

        public ucSolutionsGuide()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Every DataContext change rebuilds the control: issues and adjustments are repopulated
        /// and all event hookups are renewed.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs before any type test, and InitializeSolutionsGuideControl casts a non-null
            // DataContext straight to TFittingViewModel, so any non-null DataContext has to be a
            // TFittingViewModel.
            InitializeSolutionsGuideControl();

            if ((DataContext != null) && (DataContext is TFittingViewModel))
            {
            }
        }

        /// <summary>
        /// The order is fixed. The solution is fetched first, then issues are loaded so the
        /// category and issue filter are set. The adjustments are bound after that, and only then
        /// are handlers hooked and the per-side current memory seeded.
        /// </summary>
        private void InitializeSolutionsGuideControl()
        {
            if (this.DataContext != null)
            {
                _FittingSolution = ((TFittingViewModel)DataContext).FittingSolution;
            }

            // Load and populate data in GUI
            PopulateIssuesList();
            // Runs after PopulateIssuesList so SelectedIssue reflects the freshly filtered issues;
            // when SelectedIssue is null the adjustments list is unbound instead.
            PopulateAdjustmentsList();

            // Removing the handler before adding it keeps exactly one subscription. C# delegate
            // removal matches the same method on the same instance, so repeated DataContext
            // changes do not make one click apply a step twice.
            ctrlAdjustments.OnClickedApplyStep -= new ucSolutionsAdjustments.OnClickedApplyStepHandler(ctrlAdjustments_OnClickedApplyStep);
            ctrlAdjustments.OnClickedApplyStep += new ucSolutionsAdjustments.OnClickedApplyStepHandler(ctrlAdjustments_OnClickedApplyStep);

            ctrlAdjustments.OnClickedUndoStep -= new ucSolutionsAdjustments.OnClickedUndoStepHandler(ctrlAdjustments_OnClickedUndoStep); 
            ctrlAdjustments.OnClickedUndoStep += new ucSolutionsAdjustments.OnClickedUndoStepHandler(ctrlAdjustments_OnClickedUndoStep); 

            //**** HANDLE THE VALIDATION OF APPLY ADJUSTMENT BUTTONS

            ctrlAdjustments.lstAdjustments.ItemContainerGenerator.StatusChanged -= new EventHandler(StatusChangedEventHandler);
            // Row buttons live inside each ListBoxItem template and exist only once the item
            // containers are generated, so StatusChangedEventHandler re-applies button visibility
            // when generation finishes.
            ctrlAdjustments.lstAdjustments.ItemContainerGenerator.StatusChanged += new EventHandler(StatusChangedEventHandler);

            // These hooks are on the Fitting module of the current view model and keep CurrentMem
            // and the row buttons in step with side and memory changes.
            if (this.DataContext != null)
            {
                // When user changes channel alt-up/alt-down
                ((TFittingViewModel)DataContext).Fitting.OnActiveInstrumentSideChange -= new TFittingModule.OnActiveInstrumentSideChangeHandler(Fitting_OnActiveInstrumentSideChange);
                ((TFittingViewModel)DataContext).Fitting.OnActiveInstrumentSideChange += new TFittingModule.OnActiveInstrumentSideChangeHandler(Fitting_OnActiveInstrumentSideChange);

                // When user presses memory setting
                ((TFittingViewModel)DataContext).Fitting.OnMemoryChange -= new TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);
                ((TFittingViewModel)DataContext).Fitting.OnMemoryChange += new TFittingModule.OnNotifyHandler(Fitting_OnMemoryChange);

                // Seeds CurrentMem with each instrument's active memory, in slot (int)TSide.Left
                // and slot (int)TSide.Right, so both instruments must be present in
                // Fitting.Instruments.
                _FittingSolution.CurrentMem[(int)TSide.Left] = (int)((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory;
                _FittingSolution.CurrentMem[(int)TSide.Right] = (int)((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory;
            }
        }

        /// <summary>
        /// Copies both instruments' active memory into CurrentMem and passes that same array to
        /// SetCurrentMem. It then repopulates the adjustments so the rows and buttons are rebuilt
        /// for the new memory.
        /// </summary>
        void Fitting_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            if (this.DataContext != null)
            {
                _FittingSolution.CurrentMem[(int)TSide.Left] = (int)((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory;
                _FittingSolution.CurrentMem[(int)TSide.Right] = (int)((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory;

                _FittingSolution.SetCurrentMem(_FittingSolution.CurrentMem);

                PopulateAdjustmentsList();
            }
        }

        /// <summary>
        /// Side changes need a full repopulate because BindApplyButtonVisibility binds to the side
        /// value captured at call time, not to a property path. The button bindings only see the
        /// new ActiveInstrumentSide when they are recreated here.
        /// </summary>
        void Fitting_OnActiveInstrumentSideChange(object sender, EventArgs e)
        {
            PopulateAdjustmentsList();
        }

        #region Adjustment Buttons Visibility Handling

        /// <summary>
        /// Acts only on ContainersGenerated; every other generator state is ignored.
        /// </summary>
        private void StatusChangedEventHandler(object sender, EventArgs e)
        {
            if (ctrlAdjustments.lstAdjustments.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                PopulateAdjustmentsList();
            }
        }
        #endregion

        /// <summary>
        /// Apply flow for one row. An AdjustmentIndex below zero is ignored. Otherwise the row's
        /// TFittingSolutionAdjustment records the step, and its ParamToAdjust rows are written to
        /// the instrument on e.Side only when it returns true. In Binaural mode the parameterless
        /// Apply is used and progress comes from IsAllStepsAppliedBinaural. In Left or Right mode,
        /// Apply gets e.Side and that side's active memory, and progress comes from
        /// IsAllStepsApplied for e.Side.
        /// </summary>
        private void ctrlAdjustments_OnClickedApplyStep(object sender, SolutionsAdjustmentEventArgs e)
        {
            if ((DataContext != null) && (DataContext is TFittingViewModel))
            {
                TActiveInstrumentSide ActiveSide = ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide;

                // Snapshot of the active memory per side, indexed by (int)TSide and taken once per
                // click.
                int[] CurrentMemory = new int[2] { ((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory, ((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory };

                if (e.AdjustmentIndex > -1)
                {
                    switch (ActiveSide)
                    {
                        case TActiveInstrumentSide.Binaural:

                            if (_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].Apply() == true)
                            {
                                List<TSolutionParamToAdjust> ParamsToApply = _FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].ParamToAdjust;

                                ApplyFittingSolutionAdjustmentToInstrument(ParamsToApply, e.Side);
                            }

                            // Selection is re-synced whether or not Apply succeeded. A refused
                            // step still leaves the clicked row selected, or moves on if that row
                            // was already complete.
                            MoveToNextWhenAllStepsApplied(_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].IsAllStepsAppliedBinaural, e.AdjustmentIndex);
                            break;

                        case TActiveInstrumentSide.Left:
                        case TActiveInstrumentSide.Right:

                            // The memory passed is CurrentMemory[(int)e.Side], the active memory
                            // of the clicked side.
                            if (_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].Apply(e.Side, CurrentMemory[(int)e.Side]) == true)
                            {
                                List<TSolutionParamToAdjust> ParamsToApply = _FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].ParamToAdjust;

                                ApplyFittingSolutionAdjustmentToInstrument(ParamsToApply, e.Side);
                            }

                            MoveToNextWhenAllStepsApplied(_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].IsAllStepsApplied[(int)e.Side], e.AdjustmentIndex);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Undo mirrors the apply flow. A negative index is ignored, the row's Undo records the
        /// step back, and on true the ParamToAdjust rows are reversed on e.Side. No auto-advance
        /// happens; afterwards the clicked row is selected again.
        /// </summary>
        private void ctrlAdjustments_OnClickedUndoStep(object sender, SolutionsAdjustmentEventArgs e)
        {
            if ((DataContext != null) && (DataContext is TFittingViewModel))
            {
                TActiveInstrumentSide ActiveSide = ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide;

                int[] CurrentMemory = new int[2] { ((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Left].ActiveMemory, ((TFittingViewModel)DataContext).Fitting.Instruments[(int)TSide.Right].ActiveMemory };

                if (e.AdjustmentIndex > -1)
                {
                    switch (ActiveSide)
                    {
                        case TActiveInstrumentSide.Binaural:

                            if (_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].Undo() == true)
                            {
                                List<TSolutionParamToAdjust> ParamsToApply = _FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].ParamToAdjust;

                                UndoFittingSolutionAdjustmentToInstrument(ParamsToApply, e.Side);
                            }

                            break;

                        case TActiveInstrumentSide.Left:
                        case TActiveInstrumentSide.Right:

                            if (_FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].Undo(e.Side, CurrentMemory[(int)ActiveSide]) == true)
                            {
                                List<TSolutionParamToAdjust> ParamsToApply = _FittingSolution.SelectedIssue.Adjustments[e.AdjustmentIndex].ParamToAdjust;

                                UndoFittingSolutionAdjustmentToInstrument(ParamsToApply, e.Side);
                            }
                            
                            break;
                    }

                    // Applied for every side mode, which keeps the list on the row whose step was
                    // just undone.
                    ctrlAdjustments.lstAdjustments.SelectedIndex = e.AdjustmentIndex;
                }
            }
        }

        /// <summary>
        /// Writes each ParamToAdjust row to one instrument, looked up by ParamName: Memory and Byte
        /// rows go to ParametersMemory, Config rows to ParametersConfig and Custom rows to
        /// ParametersCustom. Increase calls IncrementBy(ParamValue), Decrease calls
        /// DecrementBy(ParamValue) and Set assigns ParamValue. None, or an unknown operation or
        /// type, changes nothing. The whole list is skipped when the instrument's ParametersMemory
        /// is null, even for Config and Custom rows.
        /// </summary>
        private void ApplyFittingSolutionAdjustmentToInstrument(List<TSolutionParamToAdjust> Params, TSide aSide)
        {
            if (HI[(int)aSide].ParametersMemory != null)
            {
                // Saves the write mode so that all but the last row go to computer memory only,
                // and the original mode is restored before the final write. With three rows, rows
                // 0 and 1 are written under ToComputerMemory; at i = 2 the test (2 + 1) >= 3
                // restores the saved mode first.
                TWriteImmediately WI = HI[(int)aSide].WriteImmediately;
                HI[(int)aSide].WriteImmediately = TWriteImmediately.ToComputerMemory;
                // With a single row the mode is restored at i = 0, so that write uses the original
                // mode. With an empty list the loop never runs and the mode stays at
                // ToComputerMemory.
                for (int i = 0; i < Params.Count; i++)
                {
                    if ((i + 1) >= Params.Count)
                    {
                        HI[(int)aSide].WriteImmediately = WI;
                    }

                    switch (Params[i].ParamType)
                    {
                        // The solutions list marks its rows Byte; they are memory parameters.
                        case TParamType.Byte:
                        case TParamType.Memory:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:
                                    // A name that this collection does not resolve yields null and
                                    // the row is skipped. The same per-name check guards every
                                    // operation in all three collections.
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        // Config rows run the same three operations against ParametersConfig, with
                        // the same per-name null check.
                        case TParamType.Config:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:
                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:
                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        case TParamType.Custom:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:
                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:
                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses ParamToAdjust on one instrument, with the same collection routing and
        /// write-mode handling as ApplyFittingSolutionAdjustmentToInstrument. Increase rows are
        /// undone with DecrementBy and Decrease rows with IncrementBy, so an Increase row with
        /// ParamValue 2 moves the parameter +2 on apply and -2 on undo. Set rows assign ParamValue
        /// again, exactly as on apply.
        /// </summary>
        private void UndoFittingSolutionAdjustmentToInstrument(List<TSolutionParamToAdjust> Params, TSide aSide)
        {
            if (HI[(int)aSide].ParametersMemory != null)
            {
                TWriteImmediately WI = HI[(int)aSide].WriteImmediately;
                HI[(int)aSide].WriteImmediately = TWriteImmediately.ToComputerMemory;
                // As in the apply path, the saved write mode is restored just before the last row
                // is written.
                for (int i = 0; i < Params.Count; i++)
                {
                    if ((i + 1) >= Params.Count)
                    {
                        HI[(int)aSide].WriteImmediately = WI;
                    }

                    switch (Params[i].ParamType)
                    {
                        // The solutions list marks its rows Byte; they are memory parameters.
                        case TParamType.Byte:
                        case TParamType.Memory:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersMemory[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersMemory[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        case TParamType.Config:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:

                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:

                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersConfig[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersConfig[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        case TParamType.Custom:
                            switch (Params[i].ParamOperation)
                            {
                                case TSolutionParamOperation.Increase:

                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].DecrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Decrease:

                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].IncrementBy(Params[i].ParamValue);
                                    }
                                    break;
                                case TSolutionParamOperation.Set:
                                    if (HI[(int)aSide].ParametersCustom[Params[i].ParamName] != null)
                                    {
                                        HI[(int)aSide].ParametersCustom[Params[i].ParamName].Value = Params[i].ParamValue;
                                    }
                                    break;
                                case TSolutionParamOperation.None:
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Advances only when the clicked adjustment reports all its steps applied. With four
        /// adjustments and row 2 complete, the selection moves to 3; with the selection on the last
        /// row, 3, it wraps to 0. If steps remain, the clicked row stays selected.
        /// </summary>
        private void MoveToNextWhenAllStepsApplied(bool IsAllStepsApplied, int AdjustmentIndex)
        {
            if (IsAllStepsApplied == true)
            {
                if (ctrlAdjustments.lstAdjustments.SelectedIndex < _FittingSolution.SelectedIssue.Adjustments.Count-1)
                {
                    ctrlAdjustments.lstAdjustments.SelectedIndex = AdjustmentIndex + 1;
                }
                else
                {
                    ctrlAdjustments.lstAdjustments.SelectedIndex = 0;
                }
            }
            else
            {
                ctrlAdjustments.lstAdjustments.SelectedIndex = AdjustmentIndex;
            }
        }

        /// <summary>
        /// Changing the tab reloads the issues for the new category, which clears the issue
        /// selection, and then repopulates the adjustments. The panel is collapsed last, after any
        /// show caused by clearing the issue selection, so a new tab starts with the adjustments
        /// hidden.
        /// </summary>
        private void tcSolutionsCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PopulateIssuesList();
            PopulateAdjustmentsList();
            // pnlAdjustments is checked for null, which lets this handler run before the named
            // panel field has been set.
            if (pnlAdjustments != null)
            {
                pnlAdjustments.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the adjustments panel, stores the issue position as SelectedIssueIndex, rebinds
        /// the adjustment rows and slides the panel in. It also runs when LoadIssues clears the
        /// selection; SelectedIndex is then -1, and that is the value stored.
        /// </summary>
        private void lstIssues_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is System.Windows.Controls.ListBox)
            {
                pnlAdjustments.Visibility = Visibility.Visible;
                _FittingSolution.SelectedIssueIndex = this.lstIssues.SelectedIndex;
                PopulateAdjustmentsList();
                // Open the Panel which contains the list box containing available adjustment steps
                OpenPanel(pnlAdjustments);
            }
        }
        
        private void btnApplyStep_Click(object sender, RoutedEventArgs e)
        {
        }

        #region UI Helpers

        /// <summary>
        /// Populate the issues list of selected solution category
        /// </summary>
        private void PopulateIssuesList()
        {
            // Starting from the stored category means that a selected tab matching none of the
            // five known tabs, or no selection at all, leaves the previous category in place.
            TFittingSolutionCategoryType category = this.SolutionCategory;

            // Display the appropriate fitting solutions according to category
            if (tcSolutionsCategory.SelectedItem == tabSolutionsCatFeedback)
            {
                category = TFittingSolutionCategoryType.Feedback;
            }
            else if (tcSolutionsCategory.SelectedItem == tabSolutionsCatSoundQuality)
            {
                category = TFittingSolutionCategoryType.SoundQuality;
            }
            else if (tcSolutionsCategory.SelectedItem == tabSolutionsCatLoudness)
            {
                category = TFittingSolutionCategoryType.Loudness;
            }
            else if (tcSolutionsCategory.SelectedItem == tabSolutionsCatOwnVoice)
            {
                category = TFittingSolutionCategoryType.OwnVoice;
            }
            else if (tcSolutionsCategory.SelectedItem == tabSolutionsCatSpeech)
            {
                category = TFittingSolutionCategoryType.Speech;
            }

            this.SolutionCategory = category;
            // LoadIssues also pushes the category into _FittingSolution, which keeps the issue
            // list and the solution on the same category.
            LoadIssues(category, lstIssues);
        }

        /// <summary>
        /// Populate the Adjustments list of selected issue
        /// Should be only called after PopulateIssuesList() has been called.
        /// So that "_FittingSolution.SelectedIssue" is not null.
        /// </summary>
        public void PopulateAdjustmentsList()
        {
            // Nothing happens until the nested adjustments control exists.
            if (ctrlAdjustments != null)
            {
                // With no selected issue the ItemsSource binding is cleared, so rows of a previous
                // issue are not left on screen.
                if (_FittingSolution.SelectedIssue != null)
                {
                    
                    // The rows are bound before button visibility is set. If the containers are
                    // not generated yet, the visibility pass does nothing, and
                    // StatusChangedEventHandler calls this method again once they are.
                    BindAdjustmentsList(ctrlAdjustments.lstAdjustments, _FittingSolution.SelectedIssue.Adjustments);
                    SetAdjustmentActionButtonVisibility();
                }
                else
                {
                    UnbindAdjustmentsList();
                }
            }
        }

        /// <summary>
        /// For each row, decides which of the six Apply and Undo buttons are bound to the
        /// active-side converter and which are forced to Collapsed. A row qualifies only if its
        /// TotalSteps is above zero. The left pair also needs the left side allowed by detection,
        /// the right pair needs the right side, and the binaural pair needs both.
        /// </summary>
        private void SetAdjustmentActionButtonVisibility()
        {
            // Slot 0 allows Left and slot 1 allows Right. Each is true when detection found that
            // side, found Both, or found None. Detecting Left only gives { true, false }, so the
            // right and binaural buttons collapse while the left buttons are bound.
            bool[] LeftRightThreshold = new bool[] { ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.Left || ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.Both || ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.None, ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.Right || ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.Both || ((TFittingViewModel)DataContext).DetectedResults == TInstrumentDetectedResults.None };

            for (int i = 0; i < ctrlAdjustments.lstAdjustments.Items.Count; i++)
            {
                // Checked per row; while containers are still being generated, the loop passes
                // over every row without changing anything.
                if (ctrlAdjustments.lstAdjustments.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    TFittingSolutionAdjustment AdjustmentItem = ((TFittingSolutionAdjustment)ctrlAdjustments.lstAdjustments.Items[i]);

                    // Check if we have at least one adjustment step for item clicked
                    bool AdjustmentSelected = AdjustmentItem.TotalSteps > 0 ? true : false;

                    // ContainerFromIndex returns null for a row with no generated container, and
                    // such rows are skipped.
                    System.Windows.Controls.ListBoxItem lbi = (System.Windows.Controls.ListBoxItem)(ctrlAdjustments.lstAdjustments.ItemContainerGenerator.ContainerFromIndex(i));

                    if (lbi != null)
                    {
                        // The buttons are looked up by name inside the row's control template,
                        // which must define all six names.
                        Button btnApplyLeft = lbi.Template.FindName("btnApplyStepLeft", lbi) as Button;
                        Button btnApplyRight = lbi.Template.FindName("btnApplyStepRight", lbi) as Button;
                        Button btnApplyBinaural = lbi.Template.FindName("btnApplyStepBinaural", lbi) as Button;

                        Button btnUndoLeft = lbi.Template.FindName("btnUndoStepLeft", lbi) as Button;
                        Button btnUndoRight = lbi.Template.FindName("btnUndoStepRight", lbi) as Button;
                        Button btnUndoBinaural = lbi.Template.FindName("btnUndoStepBinaural", lbi) as Button;

                        // Bound buttons get their visibility from the converter, given the current
                        // ActiveInstrumentSide and the side this button serves.
                        if (LeftRightThreshold[0] && AdjustmentSelected)
                        {
                            BindApplyButtonVisibility(btnApplyLeft, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Left);
                            BindApplyButtonVisibility(btnUndoLeft, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Left);
                        }
                        else
                        {
                            // The binding is cleared before Collapsed is assigned, so the button
                            // stays hidden no matter which side is active.
                            System.Windows.Data.BindingOperations.ClearBinding(btnApplyLeft, Button.VisibilityProperty);
                            System.Windows.Data.BindingOperations.ClearBinding(btnUndoLeft, Button.VisibilityProperty);

                            btnApplyLeft.Visibility = System.Windows.Visibility.Collapsed;
                            btnUndoLeft.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if (LeftRightThreshold[1] && AdjustmentSelected)
                        {
                            BindApplyButtonVisibility(btnApplyRight, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Right);
                            BindApplyButtonVisibility(btnUndoRight, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Right);
                        }
                        else
                        {
                            System.Windows.Data.BindingOperations.ClearBinding(btnApplyRight, Button.VisibilityProperty);
                            System.Windows.Data.BindingOperations.ClearBinding(btnUndoRight, Button.VisibilityProperty);

                            btnApplyRight.Visibility = System.Windows.Visibility.Collapsed;
                            btnUndoRight.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        // Binaural buttons need both sides allowed. With None or Both detected and
                        // TotalSteps above zero, they are bound like the single-side buttons.
                        if (LeftRightThreshold[0] && LeftRightThreshold[1] && AdjustmentSelected)
                        {
                            BindApplyButtonVisibility(btnApplyBinaural, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Binaural);
                            BindApplyButtonVisibility(btnUndoBinaural, ((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide, TActiveInstrumentSide.Binaural);
                        }
                        else
                        {
                            System.Windows.Data.BindingOperations.ClearBinding(btnApplyBinaural, Button.VisibilityProperty);
                            System.Windows.Data.BindingOperations.ClearBinding(btnUndoBinaural, Button.VisibilityProperty);

                            btnApplyBinaural.Visibility = System.Windows.Visibility.Collapsed;
                            btnUndoBinaural.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A OneWay binding whose Source is the adjustment list itself and which has no path, so
        /// ItemsSource becomes that list. Each call replaces the previous ItemsSource binding.
        /// </summary>
        public static void BindAdjustmentsList(System.Windows.Controls.ListBox element, TFittingSolutionAdjustmentList data)
        {
            System.Windows.Data.Binding bindItemsSource = new System.Windows.Data.Binding();
            bindItemsSource.Mode = System.Windows.Data.BindingMode.OneWay;
            bindItemsSource.Source = data;
            element.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, bindItemsSource);
        }

        /// <summary>
        /// Clearing the binding resets ItemsSource to its default, which leaves the adjustments
        /// list with no rows.
        /// </summary>
        private void UnbindAdjustmentsList()
        {
            System.Windows.Data.BindingOperations.ClearBinding(ctrlAdjustments.lstAdjustments, System.Windows.Controls.ItemsControl.ItemsSourceProperty);
        }

        /// <summary>
        /// Binds Visibility to a fixed value. Source is the side passed in, with no path, so the
        /// binding does not follow later ActiveInstrumentSide changes and must be recreated; the
        /// side-change handler does this through PopulateAdjustmentsList. The converter receives
        /// targetSide as its parameter. A null button, as from a missing template name, is ignored.
        /// </summary>
        public static void BindApplyButtonVisibility(System.Windows.Controls.Button element, TActiveInstrumentSide data, TActiveInstrumentSide targetSide)
        {
            if (element != null)
            {
                // Any existing Visibility binding is removed first, so the new one replaces it.
                System.Windows.Data.BindingOperations.ClearBinding(element, System.Windows.Controls.Button.VisibilityProperty);
                System.Windows.Data.Binding downloadProgressBinding = new System.Windows.Data.Binding();
                downloadProgressBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                downloadProgressBinding.Source = data;
                downloadProgressBinding.Converter = new TActiveInstrumentSideToVisibilityConverter();
                downloadProgressBinding.ConverterParameter = targetSide;
                element.SetBinding(Button.VisibilityProperty, downloadProgressBinding);
            }
        }

        /// <summary>
        /// Sets the category on the solution and on its issue list, whose FilteredList is then
        /// read. It clears the issue selection and refills dstIssuesList with Description strings
        /// only, in FilteredList order. A row is therefore identified by its position alone, and
        /// lstIssues_SelectionChanged passes that position on as SelectedIssueIndex. A null list
        /// leaves the solution's category untouched.
        /// </summary>
        private void LoadIssues(TFittingSolutionCategoryType aCategory, ListBox dstIssuesList)
        {
            if (dstIssuesList != null)
            {
                _FittingSolution.SelectedCategory = aCategory; 
                _FittingSolution.IssueList.SolutionCategory = aCategory;

                // Clearing the selection first raises lstIssues_SelectionChanged when a row had
                // been selected, which stores -1 as SelectedIssueIndex before the items are
                // replaced.
                this.lstIssues.SelectedIndex = -1;

                dstIssuesList.Items.Clear();
                foreach (TFittingSolutionIssue FilteredIssues in _FittingSolution.IssueList.FilteredList)
                {
                    dstIssuesList.Items.Add(FilteredIssues.Description);
                }
            }

        }


        #endregion UI Helpers

        #region Panel Opening and Closing Animations

        /// <summary>
        /// Makes the grid visible and slides it in from the left: its left margin goes from -270 to
        /// 0 over one second with a quartic ease-out. BeginAnimation replaces any margin animation
        /// already running on the grid, and after the animation the held end value overrides the
        /// grid's own Margin setting.
        /// </summary>
        public void OpenPanel(Grid aGridPanel)
        {
            TAppLog.LogMessage("ucSolutionsGuide.OpenPanel","Start.","JALTENIX.Log.txt");

            if (aGridPanel != null)
            {
                if (aGridPanel.Visibility != Visibility.Visible)
                {
                    aGridPanel.Visibility = System.Windows.Visibility.Visible;
                }
                
                aGridPanel.BeginAnimation(Grid.MarginProperty, new ThicknessAnimation 
                { 
                    Duration=TimeSpan.FromMilliseconds(1000),
                    EasingFunction = new QuarticEase() {EasingMode = EasingMode.EaseOut}, 
                    From = new Thickness(-270,0,0,0),
                    To = new Thickness(0,0,0,0) 
                });
            }
            TAppLog.LogMessage("ucSolutionsGuide.OpenPanel", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Same slide-in as the Grid overload; the compile-time type of the argument picks which
        /// overload runs.
        /// </summary>
        public void OpenPanel(StackPanel aPanel)
        {
            TAppLog.LogMessage("ucSolutionsGuide.OpenPanel", "Start.", "JALTENIX.Log.txt");

            if (aPanel != null)
            {
                if (aPanel.Visibility != Visibility.Visible)
                {
                    aPanel.Visibility = System.Windows.Visibility.Visible;
                }
                
                aPanel.BeginAnimation(StackPanel.MarginProperty, new ThicknessAnimation 
                { 
                    Duration=TimeSpan.FromMilliseconds(1000),
                    EasingFunction = new QuarticEase() {EasingMode = EasingMode.EaseOut}, 
                    From = new Thickness(-270,0,0,0),
                    To = new Thickness(0,0,0,0) 
                });
            }
            TAppLog.LogMessage("ucSolutionsGuide.OpenPanel", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// AnimationType is fixed to Local, so the margin slide from -270 to 0 is the animation
        /// that runs. In that branch the width animation gets From and To values, but only the
        /// margin animation is started.
        /// </summary>
        public void OpenListBox(ListBox lst)
        {
            TAppLog.LogMessage("ucSolutionsGuide.OpenListBox", "Start.", "JALTENIX.Log.txt");

            TAnimationType AnimationType = TAnimationType.Local;

            if (lst != null)
            {
                if (lst.Visibility != Visibility.Visible)
                {
                    lst.Visibility = System.Windows.Visibility.Visible;
                }

                DoubleAnimation WidthAnimation = new DoubleAnimation() { 
                    Duration = TimeSpan.FromMilliseconds(1000),
                    EasingFunction = new QuarticEase() { EasingMode = EasingMode.EaseOut }
                };

                ThicknessAnimation MarginAnimation = new ThicknessAnimation
                {
                    Duration = TimeSpan.FromMilliseconds(1000),
                    EasingFunction = new QuarticEase() { EasingMode = EasingMode.EaseOut }
                };
                
                switch (AnimationType)
                {
                    case TAnimationType.Local:
                        WidthAnimation.From = 0;
                        WidthAnimation.To = 280;
                        MarginAnimation.From = new Thickness(-270, 0, 0, 0);
                        MarginAnimation.To = new Thickness(0, 0, 0, 0);
                        lst.BeginAnimation(Grid.MarginProperty, MarginAnimation);
                        break;
                    // The Storyboard branch registers the list by its Name in this control's name
                    // scope so the storyboard can find it, and animates Width from -20 to 150 as a
                    // controllable storyboard.
                    case TAnimationType.Storyboard:
                        WidthAnimation.From = -20;
                        WidthAnimation.To = 150;
                        this.RegisterName(lst.Name, lst);
                        Storyboard AnimationStory = new Storyboard();
                        AnimationStory.Children.Add(WidthAnimation);
                        Storyboard.SetTargetName(WidthAnimation, lst.Name);
                        Storyboard.SetTargetProperty(WidthAnimation, new PropertyPath(System.Windows.Controls.Grid.WidthProperty));
                        AnimationStory.Begin(this, true);
                        break;
                }
            }
            TAppLog.LogMessage("ucSolutionsGuide.OpenListBox", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Shows the border and grows its Width from 0 to 280 over one second with a quartic
        /// ease-out. The held end value keeps the width at 280 afterwards.
        /// </summary>
        public void OpenAdjustmentsPanel(Border aBorder)
        {
            TAppLog.LogMessage("ucSolutionsGuide.OpenAdjustmentsPanel", "Start.", "JALTENIX.Log.txt");

            if (aBorder != null)
            {
                if (aBorder.Visibility != Visibility.Visible)
                {
                    aBorder.Visibility = System.Windows.Visibility.Visible;
                }

                aBorder.BeginAnimation(Border.WidthProperty, new DoubleAnimation
                {
                    From = 0,
                    To = 280,
                    Duration = TimeSpan.FromMilliseconds(1000),
                    EasingFunction = new QuarticEase() { EasingMode = EasingMode.EaseOut }
                });

            }
            TAppLog.LogMessage("ucSolutionsGuide.OpenAdjustmentsPanel", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Shrinks the border's Width to 0 over one second with a quartic ease-in and holds 0 after
        /// the animation ends. Visibility is not changed, so the closed border stays Visible at
        /// zero width.
        /// </summary>
        public void CloseAdjustmentsPanel(Border aBorder)
        {
            TAppLog.LogMessage("ucSolutionsGuide.CloseAdjustmentsPanel", "Start.", "JALTENIX.Log.txt");

            if (aBorder != null)
            {
                DoubleAnimation AnimationCloseLeft = new DoubleAnimation();

                // Width is NaN when no width is set, and the close then starts from 280, the width
                // OpenAdjustmentsPanel opens to. A held animation counts as the current Width, so
                // closing after an open starts at 280, while closing a border set to 200 starts at
                // 200.
                if (!Double.IsNaN(aBorder.Width))
                {
                    AnimationCloseLeft.From = aBorder.Width;
                }
                else
                {
                    AnimationCloseLeft.From = 280;
                }

                AnimationCloseLeft.To = 0;
                AnimationCloseLeft.Duration = TimeSpan.FromMilliseconds(1000);
                AnimationCloseLeft.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                AnimationCloseLeft.EasingFunction = new QuarticEase() { EasingMode = EasingMode.EaseIn };
                aBorder.BeginAnimation(Border.WidthProperty, AnimationCloseLeft);
            }
            TAppLog.LogMessage("ucSolutionsGuide.CloseAdjustmentsPanel", "End.", "JALTENIX.Log.txt");
        }

        #endregion

        #region Max Output histograms configuration functions

        /// <summary>
        /// Applies one numbered background-noise step to the memory parameters of one side, in the
        /// requested direction. It needs a DataContext and a non-null ParametersMemory for that
        /// side. Step 1 moves Noise_Reduction by 1, and steps 5 and 6 move the compression ratio by
        /// 1, both in the requested direction. Steps 2 to 4, 7 and 8 to 10 move gains by 2 the
        /// opposite way: Increase lowers them and Decrease raises them. Any other step number, or a
        /// manipulation other than Increase or Decrease, changes nothing.
        /// </summary>
        private void AdjustBackgroundNoiseParams(TSide aSide, int StepSelection, TControlValueManipulation RequiredValueManipulation)
        {
            int SideSelection = (int)aSide; // 0=Left, 1=Right, 2=Both
            if (this.DataContext != null)
            {
                if (HI[SideSelection].ParametersMemory != null)
                {
                    // The write mode is saved so that multi-parameter steps can send all but their
                    // last write to computer memory only, restoring the saved mode before the last
                    // write.
                    TWriteImmediately WI = HI[SideSelection].WriteImmediately;

                    switch (StepSelection)
                    {
                        // The one-argument lookup must return a parameter before the two-argument
                        // lookup is used to change it.
                        case 1:
                            // 1) Manual Noise Reduction -3 dB
                            if (HI[SideSelection].ParametersMemory["Noise_Reduction"] != null)
                            {
                                if (RequiredValueManipulation == TControlValueManipulation.Increase)
                                {
                                    HI[SideSelection].ParametersMemory["Noise_Reduction", false].IncrementBy(1);
                                }
                                else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                                {
                                    HI[SideSelection].ParametersMemory["Noise_Reduction", false].DecrementBy(1);
                                }
                            }
                            break;
                        // Steps 2, 3 and 4 share one change, so these three step numbers behave
                        // identically here. BEQ01_gain is written under ToComputerMemory, then the
                        // saved mode is restored before BEQ02_gain is written, each moved by 2.
                        case 2:
                        case 3:
                        case 4:
                            // 2) 500 Hz : -6 dB
                            //* Behind The Ear Equalizer #1, 250 Hz, 10 dB/oct, 12 dB boost or cut
                            // 3) 750 Hz : -6 dB
                            //*Behind The Ear Equalizer #1, 500 Hz, 15 dB/oct, 12 dB boost or cut
                            // 4) 1 kHz : -6 dB
                            //* Behind The Ear Equalizer #1, 650 Hz, 20 dB/oct, 12 dB boost or cut

                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                //*ATTENTION!!! THIS CANNOT BE WRITTEN IMMEDIATELY SINCE NO UNIQUE PARAMETER ID EXISTS
                                //              DUE TO A LIMITATION IN THE SAT CONFIGURATION XML FILE!

                                HI[SideSelection].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                HI[SideSelection].ParametersMemory["BEQ01_gain", false].DecrementBy(2);
                                HI[SideSelection].WriteImmediately = WI;
                                HI[SideSelection].ParametersMemory["BEQ02_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[SideSelection].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                HI[SideSelection].ParametersMemory["BEQ01_gain", false].IncrementBy(2);
                                HI[SideSelection].WriteImmediately = WI;
                                HI[SideSelection].ParametersMemory["BEQ02_gain", false].IncrementBy(2);
                            }
                            break;
                        // Ratio moves by 1. C2_Ratio also moves, but only when Ratio has more than
                        // one parameter item: a Ratio with two items changes both, while a
                        // single-item Ratio changes only Ratio.
                        case 5:
                        case 6:
                            //5) WDRC -1
                            //* Single-Band, Adpative Compression, CR 1.7:1, AT 5 ms, RT 80 ms, MPO Band 1, 130 dB
                            //6) WDRC -1
                            //* Dual-Band, Adpative Compression, CR 1.2:1, AT 5 ms, RT 80 ms, CT 2110 Hz, MPO Band 1 & 2, 130 dB
                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[SideSelection].ParametersMemory["Ratio", false].IncrementBy(1);
                                if (HI[SideSelection].ParametersMemory["Ratio", false].ParameterItems.Count > 1)
                                {
                                    HI[SideSelection].ParametersMemory["C2_Ratio", false].IncrementBy(1);
                                }
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[SideSelection].ParametersMemory["Ratio", false].DecrementBy(1);
                                if (HI[SideSelection].ParametersMemory["Ratio", false].ParameterItems.Count > 1)
                                {
                                    HI[SideSelection].ParametersMemory["C2_Ratio", false].DecrementBy(1);
                                }
                            }

                            break;
                        // BEQ04_gain to BEQ07_gain are written under ToComputerMemory and
                        // BEQ08_gain under the restored mode, each moved by 2 opposite to the
                        // request.
                        case 7:
                            //7) Broadband -6 dB
                            //* Behind The Ear Equalizer #2-#7, 6 dB boost or cut, each starting at 120 Hz and extending to 8 kHz

                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[SideSelection].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                HI[SideSelection].ParametersMemory["BEQ04_gain", false].DecrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ05_gain", false].DecrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ06_gain", false].DecrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ07_gain", false].DecrementBy(2);
                                HI[SideSelection].WriteImmediately = WI;
                                HI[SideSelection].ParametersMemory["BEQ08_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[SideSelection].WriteImmediately = TWriteImmediately.ToComputerMemory;
                                HI[SideSelection].ParametersMemory["BEQ04_gain", false].IncrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ05_gain", false].IncrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ06_gain", false].IncrementBy(2);
                                HI[SideSelection].ParametersMemory["BEQ07_gain", false].IncrementBy(2);
                                HI[SideSelection].WriteImmediately = WI;
                                HI[SideSelection].ParametersMemory["BEQ08_gain", false].IncrementBy(2);
                            }
                            break;
                        // Steps 8, 9 and 10 all move Matrix_gain by 2, so the step number does not
                        // change the amount here.
                        case 8:
                        case 9:
                        case 10:
                            // 9) HF Emphasis -3 dB
                            //* whole band gain (keep LF, MF, HF flat)
                            //10) HF Emphasis -6dB
                            //* whole band gain (keep LF, MF, HF flat)

                            if (RequiredValueManipulation == TControlValueManipulation.Increase)
                            {
                                HI[SideSelection].ParametersMemory["Matrix_gain", false].DecrementBy(2);
                            }
                            else if (RequiredValueManipulation == TControlValueManipulation.Decrease)
                            {
                                HI[SideSelection].ParametersMemory["Matrix_gain", false].IncrementBy(2);
                            }
                            break;
                    }
                }
            }
        }

        private void AdjustLoudSoundsParams(int Side)
        {
        }

        #endregion

    }
}
