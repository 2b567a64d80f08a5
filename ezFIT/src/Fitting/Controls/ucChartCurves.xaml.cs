/*
 * Drives a panel where four check boxes choose which response curves both ear charts draw, and
 * per-ear legend rectangles are shown according to which instruments were detected. The control
 * expects its DataContext to be a ucFitting. When the DataContext is set, the visible sides and
 * the two audiogram charts are filled from that object's view model. Each check box change is
 * pushed to the left and right charts, announced through OnChangedCurveSelection and saved under
 * the box's Name, and Loaded reads those saved values back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucChartCurves.xaml
    /// </summary>
    public partial class ucChartCurves : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Raised after a check box change has been applied to both charts; the sender is this
        /// control and the arguments carry no data.
        /// </summary>
        public delegate void OnChangedCurveSelectionHandler(object sender, System.EventArgs ev);
        public event OnChangedCurveSelectionHandler OnChangedCurveSelection;
        /// <summary>
        /// With no subscriber attached the null check makes this a no-op.
        /// </summary>
        protected void OnChangedCurveSelectionEvent()
        {
            if (OnChangedCurveSelection != null)
            {
                OnChangedCurveSelection(this, new System.EventArgs());
            }
        }

        public ucChartCurves()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The hard cast means any DataContext other than a ucFitting throws here. A null context
        /// is skipped, so clearing it leaves the current sides and audiograms as they were.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                SetupSides(((ucFitting)DataContext).AppVM.FittingViewModel.Fitting.DetectedResults);

                // Each chart receives the uninterpolated stimulus of the audiogram stored at its
                // own ear's index.
                chartAudiogramLeft.AudiogramLeft = ((ucFitting)DataContext).AppVM.Audiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated;
                chartAudiogramRight.AudiogramRight = ((ucFitting)DataContext).AppVM.Audiometry.Audiogram[(int)TSide.Right].StimulusUninterpolated;
            }
        }

        /// <summary>
        /// Makes the four legend rectangles of one ear visible. With HideOtherSide it also hides
        /// the opposite ear's four; otherwise that ear is left as it is.
        /// </summary>
        private void ShowSide(TSide aSide, bool HideOtherSide = false)
        {
            switch (aSide)
            {
                case TSide.Left:
                    rctInputRespLoudLeft.Visibility = Visibility.Visible;
                    rctInputRespAvgLeft.Visibility = Visibility.Visible;
                    rctInputRespSoftLeft.Visibility = Visibility.Visible;
                    rctOutputResp90Left.Visibility = Visibility.Visible;
                    if (HideOtherSide) HideSide(TSide.Right);
                    break;
                case TSide.Right:
                    rctInputRespLoudRight.Visibility = Visibility.Visible;
                    rctInputRespAvgRight.Visibility = Visibility.Visible;
                    rctInputRespSoftRight.Visibility = Visibility.Visible;
                    rctOutputResp90Right.Visibility = Visibility.Visible;
                    if (HideOtherSide) HideSide(TSide.Left);
                    break;
                default:
                    break;
            }
        }

        private void HideSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    rctInputRespLoudLeft.Visibility = Visibility.Hidden;
                    rctInputRespAvgLeft.Visibility = Visibility.Hidden;
                    rctInputRespSoftLeft.Visibility = Visibility.Hidden;
                    rctOutputResp90Left.Visibility = Visibility.Hidden;
                    break;
                case TSide.Right:
                    rctInputRespLoudRight.Visibility = Visibility.Hidden;
                    rctInputRespAvgRight.Visibility = Visibility.Hidden;
                    rctInputRespSoftRight.Visibility = Visibility.Hidden;
                    rctOutputResp90Right.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the detection result to the visible sides: Left or Right shows that ear alone, and
        /// any other value shows both ears without hiding anything.
        /// </summary>
        private void SetupSides(TInstrumentDetectedResults aDetectedSide)
        {
            switch (aDetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                    ShowSide(TSide.Left, true);
                    break;
                case TInstrumentDetectedResults.Right:
                    ShowSide(TSide.Right, true);
                    break;
                default:
                    ShowSide(TSide.Left);
                    ShowSide(TSide.Right);
                    break;
            }
        }

        private void chkChartCurves_CheckStateChanged(object sender, RoutedEventArgs e)
        {
            // Nothing happens until a DataContext exists, so changes made before then update
            // neither the charts nor the stored settings.
            if (DataContext != null && sender is CheckBox)
            {
                // IsChecked is nullable; comparing with true treats the indeterminate state as
                // unchecked.
                bool lIsChecked = (sender as CheckBox).IsChecked == true;
                // Senders are matched by reference. A check box not listed here still raises the
                // event and is saved, but changes no chart flag.
                if (sender == chkOutputResp90)
                {
                    ((ucFitting)DataContext).chartLeft.DisplayOutputResponse90 = lIsChecked;
                    ((ucFitting)DataContext).chartRight.DisplayOutputResponse90 = lIsChecked;
                }
                else if (sender == chkInputRespSoft)
                {
                    ((ucFitting)DataContext).chartLeft.DisplayInputResponseSoft = lIsChecked;
                    ((ucFitting)DataContext).chartRight.DisplayInputResponseSoft = lIsChecked;
                }
                else if (sender == chkInputRespAvg)
                {
                    ((ucFitting)DataContext).chartLeft.DisplayInputResponseAvg = lIsChecked;
                    ((ucFitting)DataContext).chartRight.DisplayInputResponseAvg = lIsChecked;
                }
                else if (sender == chkInputRespLoud)
                {
                    ((ucFitting)DataContext).chartLeft.DisplayInputResponseLoud = lIsChecked;
                    ((ucFitting)DataContext).chartRight.DisplayInputResponseLoud = lIsChecked;
                }
                // The event follows the chart updates, so subscribers already see the new flags.
                OnChangedCurveSelectionEvent();
                SaveCurveSelection((sender as CheckBox).Name, (sender as CheckBox).IsChecked == true);
            }
        }

        private void SaveCurveSelection(string aCurveName, bool aState)
        {
            // The state is written as the bool's text, "True" or "False", keyed by the check box
            // Name, which bool.TryParse in UserControl_Loaded reads back.
            TAppSettings.SetValue(aCurveName, Convert.ToString(aState), "ezFIT");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            bool lState = false;
            // A missing or unparsable stored value falls back to a per-box default: Soft and Loud
            // start checked, Output 90 and Avg start unchecked.
            chkOutputResp90.IsChecked = bool.TryParse(TAppSettings.GetValueFromReadWriteConfigFile(chkOutputResp90.Name, "ezFIT"), out lState) ? lState : false;
            chkInputRespSoft.IsChecked = bool.TryParse(TAppSettings.GetValueFromReadWriteConfigFile(chkInputRespSoft.Name, "ezFIT"), out lState) ? lState : true;
            chkInputRespAvg.IsChecked = bool.TryParse(TAppSettings.GetValueFromReadWriteConfigFile(chkInputRespAvg.Name, "ezFIT"), out lState) ? lState : false;
            chkInputRespLoud.IsChecked = bool.TryParse(TAppSettings.GetValueFromReadWriteConfigFile(chkInputRespLoud.Name, "ezFIT"), out lState) ? lState : true;
        }
    }

}
