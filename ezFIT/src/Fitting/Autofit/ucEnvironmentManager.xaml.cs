/*
 * Hosts a left and a right ucEnvironmentSelection panel and coordinates them for the
 * TFittingViewModel held in DataContext. When such a view model is assigned, the control binds the
 * two auto-telecoil switches, subscribes to the panels' memory and hover events, and sets which
 * panels and switches are visible from the detected instrument side. In binaural mode, adding,
 * deleting or swapping a memory on one panel is mirrored on the other. Those changes are re-raised
 * as this control's own per-side and any-side events. The fit buttons adjust the memory selection,
 * run autofit on each detected side in turn and report the outcome through the notification
 * control.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using Petzold.Media2D;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Customization;
using JALTENIX.Fitting;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;
using System.Windows.Threading;
using JALTENIX.App.Logging;

namespace ezFIT.Fitting.Autofit
{
    public partial class ucEnvironmentManager : UserControl
    {
        #region Constructors

            /// <summary>
            /// Only builds the XAML children here; bindings, event wiring and visibility wait until
            /// a TFittingViewModel arrives in DataContext, which UserControl_DataContextChanged
            /// handles.
            /// </summary>
            public ucEnvironmentManager()
            {
                InitializeComponent();
            }

        #endregion  // Constructors

        #region Events

            /// <summary>
            /// Active-memory changes are published both per side and for any side; the handlers in
            /// this control raise the per-side event first and the any-side event right after it.
            /// </summary>
            public delegate void OnChangedActiveMemoryHandler(object sender, EventArgs e);
            public event OnChangedActiveMemoryHandler OnChangedActiveMemory;
            public event OnChangedActiveMemoryHandler OnChangedActiveMemoryLeft;
            public event OnChangedActiveMemoryHandler OnChangedActiveMemoryRight;

            /// <summary>
            /// Gives subscribers that do not care which side changed a single notification, raised
            /// after the per-side one.
            /// </summary>
            protected void ChangedActiveMemoryAnySideEvent()
            {
                if (OnChangedActiveMemory != null) OnChangedActiveMemory(this, new System.EventArgs());
            }

            /// <summary>
            /// Routes to the left or right event by side; any TSide value other than Left or Right
            /// raises nothing.
            /// </summary>
            protected void ChangedActiveMemoryEvent(TSide aSide)
            {
                switch (aSide)
                {
                    case TSide.Left:
                        if (OnChangedActiveMemoryLeft != null) OnChangedActiveMemoryLeft(this, new System.EventArgs());
                        break;
                    case TSide.Right:
                        if (OnChangedActiveMemoryRight != null) OnChangedActiveMemoryRight(this, new System.EventArgs());
                        break;
                }
            }


            /// <summary>
            /// Re-raised from the child panels' own OnChangedMaxMemories events, per side first and
            /// then for any side.
            /// </summary>
            public delegate void OnChangedMaxMemoriesHandler(object sender, EventArgs e);
            public event OnChangedMaxMemoriesHandler OnChangedMaxMemories;
            public event OnChangedMaxMemoriesHandler OnChangedMaxMemoriesLeft;
            public event OnChangedMaxMemoriesHandler OnChangedMaxMemoriesRight;

            protected void ChangedMaxMemoriesAnySideEvent()
            {
                if (OnChangedMaxMemories != null) OnChangedMaxMemories(this, new System.EventArgs());
            }

            /// <summary>
            /// Same routing as ChangedActiveMemoryEvent: only Left and Right reach a subscriber.
            /// </summary>
            protected void ChangedMaxMemoriesEvent(TSide aSide)
            {
                switch (aSide)
                {
                    case TSide.Left:
                        if (OnChangedMaxMemoriesLeft != null) OnChangedMaxMemoriesLeft(this, new System.EventArgs());
                        break;
                    case TSide.Right:
                        if (OnChangedMaxMemoriesRight != null) OnChangedMaxMemoriesRight(this, new System.EventArgs());
                        break;
                }
            }


            /// <summary>
            /// Carries the side and the two memory indexes of a swap; raised once per swap with the
            /// side the user acted on, whether or not the swap was also mirrored on the other
            /// panel.
            /// </summary>
            public delegate void OnSwapMemoriesHandler(object sender, MemSwapEventArgs e);
            public event OnSwapMemoriesHandler OnSwapMemories;

            protected void SwapMemoriesEvent(TSide aSide, int aMemA, int aMemB)
            {
                if (OnSwapMemories != null) OnSwapMemories(this, new MemSwapEventArgs(aSide, aMemA, aMemB));
            }


            /// <summary>
            /// Raised at the end of every FitSelectedMemories run that passes the audiogram check,
            /// whatever number of memories were fitted, and before any result message is shown.
            /// </summary>
            public delegate void OnClickedFitSelectedHandler(object sender, EventArgs e);
            public event OnClickedFitSelectedHandler OnClickedFitSelected;

            protected void ClickedFitSelectedEvent()
            {
                if (OnClickedFitSelected != null) OnClickedFitSelected(this, new System.EventArgs());
            }


            /// <summary>
            /// Raised when either auto-telecoil switch is checked or unchecked; the side is worked
            /// out from the switch's control name.
            /// </summary>
            public delegate void OnChangedAutoTelecoilHandler(object sender, EventArgs e);
            public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoil;
            public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoilLeft;
            public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoilRight;

            protected void ChangedAutoTelecoilAnySide()
            {
                if (OnChangedAutoTelecoil != null) OnChangedAutoTelecoil(this, new System.EventArgs());
            }

            /// <summary>
            /// Same routing as the other per-side raisers: only Left and Right raise anything.
            /// </summary>
            protected void ChangedAutoTelecoil(TSide aSide)
            {
                switch (aSide)
                {
                    case TSide.Left:
                        if (OnChangedAutoTelecoilLeft != null) OnChangedAutoTelecoilLeft(this, new System.EventArgs());
                        break;
                    case TSide.Right:
                        if (OnChangedAutoTelecoilRight != null) OnChangedAutoTelecoilRight(this, new System.EventArgs());
                        break;
                }
            }

        #endregion // Events

        #region Properties

            /// <summary>
            /// Holds the last detection read from the view model; stays None until a
            /// TFittingViewModel is present.
            /// </summary>
            private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
            /// <summary>
            /// Re-reads Fitting.DetectedResults on every get so callers see the current detection.
            /// If that read throws, a message box shows the exception and the last cached value is
            /// returned. Methods that read this property more than once per call may query the view
            /// model several times.
            /// </summary>
            public TInstrumentDetectedResults DetectedSide
            {
                get
                {
                    if (DataContext != null && DataContext is TFittingViewModel)
                    {
                        try
                        {
                            _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", "ucEnvironmentManager", ex.ToString()));
                        }
                    }

                    return _DetectedSide;
                }
            }

            private THearingInstrument[] _HI = null;
            /// <summary>
            /// Reads the instrument array from the view model on each get and keeps it; until a
            /// TFittingViewModel is set this returns null. The rest of the control indexes it with
            /// (int)TSide.Left and (int)TSide.Right.
            /// </summary>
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
            /// Asks the view model which side is valid; without a TFittingViewModel it falls back
            /// to Left.
            /// </summary>
            public TSide ValidSide
            {
                get
                {
                    TSide aRetVal = TSide.Left;
                    if (DataContext != null && DataContext is TFittingViewModel)
                    {
                        aRetVal = ((TFittingViewModel)DataContext).GetValidSide();
                    }

                    return aRetVal;
                }
            }

        #endregion // Properties

        #region Control Events

            /// <summary>
            /// The link image starts collapsed and is shown only by the hover handlers while the
            /// pointer is over an environment button.
            /// </summary>
            private void UserControl_Loaded(object sender, RoutedEventArgs e)
            {
                imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
            }

            /// <summary>
            /// Binding and visibility are rebuilt every time a TFittingViewModel is assigned; any
            /// other DataContext value, including null, leaves the controls as they were.
            /// </summary>
            private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    SetDataBinding();
                    UpdateControls();
                }
            }

        #endregion // Control Events

        #region Event Handlers

            /// <summary>
            /// One timer is shared by both auto-telecoil panels: leaving either panel restarts it,
            /// and its tick hides both fit buttons.
            /// </summary>
            private DispatcherTimer _AutoTelecoilDisplayTimer = new DispatcherTimer();

            /// <summary>
            /// Every subscription is removed before it is added, so the repeated calls from
            /// SetDataBinding on each DataContext change leave one handler per event; in .NET,
            /// removing a handler that was never added does nothing.
            /// </summary>
            private void SubscribeToEvents()
            {
                // Memory bank events.
                ctrlEnvironmentSelectionLeft.OnChangedMaxMemories -= new ucEnvironmentSelection.OnChangedMaxMemoriesHandler(ctrlEnvironmentSelectionLeft_OnChangedMaxMemories);
                ctrlEnvironmentSelectionLeft.OnChangedMaxMemories += new ucEnvironmentSelection.OnChangedMaxMemoriesHandler(ctrlEnvironmentSelectionLeft_OnChangedMaxMemories);

                ctrlEnvironmentSelectionRight.OnChangedMaxMemories -= new ucEnvironmentSelection.OnChangedMaxMemoriesHandler(ctrlEnvironmentSelectionRight_OnChangedMaxMemories);
                ctrlEnvironmentSelectionRight.OnChangedMaxMemories += new ucEnvironmentSelection.OnChangedMaxMemoriesHandler(ctrlEnvironmentSelectionRight_OnChangedMaxMemories);


                ctrlEnvironmentSelectionLeft.OnAddedMemory -= new ucEnvironmentSelection.OnAddedMemoryHandler(ctrlEnvironmentSelectionLeft_OnAddedMemory);
                ctrlEnvironmentSelectionLeft.OnAddedMemory += new ucEnvironmentSelection.OnAddedMemoryHandler(ctrlEnvironmentSelectionLeft_OnAddedMemory);

                ctrlEnvironmentSelectionRight.OnAddedMemory -= new ucEnvironmentSelection.OnAddedMemoryHandler(ctrlEnvironmentSelectionRight_OnAddedMemory);
                ctrlEnvironmentSelectionRight.OnAddedMemory += new ucEnvironmentSelection.OnAddedMemoryHandler(ctrlEnvironmentSelectionRight_OnAddedMemory);


                ctrlEnvironmentSelectionLeft.OnDeletedMemory -= new ucEnvironmentSelection.OnDeletedMemoryHandler(ctrlEnvironmentSelectionLeft_OnDeletedMemory);
                ctrlEnvironmentSelectionLeft.OnDeletedMemory += new ucEnvironmentSelection.OnDeletedMemoryHandler(ctrlEnvironmentSelectionLeft_OnDeletedMemory);

                ctrlEnvironmentSelectionRight.OnDeletedMemory -= new ucEnvironmentSelection.OnDeletedMemoryHandler(ctrlEnvironmentSelectionRight_OnDeletedMemory);
                ctrlEnvironmentSelectionRight.OnDeletedMemory += new ucEnvironmentSelection.OnDeletedMemoryHandler(ctrlEnvironmentSelectionRight_OnDeletedMemory);


                ctrlEnvironmentSelectionLeft.OnSwapMemory -= new ucEnvironmentSelection.OnSwapMemoryHandler(ctrlEnvironmentSelectionLeft_OnSwapMemory);
                ctrlEnvironmentSelectionLeft.OnSwapMemory += new ucEnvironmentSelection.OnSwapMemoryHandler(ctrlEnvironmentSelectionLeft_OnSwapMemory);

                ctrlEnvironmentSelectionRight.OnSwapMemory -= new ucEnvironmentSelection.OnSwapMemoryHandler(ctrlEnvironmentSelectionRight_OnSwapMemory);
                ctrlEnvironmentSelectionRight.OnSwapMemory += new ucEnvironmentSelection.OnSwapMemoryHandler(ctrlEnvironmentSelectionRight_OnSwapMemory);


                // Instrument Link events.
                ctrlEnvironmentSelectionLeft.OnMouseEnterEnvironmentButton -= new ucEnvironmentSelection.OnMouseEnterEnvironmentButtonHandler(ctrlEnvironmentSelectionLeft_OnMouseEnterEnvironmentButton);
                ctrlEnvironmentSelectionLeft.OnMouseEnterEnvironmentButton += new ucEnvironmentSelection.OnMouseEnterEnvironmentButtonHandler(ctrlEnvironmentSelectionLeft_OnMouseEnterEnvironmentButton);

                ctrlEnvironmentSelectionRight.OnMouseEnterEnvironmentButton -= new ucEnvironmentSelection.OnMouseEnterEnvironmentButtonHandler(ctrlEnvironmentSelectionRight_OnMouseEnterEnvironmentButton);
                ctrlEnvironmentSelectionRight.OnMouseEnterEnvironmentButton += new ucEnvironmentSelection.OnMouseEnterEnvironmentButtonHandler(ctrlEnvironmentSelectionRight_OnMouseEnterEnvironmentButton);


                ctrlEnvironmentSelectionLeft.OnMouseLeaveEnvironmentButton -= new ucEnvironmentSelection.OnMouseLeaveEnvironmentButtonHandler(ctrlEnvironmentSelectionLeft_OnMouseLeaveEnvironmentButton);
                ctrlEnvironmentSelectionLeft.OnMouseLeaveEnvironmentButton += new ucEnvironmentSelection.OnMouseLeaveEnvironmentButtonHandler(ctrlEnvironmentSelectionLeft_OnMouseLeaveEnvironmentButton);

                ctrlEnvironmentSelectionRight.OnMouseLeaveEnvironmentButton -= new ucEnvironmentSelection.OnMouseLeaveEnvironmentButtonHandler(ctrlEnvironmentSelectionRight_OnMouseLeaveEnvironmentButton);
                ctrlEnvironmentSelectionRight.OnMouseLeaveEnvironmentButton += new ucEnvironmentSelection.OnMouseLeaveEnvironmentButtonHandler(ctrlEnvironmentSelectionRight_OnMouseLeaveEnvironmentButton);
            }

            #region Memory bank event handlers

        /// <summary>
        /// Forwards a child panel's max-memories change as this control's left event, then the
        /// any-side event.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnChangedMaxMemories(object sender, EventArgs e)
        {
            ChangedMaxMemoriesEvent(TSide.Left);
            ChangedMaxMemoriesAnySideEvent();
        }

        /// <summary>
        /// Same forwarding for the right panel.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnChangedMaxMemories(object sender, EventArgs e)
        {
            ChangedMaxMemoriesEvent(TSide.Right);
            ChangedMaxMemoriesAnySideEvent();
        }

        /// <summary>
        /// Mirrors a memory set on the right panel onto the same slot of the left panel, only in
        /// binaural mode. If the left slot already names a non-empty environment that differs from
        /// the right slot's previous one, and the change is not a global operation, the user is
        /// asked first; answering No leaves the left slot unchanged. An empty left slot, a left
        /// slot matching the previous environment, or a global operation copies without asking.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnAddedMemory(object sender, MemUpdateEventArgs e)
        {
            // Memory has been added or set to a an environment. Update the opposite side.
            if (DataContext != null)
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (ctrlEnvironmentSelectionLeft.GetEnvironmentStringFromMem(e.Mem) != e.EnvironmentPrevious && ctrlEnvironmentSelectionLeft.GetEnvironmentStringFromMem(e.Mem) != string.Empty && !e.IsGlobalOperation)
                    {
                        // The memory index is shown one-based, so e.Mem 0 appears as memory 1 in
                        // the question.
                        if (MessageBox.Show(String.Format(JALTENIX.App.Localization.Resources.rsSetMemoryXinXSideToXEnvironmentAsWellQuestion, (e.Mem + 1), GetOppositeSide(e.Side), e.Environment), JALTENIX.App.Localization.Resources.rsEnvironments, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            ctrlEnvironmentSelectionLeft.SetMemory(e.Mem, e.Environment, false, e.HighlightMemory, e.IsGlobalOperation);
                    }
                    else
                        ctrlEnvironmentSelectionLeft.SetMemory(e.Mem, e.Environment, false, e.HighlightMemory, e.IsGlobalOperation);
                }
        }

        /// <summary>
        /// Same logic as the right-side handler with the roles swapped: here the right panel
        /// receives the copy.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnAddedMemory(object sender, MemUpdateEventArgs e)
        {
            // Memory has been added or set to a an environment. Update the opposite side.
            if (DataContext != null)
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (ctrlEnvironmentSelectionRight.GetEnvironmentStringFromMem(e.Mem) != e.EnvironmentPrevious && ctrlEnvironmentSelectionRight.GetEnvironmentStringFromMem(e.Mem) != string.Empty && !e.IsGlobalOperation)
                    {
                        if (MessageBox.Show(String.Format(JALTENIX.App.Localization.Resources.rsSetMemoryXinXSideToXEnvironmentAsWellQuestion, (e.Mem + 1), GetOppositeSide(e.Side), e.Environment), JALTENIX.App.Localization.Resources.rsEnvironments, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            ctrlEnvironmentSelectionRight.SetMemory(e.Mem, e.Environment, false, e.HighlightMemory, e.IsGlobalOperation);
                    }
                    else
                        ctrlEnvironmentSelectionRight.SetMemory(e.Mem, e.Environment, false, e.HighlightMemory, e.IsGlobalOperation);
                }
        }

        /// <summary>
        /// Shows the link image for the hovered memory only in binaural mode, and only when both
        /// the hovered button and the right panel's slot at the same index name an environment.
        /// Outside binaural mode the image is left as it was, and DrawInstrumentLinksGrid may still
        /// collapse it.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnMouseEnterEnvironmentButton(object sender, MouseHoverEnvironmentButtonEventArgs e)
        {
            // Draw centered lines between opposite sides.
            if (DataContext != null)
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (e.Environment != String.Empty && ctrlEnvironmentSelectionRight.GetEnvironmentStringFromMem(e.Mem) != String.Empty)
                    {
                        imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
                        DrawInstrumentLinksGrid(e.Mem);
                    }
                    else
                        imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
                }
        }

        /// <summary>
        /// Mirror of the left hover handler, checking the left panel's slot at the same index.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnMouseEnterEnvironmentButton(object sender, MouseHoverEnvironmentButtonEventArgs e)
        {
            // Draw centered lines between opposite sides.
            if (DataContext != null)
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (e.Environment != String.Empty && ctrlEnvironmentSelectionLeft.GetEnvironmentStringFromMem(e.Mem) != String.Empty)
                    {
                        imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
                        DrawInstrumentLinksGrid(e.Mem);
                    }
                    else
                        imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
                }
        }

        /// <summary>
        /// Leaving a button hides the link image in every mode, not only binaural.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnMouseLeaveEnvironmentButton(object sender, MouseHoverEnvironmentButtonEventArgs e)
        {
            // Hide the centered lines between opposite sides.
            imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Same as the left leave handler.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnMouseLeaveEnvironmentButton(object sender, MouseHoverEnvironmentButtonEventArgs e)
        {
            // Hide the centered lines between opposite sides.
            imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Maps Left to Right and every other value to Left; it is used only to name the other side
        /// in the confirmation question.
        /// </summary>
        private TSide GetOppositeSide(TSide aSide) { return (aSide == TSide.Left) ? TSide.Right : TSide.Left; }

        /// <summary>
        /// After a deletion on the left panel, this handler keeps the deleting side's active memory
        /// in range. In binaural mode it may also mirror the deletion on the right panel.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnDeletedMemory(object sender, MemUpdateEventArgs e)
        {
            // Memory has been deleted. Update the opposite side.
            if (DataContext != null)
            {
                // If the active memory was the last one, it steps back by one unless it is already
                // 0; for example, ActiveMemory 3 with LastMemory 3 becomes 2. The active-memory
                // events are raised in both cases, even when the value stays at 0.
                if (HI[(int)e.Side].ActiveMemory == HI[(int)e.Side].LastMemory)
                {
                    if (HI[(int)e.Side].ActiveMemory > 0)
                        HI[(int)e.Side].ActiveMemory--;
                    ChangedActiveMemoryEvent(e.Side);
                    ChangedActiveMemoryAnySideEvent();
                }

                // When the right slot holds the same environment that was deleted, the right
                // memory is deleted too and the left panel is told the environments matched.
                // Otherwise the flag is cleared and the right memory is deleted only for a global
                // operation.
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (ctrlEnvironmentSelectionRight.GetEnvironmentStringFromMem(e.Mem) == e.Environment)
                    {
                        ctrlEnvironmentSelectionLeft.IsOppositeDeletedEnvironmentTheSame = true;
                        ctrlEnvironmentSelectionRight.DeleteMemory(e.Mem);
                    }
                    else
                    {
                        ctrlEnvironmentSelectionLeft.IsOppositeDeletedEnvironmentTheSame = false;
                        if(e.IsGlobalOperation)
                            ctrlEnvironmentSelectionRight.DeleteMemory(e.Mem);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the left deletion handler with left and right swapped.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnDeletedMemory(object sender, MemUpdateEventArgs e)
        {
            // Memory has been deleted. Update the opposite side.
            if (DataContext != null)
            {
                if (HI[(int)e.Side].ActiveMemory == HI[(int)e.Side].LastMemory)
                {
                    if (HI[(int)e.Side].ActiveMemory > 0)
                        HI[(int)e.Side].ActiveMemory--;
                    ChangedActiveMemoryEvent(e.Side);
                    ChangedActiveMemoryAnySideEvent();
                }

                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                {
                    if (ctrlEnvironmentSelectionLeft.GetEnvironmentStringFromMem(e.Mem) == e.Environment)
                    {
                        ctrlEnvironmentSelectionRight.IsOppositeDeletedEnvironmentTheSame = true;
                        ctrlEnvironmentSelectionLeft.DeleteMemory(e.Mem);
                    }
                    else
                    {
                        ctrlEnvironmentSelectionRight.IsOppositeDeletedEnvironmentTheSame = false;
                        if (e.IsGlobalOperation)
                            ctrlEnvironmentSelectionLeft.DeleteMemory(e.Mem);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the swap onto the right panel in binaural mode, passing false for the mirrored
        /// call. It then re-raises OnSwapMemories with the event's own side in every mode.
        /// </summary>
        private void ctrlEnvironmentSelectionLeft_OnSwapMemory(object sender, MemSwapEventArgs e)
        {
            // Swap memory occurred.
            if (DataContext != null)
            {
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                    ctrlEnvironmentSelectionRight.SwapMemories(e.MemA, e.MemB, false);
                SwapMemoriesEvent(e.Side, e.MemA, e.MemB);
            }
        }

        /// <summary>
        /// Same as the left swap handler, mirrored onto the left panel.
        /// </summary>
        private void ctrlEnvironmentSelectionRight_OnSwapMemory(object sender, MemSwapEventArgs e)
        {
            // Swap memory occurred.
            if (DataContext != null)
            {
                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                    ctrlEnvironmentSelectionLeft.SwapMemories(e.MemA, e.MemB, false);
                SwapMemoriesEvent(e.Side, e.MemA, e.MemB);
            }
        }

            #endregion // Memory bank event handlers

        #endregion // Event Handlers

        #region Methods

            /// <summary>
            /// Binds both auto-telecoil switches to the AutoTelecoil configuration parameter, then
            /// wires the child panel events. If binding throws, subscription is skipped and a
            /// message box reports a generic failure without exception details. The end log line is
            /// still written.
            /// </summary>
            public void SetDataBinding()
            {
                TAppLog.LogMessage("ucEnvironmentManager.SetDataBinding", "Start.", "JALTENIX.Log.txt");

                try
                {
                    TBindingTools.BindControl(DataContext, chkSwitchAutoTelecoilLeft, chkSwitchAutoTelecoilRight, "AutoTelecoil", TParamType.Config);
                    SubscribeToEvents();
                }
                catch
                {
                    MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control.", "ucEnvironmentManager"));
                }

                TAppLog.LogMessage("ucEnvironmentManager.SetDataBinding", "End.", "JALTENIX.Log.txt");
            }

            /// <summary>
            /// Only re-applies visibility; UserControl_DataContextChanged calls it right after
            /// SetDataBinding.
            /// </summary>
            public void UpdateControls()
            {
                // Update the controls after a database session has been loaded.
                SetVisibility();
            }

            /// <summary>
            /// Set the visbility of this control and all other sub-controls.
            /// </summary>
            public void SetVisibility()
            {
                // Nothing changes while DataContext is null. The child panels apply their own
                // visibility first; then the environment panels, the max-memory panels and the
                // auto-telecoil switches are set from DetectedSide.
                if (DataContext != null)
                {
                    ctrlEnvironmentSelectionLeft.SetVisibility();
                    ctrlEnvironmentSelectionRight.SetVisibility();

                    SetEnvironmentSelectionVisibility();
                    SetMaxMemoryVisibility();
                    SetAutoTelecoilMemVisibility();

                    // The auto-telecoil fit buttons are reset to Hidden rather than Collapsed, so
                    // they keep their layout space; pnlAutoTelecoil_MouseEnter shows them again.
                    btnFitAutoTelecoilMemLeft.Visibility = Visibility.Hidden;
                    btnFitAutoTelecoilMemRight.Visibility = Visibility.Hidden;
                }
            }

            /// <summary>
            /// Delegates to each panel's own SetVisibility, the same calls SetVisibility makes just
            /// before invoking this.
            /// </summary>
            public void SetMaxMemoryVisibility()
            {
                ctrlEnvironmentSelectionLeft.SetVisibility();
                ctrlEnvironmentSelectionRight.SetVisibility();
            }

            /// <summary>
            /// Deletes every memory on the panel of the detected side, or on both panels for Both;
            /// with None detected nothing is cleared.
            /// </summary>
            public void ClearAutofitButtons()
            {
                switch (DetectedSide)
                {
                    case TInstrumentDetectedResults.Left:
                        ctrlEnvironmentSelectionLeft.DeleteMemoryAll();
                        break;
                    case TInstrumentDetectedResults.Right:
                        ctrlEnvironmentSelectionRight.DeleteMemoryAll();
                        break;
                    case TInstrumentDetectedResults.Both:
                        ctrlEnvironmentSelectionLeft.DeleteMemoryAll();
                        ctrlEnvironmentSelectionRight.DeleteMemoryAll();
                        break;
                }
            }

            /// <summary>
            /// Clears the autofit selection on both panels, whatever side was detected.
            /// </summary>
            public void UnselectAutofitMemoriesAll()
            {
                ctrlEnvironmentSelectionLeft.UnselectAutofitMemoriesAll();
                ctrlEnvironmentSelectionRight.UnselectAutofitMemoriesAll();
            }

            /// <summary>
            /// Each panel reloads its environments from its own instrument; both are called
            /// whatever side was detected.
            /// </summary>
            public void LoadEnvironmentsFromInstruments()
            {
                ctrlEnvironmentSelectionLeft.LoadEnvironmentsFromInstrument();
                ctrlEnvironmentSelectionRight.LoadEnvironmentsFromInstrument();
            }

        #endregion // Methods

        #region Local Methods and Helper Functions

            #region Controls and Help Functions

            /// <summary>
            /// Collapses both panels, then shows the ones that match the detection: None and Both
            /// show both panels, while Left or Right shows only that side. Any exception is
            /// reported in a message box.
            /// </summary>
            private void SetEnvironmentSelectionVisibility()
            {
                try
                {
                    SetEnvironmentSelectionVisibility(TSide.Left, DetectedSide, Visibility.Collapsed);
                    SetEnvironmentSelectionVisibility(TSide.Right, DetectedSide, Visibility.Collapsed);
                     
                    switch (DetectedSide)
                    {
                        case TInstrumentDetectedResults.None:
                        case TInstrumentDetectedResults.Both:
                            SetEnvironmentSelectionVisibility(TSide.Left, DetectedSide, Visibility.Visible);
                            SetEnvironmentSelectionVisibility(TSide.Right, DetectedSide, Visibility.Visible);
                            break;
                        case TInstrumentDetectedResults.Left:
                            SetEnvironmentSelectionVisibility(TSide.Left, DetectedSide, Visibility.Visible);
                            break;
                        case TInstrumentDetectedResults.Right:
                            SetEnvironmentSelectionVisibility(TSide.Right, DetectedSide, Visibility.Visible);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("SetEnvironmentSelectionVisibility(): Failed to set binaural view for {0} control. \n\rException: {1}", "ucEnvironmentManager", ex.ToString()));
                }
            }

            /// <summary>
            /// The panel opposite a single detected instrument is always collapsed, whatever
            /// aVisibility asks for. For example, with detection Left, a request to make the right
            /// panel Visible still collapses it. In every other case the requested visibility is
            /// applied.
            /// </summary>
            private void SetEnvironmentSelectionVisibility(TSide aSide, TInstrumentDetectedResults aDetectedSide, Visibility aVisibility)
            {
                // the side with the missing instument will be displayed as such.
                ucEnvironmentSelection aEnvironmentSelection = (aSide == TSide.Right) ? ctrlEnvironmentSelectionRight : ctrlEnvironmentSelectionLeft;

                switch (aSide)
                {
                    case TSide.Left:
                        if (aDetectedSide == TInstrumentDetectedResults.Right)
                            aEnvironmentSelection.Visibility = Visibility.Collapsed;
                        else
                            aEnvironmentSelection.Visibility = aVisibility;
                        break;
                    case TSide.Right:
                        if (aDetectedSide == TInstrumentDetectedResults.Left)
                            aEnvironmentSelection.Visibility = Visibility.Collapsed;
                        else
                            aEnvironmentSelection.Visibility = aVisibility;
                        break;
                }
            }

            /// <summary>
            /// Starts with both switches and both labels collapsed, then shows them according to
            /// the detected side and the instruments' HasBuiltInAutoTelecoil flags; with None
            /// detected all four stay collapsed.
            /// </summary>
            public void SetAutoTelecoilMemVisibility()
            {
                chkSwitchAutoTelecoilLeft.Visibility = Visibility.Collapsed;
                chkSwitchAutoTelecoilRight.Visibility = Visibility.Collapsed;
                lblAutoTelecoilRight.Visibility = Visibility.Collapsed;
                lblAutoTelecoilLeft.Visibility = Visibility.Collapsed;

                switch (DetectedSide)
                {
                    case TInstrumentDetectedResults.None:
                        break;
                    case TInstrumentDetectedResults.Left:
                        if (HI[(int)TSide.Left].HasBuiltInAutoTelecoil)
                        {
                            chkSwitchAutoTelecoilLeft.Visibility = Visibility.Visible;
                            lblAutoTelecoilLeft.Visibility = Visibility.Visible;
                        }
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[(int)TSide.Right].HasBuiltInAutoTelecoil)
                        {
                            chkSwitchAutoTelecoilRight.Visibility = Visibility.Visible;
                            lblAutoTelecoilRight.Visibility = Visibility.Visible;
                        }
                        break;
                    case TInstrumentDetectedResults.Both:
                        if (HI[(int)TSide.Left].HasBuiltInAutoTelecoil)
                        {
                            chkSwitchAutoTelecoilLeft.Visibility = Visibility.Visible;
                            chkSwitchAutoTelecoilRight.Visibility = Visibility.Visible;
                            lblAutoTelecoilLeft.Visibility = Visibility.Visible;
                            lblAutoTelecoilRight.Visibility = Visibility.Visible;
                        }
                        break;
                }
            }

            /// <summary>
            /// The side comes from the sender's control name: any name containing Left means left,
            /// and any other name means right. The sender must be a ucIPadSwitch, or the cast
            /// throws.
            /// </summary>
            private void chkSwitchAutoTelecoil_CheckedUnchecked(object sender, RoutedEventArgs e)
            {
                string sCtrlName = ((ezFIT.Tools.Controls.ucIPadSwitch)sender).Name;
                TSide aSide = (sCtrlName.Contains("Left")) ? TSide.Left : TSide.Right;

                ChangedAutoTelecoil(aSide);
                ChangedAutoTelecoilAnySide();
            }

            /// <summary>
            /// Fits only the memories already selected, with FitSelectedMemories' own result
            /// messages suppressed. This handler shows the success message itself, so fitting zero
            /// memories produces no message. The empty-audiogram warning is still shown, because it
            /// ignores IsSilent.
            /// </summary>
            private void btnFitAutoTelecoilMem_Click(object sender, RoutedEventArgs e)
            {
                if (FitSelectedMemories(TMemSelection.FitSelectedMemOnly, true))
                {
                    msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsSelectedMemoriesWereFittedSuccessfully,
                                                              JALTENIX.App.Localization.Resources.rsFitSelectedMemories,
                                                              MessageBoxImage.Asterisk);
                }
            }

            /// <summary>
            /// Here the name is tested for Right, so a panel name containing neither word counts as
            /// left. The fit button appears only when that instrument has built-in auto telecoil
            /// and its AutoTelecoil configuration value is 1.
            /// </summary>
            private void pnlAutoTelecoil_MouseEnter(object sender, MouseEventArgs e)
            {
                var sCtrlName = ((StackPanel)sender).Name;
                var aSide = (sCtrlName.Contains("Right")) ? TSide.Right : TSide.Left;

                if (HI[(int)aSide].HasBuiltInAutoTelecoil && HI[(int)aSide].ParametersConfig["AutoTelecoil"].Value == 1)
                {
                    switch (aSide)
                    {
                        case TSide.Left:
                            btnFitAutoTelecoilMemLeft.Visibility = Visibility.Visible;
                            break;
                        case TSide.Right:
                            btnFitAutoTelecoilMemRight.Visibility = Visibility.Visible;
                            break;
                    }
                }
            }

            /// <summary>
            /// Stopping before setting the interval and starting again restarts the 5 second
            /// countdown on every leave, so the buttons hide 5 seconds after the most recent leave.
            /// Tick is removed and re-added so one handler stays attached however often this runs.
            /// </summary>
            private void pnlAutoTelecoil_MouseLeave(object sender, MouseEventArgs e)
            {
                if (_AutoTelecoilDisplayTimer == null)
                    _AutoTelecoilDisplayTimer = new DispatcherTimer();
                
                _AutoTelecoilDisplayTimer.Stop();
                _AutoTelecoilDisplayTimer.Interval = TimeSpan.FromSeconds(5);
                _AutoTelecoilDisplayTimer.Tick -= new EventHandler(AutoTelecoilDisplayTimer_Tick);
                _AutoTelecoilDisplayTimer.Tick += new EventHandler(AutoTelecoilDisplayTimer_Tick);
                _AutoTelecoilDisplayTimer.Start();
            }

            /// <summary>
            /// Hides both fit buttons and stops the timer, so each restart produces a single tick.
            /// </summary>
            private void AutoTelecoilDisplayTimer_Tick(object sender, EventArgs e)
            {
                btnFitAutoTelecoilMemLeft.Visibility = Visibility.Hidden;
                btnFitAutoTelecoilMemRight.Visibility = Visibility.Hidden;
                _AutoTelecoilDisplayTimer.Stop();
            }

            /// <summary>
            /// Fits the current selection, or every memory of the detected sides when nothing is
            /// selected, with result messages shown.
            /// </summary>
            private void btnFitSelectedMem_Click(object sender, RoutedEventArgs e)
            {
                FitSelectedMemories(TMemSelection.FitSelectedMemAndAllMemIfNoneSelected, false);
            }

            /// <summary>
            /// Selects every memory of the detected sides before fitting, so the current selection
            /// does not limit what is fitted.
            /// </summary>
            private void btnFitAllMem_Click(object sender, RoutedEventArgs e)
            {
                FitSelectedMemories(TMemSelection.FitAllMemAlways, false);
            }

        /// <summary>
        /// Returns true only for a non-null array equal, in length and element by element, to ten
        /// entries of -11; null arrays and arrays of any other length return false.
        /// </summary>
        private bool IsAudiogramEmpty(int[] anAudiogram)
        {
            int[] anEmptyAudiogram = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
            if (anAudiogram != null && anAudiogram.SequenceEqual(anEmptyAudiogram))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the AC audiogram of the detected side is not empty. For Both, None or
        /// any other value, one non-empty side is enough; for example, a left audiogram with data
        /// and an empty right one passes.
        /// </summary>
        private bool IsValidAudiogram(TInstrumentDetectedResults aDetectedSide)
        {
            bool aRetVal = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                    aRetVal = !((TFittingViewModel)DataContext).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].IsEmpty();
                    break;
                case TInstrumentDetectedResults.Right:
                    aRetVal = !((TFittingViewModel)DataContext).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Right].IsEmpty();
                    break;
                case TInstrumentDetectedResults.Both:
                default:
                    aRetVal = !((TFittingViewModel)DataContext).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].IsEmpty() || 
                              !((TFittingViewModel)DataContext).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Right].IsEmpty();
                    break;
            }

            return aRetVal;
        }

        /// <summary>
        /// Runs autofit across the detected sides and returns true when at least one memory was
        /// fitted. An empty audiogram stops the run with a warning before any selection changes.
        /// Otherwise the selection is adjusted per MemSelection, and each side's buttons are
        /// reordered and its selected memories autofitted. The busy indicator is then cleared, UI
        /// states are reset and OnClickedFitSelected is raised.
        /// </summary>
        private bool FitSelectedMemories(TMemSelection MemSelection = TMemSelection.FitSelectedMemAndAllMemIfNoneSelected,
                                         bool IsSilent = false)
            {
                ushort anFirstSide = 0;
                ushort anLastSide = 0;
                int nMemoriesFitCount = 0;

                // Turns the detection into a side range for the loop below; with None, anFirstSide
                // stays 0 and anLastSide becomes Left's value.
                switch (DetectedSide)
                {
                    case TInstrumentDetectedResults.Left:
                        anFirstSide = anLastSide = (ushort)TSide.Left;
                        break;
                    case TInstrumentDetectedResults.Right:
                        anFirstSide = anLastSide = (ushort)TSide.Right;
                        break;
                    case TInstrumentDetectedResults.Both:
                        anFirstSide = (ushort)TSide.Left;
                        anLastSide = (ushort)TSide.Right;
                        break;
                    case TInstrumentDetectedResults.None:
                    default:
                        anLastSide = (ushort)TSide.Left;
                        break;
                }

                if (!IsValidAudiogram(DetectedSide))
                {
                    msgUserNotification.SendUserNotification(String.Format("{0}\n{1}.", JALTENIX.App.Localization.Resources.rsNoMemoriesWereFitted, JALTENIX.App.Localization.Resources.rsAudiogramIsEmpty), JALTENIX.App.Localization.Resources.rsFitSelectedMemories, MessageBoxImage.Warning);
                    return false;
                }
                else
                {
                    if (DataContext != null)
                    {
                        switch(MemSelection)
                        {
                            case TMemSelection.FitSelectedMemOnly:
                                //do nothing
                            break;
                        
                            case TMemSelection.FitSelectedMemAndAllMemIfNoneSelected:
                                SelectAllMemIfNoneSelected();
                            break;

                            case TMemSelection.FitAllMemAlways:
                                SelectAllMem();
                            break;
                        }
                        // Walks from anFirstSide up to anLastSide; only the value Left takes the
                        // left branch, and any other value takes the right-side branch.
                        for (ushort aSide = anFirstSide; aSide <= anLastSide; aSide++)
                        {
                            if (aSide == (ushort)TSide.Left)
                            {
                                ctrlEnvironmentSelectionLeft.ReorderEnvironmentButtons(null, false);
                                nMemoriesFitCount += ctrlEnvironmentSelectionLeft.AutofitSelectedMemories();
                            }
                            else
                            {
                                // In binaural mode the right panel copies the left panel's
                                // DefaultToAutoAdaptEnvironment before its buttons are reordered,
                                // so both sides are fitted with the same setting.
                                if (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
                                    ctrlEnvironmentSelectionRight.DefaultToAutoAdaptEnvironment = ctrlEnvironmentSelectionLeft.DefaultToAutoAdaptEnvironment;

                                ctrlEnvironmentSelectionRight.ReorderEnvironmentButtons(null, false);
                                nMemoriesFitCount += ctrlEnvironmentSelectionRight.AutofitSelectedMemories();
                            }
                        }
                        ((TFittingViewModel)DataContext).SetBusyIndicator(false);
                    }

                    // UI states are reset after the busy indicator is cleared; both steps are
                    // skipped without a DataContext, but the event and the result message still
                    // follow.
                    if (DataContext != null)
                        ((TFittingViewModel)DataContext).ResetUIControlsStates();

                    ClickedFitSelectedEvent();
                    // The count adds up both sides; for example, 2 memories fitted on the left and
                    // 0 on the right give 2, the success message and a true result.
                    if (nMemoriesFitCount > 0)
                    {
                        if (!IsSilent)
                            msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsSelectedMemoriesWereFittedSuccessfully,
                                                                     JALTENIX.App.Localization.Resources.rsFitSelectedMemories,
                                                                     MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        if (!IsSilent)
                            msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsNoMemoriesWereFitted,
                                                                     JALTENIX.App.Localization.Resources.rsFitSelectedMemories,
                                                                     MessageBoxImage.Asterisk);
                    }
                    return nMemoriesFitCount > 0;
                }
            }

            /// <summary>
            /// For a single detected side, all of its memories are selected only when none are. For
            /// None and Both, the check spans both panels: if either side has any selection,
            /// neither panel gains one. So with one left memory selected and nothing on the right,
            /// the right panel stays unselected.
            /// </summary>
            private void SelectAllMemIfNoneSelected()
            {
                switch (DetectedSide)
                {
                    case TInstrumentDetectedResults.Left:
                        if (!ctrlEnvironmentSelectionLeft.IsAnyAutofitMemoriesSelected())
                            ctrlEnvironmentSelectionLeft.SelectAutofitMemoriesAll(true);
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (!ctrlEnvironmentSelectionRight.IsAnyAutofitMemoriesSelected())
                            ctrlEnvironmentSelectionRight.SelectAutofitMemoriesAll(true);
                        break;
                    case TInstrumentDetectedResults.None:
                    case TInstrumentDetectedResults.Both:
                        if(!ctrlEnvironmentSelectionLeft.IsAnyAutofitMemoriesSelected() && !ctrlEnvironmentSelectionRight.IsAnyAutofitMemoriesSelected())
                        {
                            ctrlEnvironmentSelectionLeft.SelectAutofitMemoriesAll(true);
                            ctrlEnvironmentSelectionRight.SelectAutofitMemoriesAll(true);
                        }
                        break;
                }
            }

            /// <summary>
            /// Selects every autofit memory on the detected side, or on both panels for None and
            /// Both.
            /// </summary>
            private void SelectAllMem()
            {
                switch (DetectedSide)
                {
                    case TInstrumentDetectedResults.Left:
                        ctrlEnvironmentSelectionLeft.SelectAutofitMemoriesAll(true);
                        break;
                    case TInstrumentDetectedResults.Right:
                        ctrlEnvironmentSelectionRight.SelectAutofitMemoriesAll(true);
                        break;
                    case TInstrumentDetectedResults.None:
                    case TInstrumentDetectedResults.Both:
                        ctrlEnvironmentSelectionLeft.SelectAutofitMemoriesAll(true);
                        ctrlEnvironmentSelectionRight.SelectAutofitMemoriesAll(true);
                        break;
                }
            }

            /// <summary>
            /// Treats aStatus as a three-state answer: Info means the user has not been asked yet,
            /// so a Yes/No prompt runs and the answer is written back as True or False through ref.
            /// True and False return at once without a prompt, so passing the same variable again
            /// asks only once.
            /// </summary>
            private bool DisplayPromptMsg(ref TStatusType aStatus, string aMsg, string aTitle)
            {
                if (aStatus == TStatusType.Info)
                {
                    if (MessageBox.Show(aMsg, aTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        aStatus = TStatusType.True;
                    else
                        aStatus = TStatusType.False;

                    return (aStatus == TStatusType.True);
                }
                else
                {
                    return (aStatus == TStatusType.True);
                }
            }

            /// <summary>
            /// Builds one arrowed polyline on the canvas of srcSide that runs from the source
            /// memory's row to the destination row, with the arrowhead at the destination end. Left
            /// links are steel blue on canvasMemLinksLeft and right links crimson on
            /// canvasMemLinksRight. Unless IsCummulative is set, the canvas is cleared first, so
            /// only the new link remains.
            /// </summary>
            private void DrawSingleInstrumentMemoryLinksWithArrows(TSide srcSide, int srcMem, int dstMem, bool IsCummulative = false)
            {
                TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "Start.", "JALTENIX.Log.txt");

                Canvas aCanvasMemLinks = canvasMemLinksLeft;
                ArrowPolyline aLineTemp = new ArrowPolyline();
                aLineTemp.ArrowEnds = ArrowEnds.End;
                aLineTemp.ArrowLength = 8;
                aLineTemp.StrokeThickness = 1;

                switch (srcSide)
                {
                    case TSide.Left:
                        aLineTemp.Stroke = new SolidColorBrush(Colors.SteelBlue);
                        aCanvasMemLinks = canvasMemLinksLeft;
                        break;
                    case TSide.Right:
                        aLineTemp.Stroke = new SolidColorBrush(Colors.Crimson);
                        aCanvasMemLinks = canvasMemLinksRight;
                        break;
                }

                 double x = 0;
                 double y = 0;

                // The four points form a bracket 10 units wide. For the left side with srcMem 0
                // and dstMem 2 they are (-10,0), (0,0), (0,50) and (-10,50); the right side uses
                // +10, so its bracket opens the other way.
                switch (srcSide)
                {
                    case TSide.Left:
                        y = GetYCoordForMem(srcMem);  // Starting point
                        aLineTemp.Points.Add(new Point(x - 10, y));
                        aLineTemp.Points.Add(new Point(x, y));

                        y = GetYCoordForMem(dstMem);        // end point
                        aLineTemp.Points.Add(new Point(x, y));
                        aLineTemp.Points.Add(new Point(x - 10, y));
                        break;
                    case TSide.Right:
                        y = GetYCoordForMem(srcMem); // starting point
                        aLineTemp.Points.Add(new Point(x + 10, y));
                        aLineTemp.Points.Add(new Point(x, y));

                        y = GetYCoordForMem(dstMem); // end point
                        aLineTemp.Points.Add(new Point(x, y));  
                        aLineTemp.Points.Add(new Point(x + 10, y));
                        break;
                }

                // Both lines sit 10 units below the canvas top; the left one is pinned to its
                // canvas's right edge and the right one to its canvas's left edge.
                switch (srcSide)
                {
                    case TSide.Left:
                        Canvas.SetTop(aLineTemp, 10);
                        Canvas.SetRight(aLineTemp, 0);
                        break;
                    case TSide.Right:
                        Canvas.SetTop(aLineTemp, 10);
                        Canvas.SetLeft(aLineTemp, 0);
                        break;
                }

                // Clear the existing lines before we add the new ones.
                if (!IsCummulative)
                    aCanvasMemLinks.Children.Clear();

                // The line is added after any clearing, so a non-cumulative call never removes the
                // link it has just drawn.
                aCanvasMemLinks.Children.Add(aLineTemp);

                TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "End.", "JALTENIX.Log.txt");
            }

            /// <summary>
            /// Get the Y coordinate for a memory item.
            /// </summary>
            private static double GetYCoordForMem(int srcMem)
            {
                // Memories 0 to 4 are spaced 25 units apart, so memory 3 maps to 75; any other
                // index falls back to 0, the same row as memory 0.
                double aRetVal = 0;

                switch (srcMem)
                {
                    case 0:
                        aRetVal = 0; //mem1
                        break;
                    case 1:
                        aRetVal = 25; //mem2
                        break;
                    case 2:
                        aRetVal = 50; //mem3
                        break;
                    case 3:
                        aRetVal = 75; //mem4
                        break;
                    case 4:
                        aRetVal = 100; //mem5
                        break;
                }

                return aRetVal;
            }

            /// <summary>
            /// Draw links for the instrument that match the selected environment button.
            /// </summary>
            private void DrawInstrumentLinksGrid(int Mem)
            {
                // Each side's index is first clamped to that side's memory count, keeping it below
                // MaxMemories. When the clamped indexes agree, the link image moves to a fixed top
                // margin for memories 0 to 4 and is shown; an index outside 0 to 4 keeps the
                // previous margin. For example, with 4 memories on the left and 5 on the right,
                // Mem 4 clamps to 3 and 4, so the else branch decides.
                TAppLog.LogMessage("ucEnvironmentManager.DrawInstrumentLinksGrid", "Start.", "JALTENIX.Log.txt");

                if (GetValidMemoryIndex(TSide.Left, (ushort)Mem) == GetValidMemoryIndex(TSide.Right, (ushort)Mem))
                {
                    switch (Mem)
                    {
                        case 0:

                            imgInstrumentLink.Margin = new Thickness(0, -110, 0, 0);
                            break;
                        case 1:
                            imgInstrumentLink.Margin = new Thickness(0, -35, 0, 0);
                            break;
                        case 2:
                            imgInstrumentLink.Margin = new Thickness(0, 35, 0, 0);
                            break;
                        case 3:
                            imgInstrumentLink.Margin = new Thickness(0, 110, 0, 0);
                            break;
                        case 4:
                            imgInstrumentLink.Margin = new Thickness(0, 190, 0, 0);
                            break;
                    }
                    imgInstrumentLink.Visibility = Visibility.Visible;
                }
                else
                {
                    // When the clamped indexes differ, the image is shown at a fixed margin only
                    // if Mem equals the left instrument's AutoTelecoilMemory; otherwise it is
                    // collapsed.
                    if ((Mem == HI[(int)TSide.Left].AutoTelecoilMemory))
                    {
                        imgInstrumentLink.Margin = new Thickness(0, 90, 0, 0);
                        imgInstrumentLink.Visibility = Visibility.Visible;
                    }
                    else
                        imgInstrumentLink.Visibility = Visibility.Collapsed;
                }
                TAppLog.LogMessage("ucEnvironmentManager.DrawInstrumentLinksGrid", "End.", "JALTENIX.Log.txt");
            }

            /// <summary>
            /// Auto correct the particular input memory to a valid range.
            /// </summary>
            private ushort GetValidMemoryIndex(TSide aSide, ushort NewTabIndex)
            {
                // Check if new index is in the valid range.
                if (NewTabIndex < HI[(int)aSide].MaxMemories)
                    return NewTabIndex;
                else
                    return (ushort)(HI[(int)aSide].MaxMemories - 1);
            }

            #endregion // Controls and Help Functions

        #endregion // Local Methods and Help Functions
    }
}
