/*
 * Lets the user copy hearing-instrument memory settings, either one memory to another memory on
 * the same or the opposite ear, or every memory of one ear to the other. TargetMemCopyOperation
 * chooses between the two modes and decides how button clicks and checks are handled. In single
 * mode, checking a memory toggle button records the destination and draws an arrow from the source
 * memory on the canvases. The copy button then calls CopyMemorySettings on the instrument in the
 * HI array and copies the matching EnvironmentMemory custom parameters. After that it raises
 * OnCopyMemorySelected or OnCopyMemoryAll, shows a notification and raises OnClose. Instrument
 * data comes from the DataContext when it is a TFittingViewModel, and most members do nothing
 * without a DataContext.
 */
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;
using Petzold.Media2D;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ezFIT.Fitting.Autofit
{
    /// <summary>
    /// Interaction logic for ucMemoryCopy.xaml
    /// </summary>
    public partial class ucMemoryCopy : UserControl
    {
        #region Private fields
        /// <summary>
        /// Last detected-instruments value read from the view model; the DetectedSide getter
        /// returns it when the view model cannot be read.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Cached instrument array from the view model. The code indexes it with (int)TSide, and
        /// index 0 goes with the left buttons and index 1 with the right buttons.
        /// </summary>
        private THearingInstrument[] _HI = null;
        /// <summary>
        /// Last Path built by the non-arrow link drawers for a left source; the arrow drawers do
        /// not update it.
        /// </summary>
        private Path m_MemLinksLeft = null;
        private Path m_MemLinksRight = null;
        /// <summary>
        /// Backing field for both PanelActiveSide and SourceSide, so setting either property
        /// changes the other.
        /// </summary>
        private TSide _PanelActiveSide = TSide.Left;
        private TSide _DestinationSide = TSide.Left;
        /// <summary>
        /// Zero-based source memory index: 0 is memory 1 and 4 is memory 5.
        /// </summary>
        private UInt16 _SourceMem = 0;
        /// <summary>
        /// Zero-based destination memory; the DestinationMem setter keeps it in the range 0..4.
        /// </summary>
        private UInt16 _DestinationMem = 0;
        /// <summary>
        /// Chooses single-memory or all-memory behaviour for Loaded, the copy button and the memory
        /// button check handlers.
        /// </summary>
        private TTargetMemCopyOperation _TargetMemCopyOperation = TTargetMemCopyOperation.CopySingleMem;
        #endregion
        #region Public fields
        public TSide PanelActiveSide
        {
            get { return _PanelActiveSide; }
            set { _PanelActiveSide = value; }
        }
        /// <summary>
        /// Same storage as PanelActiveSide; the copy and draw code reads the source ear through
        /// this name.
        /// </summary>
        public TSide SourceSide
        {
            get { return _PanelActiveSide; }
            set { _PanelActiveSide = value; }
        }
        public TSide DestinationSide
        {
            get { return _DestinationSide; }
            set { _DestinationSide = value; }
        }
        public UInt16 SourceMem
        {
            get { return _SourceMem; }
            set { _SourceMem = value; }
        }
        public UInt16 DestinationMem
        {
            get { return _DestinationMem; }
            // Any value above 4 becomes 0, because GetMemButton only maps indices 0..4. For
            // example, 7 is stored as 0 (memory 1).
            set
            {
                if (value > 4)
                    _DestinationMem = 0;
                else
                    _DestinationMem = value;
            }
        }
        public TTargetMemCopyOperation TargetMemCopyOperation
        {
            get { return _TargetMemCopyOperation; }
            set { _TargetMemCopyOperation = value; }
        }
        /// <summary>
        /// Reads the detected instruments from the view model on each get. If there is no
        /// TFittingViewModel, or the read throws, it shows the exception and returns the cached
        /// value, which starts as None.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = (this.DataContext as TFittingViewModel).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("get_DetectedSide(): " +
                            "Failed to set DetectedSide for {0} control. \n\r" +
                            "Exception: {1}", Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }
        /// <summary>
        /// Refreshes the cache from the view model when one is present. Otherwise it returns the
        /// last array seen, which is null until a TFittingViewModel DataContext has been read.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = (this.DataContext as TFittingViewModel).Fitting.Instruments;
                }
                return _HI;
            }
        }
        /// <summary>
        /// Falls back to Left when the DataContext is not a TFittingViewModel.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                var _validSide = TSide.Left;
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _validSide = (DataContext as TFittingViewModel).GetValidSide();
                }
                return _validSide;
            }
        }
        #endregion
        #region Events
        public delegate void OnCopyMemoryAllHandler(object sender, MemCopyEventArgs e);
        public event OnCopyMemoryAllHandler OnCopyMemoryAll;
        /// <summary>
        /// Raised after an all-memory copy attempt with the source and destination ears, before the
        /// success message is chosen.
        /// </summary>
        protected void OnCopyMemoryAllEvent(TSide aSourceSide, TSide aDestinationSide)
        {
            if (OnCopyMemoryAll != null)
                OnCopyMemoryAll(this, new MemCopyEventArgs(aSourceSide, aDestinationSide));
        }
        public delegate void OnCopyMemorySelectedHandler(object sender, MemCopyEventArgs e);
        public event OnCopyMemorySelectedHandler OnCopyMemorySelected;
        /// <summary>
        /// Raised only after a successful single-memory copy, with the zero-based source and
        /// destination indices.
        /// </summary>
        protected void OnCopyMemorySelectedEvent(TSide aSourceSide, TSide aDestinationSide, int aSourceMem, int aDestinationMem)
        {
            if (OnCopyMemorySelected != null)
                OnCopyMemorySelected(this, new MemCopyEventArgs(aSourceSide, aDestinationSide, aSourceMem, aDestinationMem));
        }
        public delegate void OnCloseHandler(object sender, EventArgs e);
        public event OnCloseHandler OnClose;
        /// <summary>
        /// Raised at the end of every all-memory copy attempt and after a successful single copy,
        /// so the host can close the panel.
        /// </summary>
        protected void CloseEvent()
        {
            if (OnClose != null)
                OnClose(this, new EventArgs());
        }
        #endregion
        public ucMemoryCopy()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// In single mode it starts with destination equal to source, so nothing is drawn. In all
        /// mode it draws the cross-ear arrows from SourceSide right away. Both copy-all buttons are
        /// then collapsed, whatever visibility SetBinauralView gave them.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            switch (TargetMemCopyOperation)
            {
                case TTargetMemCopyOperation.CopySingleMem:
                    ClearAndResetLinks();
                    break;
                case TTargetMemCopyOperation.CopyAllMem:
                    DrawOppositeInstrumentMemoryAllLinksWithArrows(SourceSide);
                    break;
                default:
                    break;
            }
            btnMemCopyAllToLeft.Focus();
            btnMemCopyAllToLeft.Visibility = Visibility.Collapsed;
            btnMemCopyAllToRight.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// A null DataContext is ignored. Otherwise the old links are cleared before the view is
        /// rebuilt for the new instruments.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            #region Set binding
            if (DataContext != null)
            {
                ClearMemLinks();
                SetDataBinding();
                SetBinauralView();
            }
            #endregion
        }
        private void SetDataBinding()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetDataBinding(): " +
                    "Failed to set data binding for ucMemoryCopy control. \n\r\n\r" +
                    "Exception: {0}", ex));
            }

        }
        /// <summary>
        /// Passes the detected instruments to the TInstrumentDetectedResults overload with the
        /// default Visible, which also hides memories the instruments do not have.
        /// </summary>
        private void SetBinauralView()
        {
            if (DataContext != null)
            {
                CollapseSide(DetectedSide);
            }
        }
        /// <summary>
        /// Hides memory buttons 1–4 of the given ear and shows those of the other ear. Both
        /// copy-all buttons are collapsed. Other TSide values change nothing, and memory 5 buttons
        /// are not touched.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    btnMem1Left.Visibility = Visibility.Collapsed;
                    btnMem2Left.Visibility = Visibility.Collapsed;
                    btnMem3Left.Visibility = Visibility.Collapsed;
                    btnMem4Left.Visibility = Visibility.Collapsed;
                    btnMem1Right.Visibility = Visibility.Visible;
                    btnMem2Right.Visibility = Visibility.Visible;
                    btnMem3Right.Visibility = Visibility.Visible;
                    btnMem4Right.Visibility = Visibility.Visible;
                    btnMemCopyAllToRight.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToLeft.Visibility = Visibility.Collapsed;
                    break;
                case TSide.Right:
                    btnMem1Left.Visibility = Visibility.Visible;
                    btnMem2Left.Visibility = Visibility.Visible;
                    btnMem3Left.Visibility = Visibility.Visible;
                    btnMem4Left.Visibility = Visibility.Visible;
                    btnMem1Right.Visibility = Visibility.Collapsed;
                    btnMem2Right.Visibility = Visibility.Collapsed;
                    btnMem3Right.Visibility = Visibility.Collapsed;
                    btnMem4Right.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToRight.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToLeft.Visibility = Visibility.Collapsed;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Shows the detected ear's memory buttons 1–4 with aVisibility and collapses the other
        /// ear's. Any other result, such as None or Both, applies aVisibility to both ears and to
        /// both copy-all buttons. It then calls CollapseUpToMaxMemories to remove buttons beyond
        /// each instrument's capacity.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aDetectedSide, Visibility aVisibility = Visibility.Visible)
        {
            switch (aDetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                    btnMem1Left.Visibility = aVisibility;
                    btnMem2Left.Visibility = aVisibility;
                    btnMem3Left.Visibility = aVisibility;
                    btnMem4Left.Visibility = aVisibility;
                    btnMem1Right.Visibility = Visibility.Collapsed;
                    btnMem2Right.Visibility = Visibility.Collapsed;
                    btnMem3Right.Visibility = Visibility.Collapsed;
                    btnMem4Right.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToRight.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToLeft.Visibility = Visibility.Collapsed;
                    break;
                case TInstrumentDetectedResults.Right:
                    btnMem1Left.Visibility = Visibility.Collapsed;
                    btnMem2Left.Visibility = Visibility.Collapsed;
                    btnMem3Left.Visibility = Visibility.Collapsed;
                    btnMem4Left.Visibility = Visibility.Collapsed;
                    btnMem1Right.Visibility = aVisibility;
                    btnMem2Right.Visibility = aVisibility;
                    btnMem3Right.Visibility = aVisibility;
                    btnMem4Right.Visibility = aVisibility;
                    btnMemCopyAllToRight.Visibility = Visibility.Collapsed;
                    btnMemCopyAllToLeft.Visibility = Visibility.Collapsed;
                    break;
                default:
                    btnMem1Left.Visibility = aVisibility;
                    btnMem2Left.Visibility = aVisibility;
                    btnMem3Left.Visibility = aVisibility;
                    btnMem4Left.Visibility = aVisibility;
                    btnMem1Right.Visibility = aVisibility;
                    btnMem2Right.Visibility = aVisibility;
                    btnMem3Right.Visibility = aVisibility;
                    btnMem4Right.Visibility = aVisibility;
                    btnMemCopyAllToRight.Visibility = aVisibility;
                    btnMemCopyAllToLeft.Visibility = aVisibility;
                    break;
            }

            CollapseUpToMaxMemories(aDetectedSide);
        }

        /// <summary>
        /// Can only collapse buttons, never show them, so it depends on CollapseSide having set
        /// visibility first. Example: MaxMemories 2 collapses memory 4 and 3 but keeps memory 2.
        /// Memory 1 is never hidden here. For None or Both it reads HI[0] and HI[1], so HI must
        /// hold both instruments.
        /// </summary>
        private void CollapseUpToMaxMemories(TInstrumentDetectedResults aDetectedSide)
        {
            if (aDetectedSide == TInstrumentDetectedResults.None || aDetectedSide == TInstrumentDetectedResults.Left || aDetectedSide == TInstrumentDetectedResults.Both)
            {
                if (HI[0].MaxMemories <= 3)
                    btnMem4Left.Visibility = Visibility.Collapsed;

                if (HI[0].MaxMemories <= 2)
                    btnMem3Left.Visibility = Visibility.Collapsed;

                if (HI[0].MaxMemories <= 1)
                    btnMem2Left.Visibility = Visibility.Collapsed;
            }

            if (aDetectedSide == TInstrumentDetectedResults.None || aDetectedSide == TInstrumentDetectedResults.Right || aDetectedSide == TInstrumentDetectedResults.Both)
            {
                if (HI[1].MaxMemories <= 3)
                    btnMem4Right.Visibility = Visibility.Collapsed;

                if (HI[1].MaxMemories <= 2)
                    btnMem3Right.Visibility = Visibility.Collapsed;

                if (HI[1].MaxMemories <= 1)
                    btnMem2Right.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Only calls SetDataBinding again; no links or button states are refreshed here.
        /// </summary>
        public void Instrument_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            SetDataBinding();
        }
        /// <summary>
        /// Chooses between a single copy and a whole-ear copy from SourceSide, based on the current
        /// mode.
        /// </summary>
        private void btnMemCopySelected_Click(object sender, RoutedEventArgs e)
        {
            switch (TargetMemCopyOperation)
            {
                case TTargetMemCopyOperation.CopySingleMem:
                    CopyMemSelected();
                    break;
                case TTargetMemCopyOperation.CopyAllMem:
                    CopyMemAll(SourceSide);
                    break;
            }
        }
        /// <summary>
        /// The copy runs only while the destination toggle is still checked. A failed
        /// CopyMemorySettings does nothing visible: there is no message and the panel is not
        /// closed.
        /// </summary>
        private void CopyMemSelected()
        {
            #region Copy Mem
            if (DataContext != null)
            {
                // GetMemButton maps indices 0–4. Any other destination returns null, and nothing
                // is copied.
                var destButton = GetMemButton(DestinationSide, DestinationMem);
                if (destButton != null)
                {
                    if (destButton.IsChecked == true)
                    {
                        // Copies from the source instrument's memory parameter object. The
                        // zero-based indices are cast to short, for example SourceMem 0 to
                        // DestinationMem 2 copies memory 1 into memory 3.
                        if (HI[(int)DestinationSide].CopyMemorySettings(HI[(int)SourceSide].ParametersMemoryObj, (short)SourceMem, (short)DestinationMem))
                        {
                            // Indices are zero-based and key names are one-based, so
                            // DestinationMem 2 gives "EnvironmentMemory3".
                            string toKey = string.Format("EnvironmentMemory{0}", DestinationMem + 1);
                            string fromKey = string.Format("EnvironmentMemory{0}", SourceMem + 1);
                            // Only memories 1-4 carry an environment; memory 5 has no
                            // EnvironmentMemory5, so its settings are copied without one.
                            if (HI[(int)DestinationSide].ParametersCustom[toKey] != null && HI[(int)SourceSide].ParametersCustom[fromKey] != null)
                                HI[(int)DestinationSide].ParametersCustom[toKey].Value = HI[(int)SourceSide].ParametersCustom[fromKey].Value;

                            if (OnCopyMemorySelected != null)
                                OnCopyMemorySelectedEvent(SourceSide, DestinationSide, SourceMem, DestinationMem);
                            // Resets the destination to the source before unchecking. destButton
                            // was looked up earlier, so the right toggle is still cleared.
                            ClearAndResetLinks();
                            destButton.IsChecked = false;

                            msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsCopiedMemoriesSuccessfully, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.None, 5, VerticalAlignment.Center);

                            CloseEvent();
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// The button name gives the direction: a name containing "ToLeft" copies from the right
        /// ear, and any other name copies from the left ear.
        /// </summary>
        private void btnMemCopyAll_Click(object sender, RoutedEventArgs e)
        {
            var senderTag = ((Button)sender).Name;
            var srcSide = senderTag.Contains("ToLeft") ? TSide.Right : TSide.Left;
            CopyMemAll(srcSide);
        }
        /// <summary>
        /// Copies every memory from aSrcSide to the opposite ear. It then syncs active memories,
        /// clears the selection, reports the result and closes, whether or not the copy succeeded.
        /// </summary>
        private void CopyMemAll(TSide aSrcSide)
        {
            if (DataContext != null)
            {
                bool _memCopied = false;
                var toSide = aSrcSide == TSide.Right ? TSide.Left : TSide.Right;
                // Passes -1 for both memory indices instead of a single memory index.
                _memCopied = HI[(int)toSide].CopyMemorySettings(HI[(int)aSrcSide].ParametersMemoryObj, (short)(-1), (short)(-1));

                // Copies EnvironmentMemory1 to EnvironmentMemory4 from source to destination, even
                // if the settings copy above returned false.
                for (int mem = 0; mem < 4; mem++)
                {
                    string paramKey = string.Format("EnvironmentMemory{0}", mem + 1);

                    HI[(int)toSide].ParametersCustom[paramKey].Value = HI[(int)aSrcSide].ParametersCustom[paramKey].Value;
                }
                // Active memory uses SourceSide and SourceMem, not aSrcSide. The opposite ear is
                // only moved when it has that memory: for example, SourceMem 3 with an opposite
                // MaxMemories of 3 leaves the opposite ear unchanged.
                HI[(int)SourceSide].ActiveMemory = SourceMem;
                if (SourceMem < HI[(int)GetOppositeSide(SourceSide)].MaxMemories)
                    HI[(int)GetOppositeSide(SourceSide)].ActiveMemory = SourceMem;

                if (OnCopyMemoryAll != null)
                    OnCopyMemoryAllEvent(aSrcSide, toSide);
                // Unchecks the toggle for the current destination before ClearAndResetLinks moves
                // the destination back to the source.
                GetMemButton(DestinationSide, DestinationMem).IsChecked = false;
                ClearAndResetLinks();
                if (_memCopied)
                {
                    msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsCopiedMemoriesSuccessfully, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.None, 5, VerticalAlignment.Center);
                }
                else
                {
                    MessageBox.Show(JALTENIX.App.Localization.Resources.rsFailedToCopySelectedMemory, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsFailedToCopySelectedMemory, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.Exclamation, 5, VerticalAlignment.Center);
                }
                CloseEvent();
            }
        }
        /// <summary>
        /// Hovering previews the whole-ear copy. A name containing "ToRight" draws arrows from the
        /// left ear, and any other name draws them from the right ear.
        /// </summary>
        private void btnMemCopyAllToOppositeSide_MouseEnter(object sender, MouseEventArgs e)
        {
            var senderTag = ((Button)sender).Name;
            var opSide = senderTag.Contains("ToRight") ? TSide.Left : TSide.Right;
            DrawOppositeInstrumentMemoryAllLinksWithArrows(opSide);
        }
        /// <summary>
        /// Brings back the drawing for the current single-memory selection after the hover preview.
        /// </summary>
        private void btnMemCopyAllToOppositeSide_MouseLeave(object sender, MouseEventArgs e)
        {
            DrawSingleMemSelection();
        }
        #region Helper functions
        /// <summary>
        /// Any side other than Left or Right is treated as Left and gives Right.
        /// </summary>
        private TSide GetOppositeSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    return TSide.Right;
                case TSide.Right:
                    return TSide.Left;
                default:
                    return TSide.Right;
            }
        }
        /// <summary>
        /// Returns null for indices above 4 or for an unknown side, so callers must check the
        /// result.
        /// </summary>
        private ToggleButton GetMemButton(TSide aSide, UInt16 aMem)
        {
            ToggleButton btn = null;
            switch (aSide)
            {
                case TSide.Left:
                    switch (aMem)
                    {
                        case 0:
                            btn = btnMem1Left;
                            break;
                        case 1:
                            btn = btnMem2Left;
                            break;
                        case 2:
                            btn = btnMem3Left;
                            break;
                        case 3:
                            btn = btnMem4Left;
                            break;
                        case 4:
                            btn = btnMem5Left;
                            break;
                    }
                    break;
                case TSide.Right:
                    switch (aMem)
                    {
                        case 0:
                            btn = btnMem1Right;
                            break;
                        case 1:
                            btn = btnMem2Right;
                            break;
                        case 2:
                            btn = btnMem3Right;
                            break;
                        case 3:
                            btn = btnMem4Right;
                            break;
                        case 4:
                            btn = btnMem5Right;
                            break;
                    }
                    break;
                default:
                    break;
            }
            return btn;
        }
        /// <summary>
        /// Returns memory 0 when there is no DataContext, so callers cannot tell that apart from
        /// memory 1 being active.
        /// </summary>
        private UInt16 GetActiveMem(TSide aSide)
        {
            if (DataContext != null)
            {
                return HI[(int)aSide].ActiveMemory;
            }
            else return 0;
        }
        /// <summary>
        /// Memory 1 ==> Index 0
        /// </summary>
        public void SetActiveMemory()
        {
            if (DataContext != null)
            {
                EnableMemButtons();
                switch (SourceSide)
                {
                    case TSide.Left:
                        SourceMem = HI[0].ActiveMemory;
                        switch (SourceMem)
                        {
                            case 0:
                                btnMem1Left.IsEnabled = false;
                                btnMem1Left.IsChecked = true;
                                break;
                            case 1:
                                btnMem2Left.IsEnabled = false;
                                btnMem2Left.IsChecked = true;
                                break;
                            case 2:
                                btnMem3Left.IsEnabled = false;
                                btnMem3Left.IsChecked = true;
                                break;
                            case 3:
                                btnMem4Left.IsEnabled = false;
                                btnMem4Left.IsChecked = true;
                                break;
                            case 4:
                                btnMem5Left.IsEnabled = false;
                                btnMem5Left.IsChecked = true;
                                break;
                        }
                        break;
                    case TSide.Right:
                        SourceMem = HI[1].ActiveMemory;
                        switch (SourceMem)
                        {
                            case 0:
                                btnMem1Right.IsEnabled = false;
                                btnMem1Right.IsChecked = true;
                                break;
                            case 1:
                                btnMem2Right.IsEnabled = false;
                                btnMem2Right.IsChecked = true;
                                break;
                            case 2:
                                btnMem3Right.IsEnabled = false;
                                btnMem3Right.IsChecked = true;
                                break;
                            case 3:
                                btnMem4Right.IsEnabled = false;
                                btnMem4Right.IsChecked = true;
                                break;
                            case 4:
                                btnMem5Right.IsEnabled = false;
                                btnMem5Right.IsChecked = true;
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Memory 1 ==> Index 0
        /// </summary>
        public void SetActiveMemory(UInt16 aSourceMem)
        {
            if (DataContext != null)
            {
                EnableMemButtons();
                switch (SourceSide)
                {
                    case TSide.Left:
                        SourceMem = aSourceMem;
                        switch (SourceMem)
                        {
                            case 0:
                                btnMem1Left.IsEnabled = false;
                                btnMem1Left.IsChecked = true;
                                break;
                            case 1:
                                btnMem2Left.IsEnabled = false;
                                btnMem2Left.IsChecked = true;
                                break;
                            case 2:
                                btnMem3Left.IsEnabled = false;
                                btnMem3Left.IsChecked = true;
                                break;
                            case 3:
                                btnMem4Left.IsEnabled = false;
                                btnMem4Left.IsChecked = true;
                                break;
                            case 4:
                                btnMem5Left.IsEnabled = false;
                                btnMem5Left.IsChecked = true;
                                break;
                        }
                        break;
                    case TSide.Right:
                        SourceMem = aSourceMem;
                        switch (SourceMem)
                        {
                            case 0:
                                btnMem1Right.IsEnabled = false;
                                btnMem1Right.IsChecked = true;
                                break;
                            case 1:
                                btnMem2Right.IsEnabled = false;
                                btnMem2Right.IsChecked = true;
                                break;
                            case 2:
                                btnMem3Right.IsEnabled = false;
                                btnMem3Right.IsChecked = true;
                                break;
                            case 3:
                                btnMem4Right.IsEnabled = false;
                                btnMem4Right.IsChecked = true;
                                break;
                            case 4:
                                btnMem5Right.IsEnabled = false;
                                btnMem5Right.IsChecked = true;
                                break;
                        }
                        break;
                    default:
                        break;
                }

            }

        }
        /// <summary>
        /// Re-enables and unchecks memory buttons 1–4 on both ears; memory 5 buttons keep their
        /// state.
        /// </summary>
        private void EnableMemButtons()
        {
            btnMem1Left.IsEnabled = true;
            btnMem2Left.IsEnabled = true;
            btnMem3Left.IsEnabled = true;
            btnMem4Left.IsEnabled = true;
            btnMem1Left.IsChecked = false;
            btnMem2Left.IsChecked = false;
            btnMem3Left.IsChecked = false;
            btnMem4Left.IsChecked = false;

            btnMem1Right.IsEnabled = true;
            btnMem2Right.IsEnabled = true;
            btnMem3Right.IsEnabled = true;
            btnMem4Right.IsEnabled = true;
            btnMem1Right.IsChecked = false;
            btnMem2Right.IsChecked = false;
            btnMem3Right.IsChecked = false;
            btnMem4Right.IsChecked = false;
        }
        /// <summary>
        /// Draws a bracket without arrows inside the source ear's canvas and replaces what was
        /// there. For a left source with memories 0 and 2, the points are (-10,-5), (0,-5), (0,35),
        /// (-10,35). A right source mirrors the bracket to +10. The canvas is anchored 10 from the
        /// top and to the inner edge.
        /// </summary>
        private void DrawSingleInstrumentMemoryLinks(TSide srcSide, int srcMem, int dstMem)
        {
            TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "Start.", "JALTENIX.Log.txt");

            PolyLineSegment line = new PolyLineSegment();
            PathFigure p1 = new PathFigure();
            PathGeometry path = new PathGeometry();
            Canvas canvas = canvasMemLinksLeft;
            Path aPath = new Path();
            aPath.StrokeThickness = 1;
            switch (srcSide)
            {
                case TSide.Left:
                    aPath.Name = "pathMemLinksLeft";
                    aPath.Stroke = new SolidColorBrush(Colors.SteelBlue);
                    // Keeps a reference to the new path in the per-side field.
                    m_MemLinksLeft = aPath;
                    canvas = canvasMemLinksLeft;
                    break;
                case TSide.Right:
                    aPath.Name = "pathMemLinksRight";
                    aPath.Stroke = new SolidColorBrush(Colors.Crimson);
                    m_MemLinksRight = aPath;
                    canvas = canvasMemLinksRight;
                    break;
                default:
                    break;
            }
            double x = 0;
            double y = 0;
            switch (srcSide)
            {
                case TSide.Left:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x - 10, y));
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    line.Points.Add(new Point(x - 10, y));
                    break;
                case TSide.Right:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x + 10, y));
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    line.Points.Add(new Point(x + 10, y));
                    break;
                default:
                    break;
            }
            p1.StartPoint = line.Points[0];
            p1.Segments.Add(line);
            path.Figures.Add(p1);
            aPath.Data = path;
            switch (srcSide)
            {
                case TSide.Left:
                    Canvas.SetTop(aPath, 10);
                    Canvas.SetRight(aPath, 0);
                    break;
                case TSide.Right:
                    Canvas.SetTop(aPath, 10);
                    Canvas.SetLeft(aPath, 0);
                    break;
                default:
                    break;
            }
            canvas.Children.Clear();
            canvas.Children.Add(aPath);

            TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "End.", "JALTENIX.Log.txt");
        }
        /// <summary>
        /// Same bracket as DrawSingleInstrumentMemoryLinks, drawn with Petzold's ArrowPolyline and
        /// an 8-unit arrow head at the destination end. If IsCummulative is true, earlier lines are
        /// kept so several arrows can be stacked.
        /// </summary>
        private void DrawSingleInstrumentMemoryLinksWithArrows(TSide srcSide, int srcMem, int dstMem, bool IsCummulative = false)
        {
            TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "Start.", "JALTENIX.Log.txt");

            Canvas canvas = canvasMemLinksLeft;
            ArrowPolyline line = new ArrowPolyline();
            line.ArrowEnds = ArrowEnds.End;
            line.ArrowLength = 8;
            line.StrokeThickness = 1;
            switch (srcSide)
            {
                case TSide.Left:
                    canvas = canvasMemLinksLeft;
                    line.Stroke = new SolidColorBrush(Colors.SteelBlue);
                    break;
                case TSide.Right:
                    line.Stroke = new SolidColorBrush(Colors.Crimson);
                    canvas = canvasMemLinksRight;
                    break;
                default:
                    break;
            }
            double x = 0;
            double y = 0;
            switch (srcSide)
            {
                case TSide.Left:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x - 10, y));
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    line.Points.Add(new Point(x - 10, y));
                    break;
                case TSide.Right:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x + 10, y));
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    line.Points.Add(new Point(x + 10, y));
                    break;
                default:
                    break;
            }
            switch (srcSide)
            {
                case TSide.Left:
                    Canvas.SetTop(line, 10);
                    Canvas.SetRight(line, 0);
                    break;
                case TSide.Right:
                    Canvas.SetTop(line, 10);
                    Canvas.SetLeft(line, 0);
                    break;
                default:
                    break;
            }
            // Callers building a set pass true, and they must clear the canvas themselves before
            // the first arrow.
            if (!IsCummulative)
            {
                canvas.Children.Clear();
            }
            canvas.Children.Add(line);

            TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "End.", "JALTENIX.Log.txt");
        }
        /// <summary>
        /// Draws cumulative arrows from the current SourceSide and SourceMem to memories 0..3, up
        /// to that instrument's MaxMemories. It does not clear the canvas first.
        /// </summary>
        private void DrawSingleInstrumentMemoryAllLinksWithArrows(TSide srcSide, int srcMem)
        {
            TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryAllLinksWithArrows", "Start.", "JALTENIX.Log.txt");

            DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 0, true);
            if (HI[(int)SourceSide].MaxMemories > 1)
            {
                DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 1, true);
            }
            if (HI[(int)SourceSide].MaxMemories > 2)
            {
                DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 2, true);
            }
            if (HI[(int)SourceSide].MaxMemories > 3)
            {
                DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 3, true);
            }

            TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryAllLinksWithArrows", "End.", "JALTENIX.Log.txt");
        }
        /// <summary>
        /// Draws a single diagonal line between the ears on the left-to-right or right-to-left
        /// canvas. A left source runs from x=30 at the source row to x=0 at the destination row,
        /// and a right source runs the opposite way. The canvas is anchored 60 from its inner edge.
        /// </summary>
        private void DrawOppositeInstrumentMemoryLinks(TSide srcSide, int srcMem, int dstMem)
        {
            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinks", "Start.", "JALTENIX.Log.txt");

            var opSide = srcSide == TSide.Left ? TSide.Right : TSide.Left;
            PolyLineSegment line = new PolyLineSegment();
            PathFigure p1 = new PathFigure();
            PathGeometry path = new PathGeometry();
            Canvas canvas = canvasMemLinksLeft;
            Path aPath = new Path();
            aPath.StrokeThickness = 1;

            #region Set canvas brush
            switch (srcSide)
            {
                case TSide.Left:
                    aPath.Name = "pathMemLinksLeftToRight";
                    aPath.Stroke = new SolidColorBrush(Colors.SteelBlue);
                    m_MemLinksLeft = aPath;
                    canvas = canvasMemLinksLeftToRight;
                    break;
                case TSide.Right:
                    aPath.Name = "pathMemLinksRightToLeft";
                    aPath.Stroke = new SolidColorBrush(Colors.Crimson);
                    m_MemLinksRight = aPath;
                    canvas = canvasMemLinksRightToLeft;
                    break;
                default:
                    break;
            }
            #endregion
            double x = 0;
            double y = 0;
            switch (srcSide)
            {
                case TSide.Left:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x + 30, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    break;
                case TSide.Right:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x + 30, y));
                    break;
                default:
                    break;
            }
            p1.StartPoint = line.Points[0];
            p1.Segments.Add(line);
            path.Figures.Add(p1);
            aPath.Data = path;
            switch (srcSide)
            {
                case TSide.Left:
                    Canvas.SetTop(aPath, 10);
                    Canvas.SetRight(aPath, 60);
                    break;
                case TSide.Right:
                    Canvas.SetTop(aPath, 10);
                    Canvas.SetLeft(aPath, 60);
                    break;
                default:
                    break;
            }
            canvas.Children.Clear();
            canvas.Children.Add(aPath);

            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinks", "End.", "JALTENIX.Log.txt");
        }
        /// <summary>
        /// Arrow version of DrawOppositeInstrumentMemoryLinks; the arrow head is at the destination
        /// memory on the other ear, and IsCummulative keeps earlier arrows.
        /// </summary>
        private void DrawOppositeInstrumentMemoryLinksWithArrows(TSide srcSide, int srcMem, int dstMem, bool IsCummulative = false)
        {
            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinksWithArrows", "Start.", "JALTENIX.Log.txt");

            var opSide = srcSide == TSide.Left ? TSide.Right : TSide.Left;
            Canvas canvas = canvasMemLinksLeft;
            ArrowPolyline line = new ArrowPolyline();
            line.ArrowEnds = ArrowEnds.End;
            line.ArrowLength = 8;
            line.StrokeThickness = 1;

            #region Set canvas brush and color
            switch (srcSide)
            {
                case TSide.Left:
                    line.Stroke = new SolidColorBrush(Colors.SteelBlue);
                    canvas = canvasMemLinksLeftToRight;
                    break;
                case TSide.Right:
                    line.Stroke = new SolidColorBrush(Colors.Crimson);
                    canvas = canvasMemLinksRightToLeft;
                    break;
                default:
                    break;
            }
            #endregion

            double x = 0;
            double y = 0;
            switch (srcSide)
            {
                case TSide.Left:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x + 30, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x, y));
                    break;
                case TSide.Right:
                    y = GetYCoordForMem(srcMem);
                    line.Points.Add(new Point(x, y));
                    y = GetYCoordForMem(dstMem);
                    line.Points.Add(new Point(x + 30, y));
                    break;
                default:
                    break;
            }
            switch (srcSide)
            {
                case TSide.Left:
                    Canvas.SetTop(line, 10);
                    Canvas.SetRight(line, 60);
                    break;
                case TSide.Right:
                    Canvas.SetTop(line, 10);
                    Canvas.SetLeft(line, 60);
                    break;
                default:
                    break;
            }
            if (!IsCummulative)
            {
                canvas.Children.Clear();
            }
            canvas.Children.Add(line);

            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinksWithArrows", "End.", "JALTENIX.Log.txt");
        }
        /// <summary>
        /// Clears all link canvases, then draws an arrow from each memory to the same memory on the
        /// other ear. The 0→0 arrow is always drawn, and pair n→n only when both instruments have
        /// more than n memories. For example, left 4 and right 2 with a left source gives arrows
        /// 0→0 and 1→1 only.
        /// </summary>
        public void DrawOppositeInstrumentMemoryAllLinksWithArrows(TSide srcSide)
        {
            #region Log
            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryAllLinksWithArrows", "Start.", "JALTENIX.Log.txt");
            #endregion

            var opSide = srcSide == TSide.Left ? TSide.Right : TSide.Left;
            ClearMemLinks();
            DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 0, 0, true);
            if (HI[(int)srcSide].MaxMemories > 1 && HI[(int)opSide].MaxMemories > 1)
            {
                DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 1, 1, true);
            }
            if (HI[(int)srcSide].MaxMemories > 2 && HI[(int)opSide].MaxMemories > 2)
            {
                DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 2, 2, true);
            }
            if (HI[(int)srcSide].MaxMemories > 3 && HI[(int)opSide].MaxMemories > 3)
            {
                DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 3, 3, true);
            }

            #region Log
            TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryAllLinksWithArrows", "End.", "JALTENIX.Log.txt");
            #endregion
        }
        /// <summary>
        /// Gives the vertical position of a memory row: 0→-5, 1→15, 2→35, 3→50, 4→65. Any other
        /// index gives 0.
        /// </summary>
        private static double GetYCoordForMem(int srcMem)
        {
            double y = 0;
            switch (srcMem)
            {
                case 0:
                    y = -5;
                    break;
                case 1:
                    y = 15;
                    break;
                case 2:
                    y = 35;
                    break;
                case 3:
                    y = 50;
                    break;
                case 4:
                    y = 65;
                    break;
                default:
                    break;
            }
            return y;
        }
        /// <summary>
        /// Setting the destination equal to the source means no copy is pending, so
        /// DrawSingleMemSelection draws nothing afterwards.
        /// </summary>
        public void ClearAndResetLinks()
        {
            ClearMemLinks();
            DestinationSide = SourceSide;
            DestinationMem = SourceMem;
        }
        /// <summary>
        /// Clears all four link canvases, both same-ear and cross-ear.
        /// </summary>
        private void ClearMemLinks()
        {
            canvasMemLinksLeft.Children.Clear();
            canvasMemLinksRight.Children.Clear();
            canvasMemLinksLeftToRight.Children.Clear();
            canvasMemLinksRightToLeft.Children.Clear();
        }
        /// <summary>
        /// Same ear and same memory means no selection, so nothing is drawn. Between ears an arrow
        /// is drawn even for the same index, because that is a real copy.
        /// </summary>
        private void DrawSingleMemSelection()
        {
            ClearMemLinks();
            if (SourceSide == DestinationSide)
            {
                if (SourceMem != DestinationMem)
                {
                    DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, DestinationMem);
                }
            }
            else
            {
                DrawOppositeInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, DestinationMem);
            }
        }
        #endregion

        #region Copy Memory buttons events
        /// <summary>
        /// In single mode this relies on names shaped like btnMem&lt;digit&gt;&lt;Side&gt;. For
        /// "btnMem3Right", the text after the first seven characters is "Right", giving Right. The
        /// character at index 6 is "3", giving DestinationMem 2. All-memory mode ignores checks.
        /// </summary>
        private void btnMem_Checked(object sender, RoutedEventArgs e)
        {
            switch (TargetMemCopyOperation)
            {
                case TTargetMemCopyOperation.CopySingleMem:
                    // Runs before the destination fields are set. Any reset caused by unchecking
                    // the previous button therefore happens first and cannot overwrite the new
                    // selection.
                    CheckMutuallyExclusiveButtons(sender);
                    var checkedButtonTag = ((ToggleButton)sender).Name;
                    DestinationSide = checkedButtonTag.Substring("btnMem1".Length).Contains("Left") ? TSide.Left : TSide.Right;
                    SourceMem = SourceMem;
                    DestinationMem = (UInt16)(Convert.ToInt32(checkedButtonTag.Substring("btnMem".Length, 1)) - 1);
                    DrawSingleMemSelection();
                    break;
                case TTargetMemCopyOperation.CopyAllMem:
                    break;
            }
        }
        /// <summary>
        /// In single mode, unchecking any memory button drops the pending destination and clears
        /// the drawn arrow.
        /// </summary>
        private void btnMem_Unchecked(object sender, RoutedEventArgs e)
        {
            switch (TargetMemCopyOperation)
            {
                case TTargetMemCopyOperation.CopySingleMem:
                    ClearAndResetLinks();
                    break;
                case TTargetMemCopyOperation.CopyAllMem:
                    break;
            }
        }
        /// <summary>
        /// Makes the ten memory toggles on both ears act like one radio group: every button except
        /// the sender is unchecked.
        /// </summary>
        private void CheckMutuallyExclusiveButtons(object sender)
        {
            ToggleButton[] buttons = new ToggleButton[]
            {
                    btnMem1Left,
                    btnMem2Left,
                    btnMem3Left,
                    btnMem4Left,
                    btnMem5Left,
                    btnMem1Right,
                    btnMem2Right,
                    btnMem3Right,
                    btnMem4Right,
                    btnMem5Right
            };
            foreach (var btn in buttons)
            {
                if ((ToggleButton)sender != btn)
                    btn.IsChecked = false;
            }
        }
        private void UncheckAllButtons()
        {
            btnMem1Left.IsChecked = false;
            btnMem2Left.IsChecked = false;
            btnMem3Left.IsChecked = false;
            btnMem4Left.IsChecked = false;
            btnMem5Left.IsChecked = false;
            btnMem1Right.IsChecked = false;
            btnMem2Right.IsChecked = false;
            btnMem3Right.IsChecked = false;
            btnMem4Right.IsChecked = false;
            btnMem5Right.IsChecked = false;
        }
        /// <summary>
        /// Clears every memory toggle, then checks all five on the given ear. Other side values
        /// leave everything unchecked.
        /// </summary>
        private void CheckAllButtons(TSide aSide)
        {
            UncheckAllButtons();
            switch (aSide)
            {
                case TSide.Left:
                    btnMem1Left.IsChecked = true;
                    btnMem2Left.IsChecked = true;
                    btnMem3Left.IsChecked = true;
                    btnMem4Left.IsChecked = true;
                    btnMem5Left.IsChecked = true;
                    break;
                case TSide.Right:
                    btnMem1Right.IsChecked = true;
                    btnMem2Right.IsChecked = true;
                    btnMem3Right.IsChecked = true;
                    btnMem4Right.IsChecked = true;
                    btnMem5Right.IsChecked = true;
                    break;
            }
        }

        #endregion
    }
}
