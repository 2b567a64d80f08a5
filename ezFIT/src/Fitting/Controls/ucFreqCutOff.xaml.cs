/*
 * Binds four frequency-shaping controls (high cut, low cut, low-cut slope, feedback notch) to
 * memory parameters of a TFittingViewModel data context, then adapts them to the detected
 * instruments. Each DataContext change runs binding, side collapsing and row visibility in that
 * order. Each step catches its own exceptions and reports them in a message box instead of
 * rethrowing, so a failing step does not stop the later ones. DetectedSide and HI are re-read from
 * the view model on every get and otherwise return the last cached value. The slope and notch rows
 * follow the IsVisible flag of the detected instrument's parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Customization;
using ezFIT.Tools;

namespace ezFIT.Fitting.Controls
{
    public partial class ucFreqCutOff : UserControl
    {
        /// <summary>
        /// Holds the cast of -1 until a fitting view model supplies the real detection result.
        /// </summary>
        TInstrumentDetectedResults _DetectedSide = (TInstrumentDetectedResults)(-1);

        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                // For any data context that is not a TFittingViewModel, the previously cached
                // value is returned unchanged.
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        // A failure to read the result is reported, and the getter still returns
                        // the last cached value.
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }

        /// <summary>
        /// Cached instrument array, indexed by the visibility code: 0 for the left side and 1 for
        /// the right.
        /// </summary>
        JALTENIX.Instrument.Circuit.THearingInstrument[] _HI = null;

        public JALTENIX.Instrument.Circuit.THearingInstrument[] HI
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

        public TSide ValidSide
        {
            get
            {
                // Defaults to Left when no fitting view model is present.
                TSide side = TSide.Left;
                if (this.DataContext != null && this.DataContext is TFittingViewModel)
                {
                    side = ((TFittingViewModel)this.DataContext).GetValidSide();
                }
                return side;
            }
        }

        #region [ UserControl Events ]

        public ucFreqCutOff()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlHighCut.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                SetDataBinding();
                SetBinauralView();
                SetControlsVisibility();
            }
        }
        #endregion

        #region [ Data Binding and View Controls ]

        void SetDataBinding()
        {
            try
            {
                // The string names must match keys in the memory parameter set, since
                // TParamType.Memory selects that set.
                TBindingTools.BindControl(this.DataContext, ctrlHighCut, "High_Cut", TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, ctrlLowCut, "Low_Cut", TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, ctrlLowCutSlope, "LowCut_Slope", TParamType.Memory);
                TBindingTools.BindControl(this.DataContext, ctrlFeedbackNotch, "FB_Notch", TParamType.Memory);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", this.Name, ex));
            }
        }

        void SetBinauralView()
        {
            try
            {
                ctrlHighCut.CollapseSide(DetectedSide);
                ctrlLowCut.CollapseSide(DetectedSide);
                ctrlLowCutSlope.CollapseSide(DetectedSide);
                ctrlFeedbackNotch.CollapseSide(DetectedSide);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetBinauralView(): Failed to set update binaural view in {0} control. {1}", this.Name, ex));
            }
        }

        void SetControlsVisibility()
        {
            try
            {
                SetLowCutSlopeVisibilityDetected();
                SetFeedbackNotchVisibilityDetected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetControlsVisibility(): Failed to set visibility for elements in {0} control. {1}", this.Name, ex));
            }
        }

        void SetControlVisibility(Panel aLabelPanel, UserControl aControl, JALTENIX.Instrument.Circuit.TParameter aParam, Button aButton = null)
        {
            // Everything is collapsed first and shown again only when a non-null parameter reports
            // IsVisible. Passing null, as the default branches do, therefore hides the row. Null
            // controls are skipped.
            if (aLabelPanel != null) aLabelPanel.Visibility = Visibility.Collapsed;
            if (aButton != null) aButton.Visibility = Visibility.Collapsed;
            if (aControl != null) aControl.Visibility = Visibility.Collapsed;
            if (aParam != null && aParam.IsVisible)
            {
                if (aLabelPanel != null) aLabelPanel.Visibility = Visibility.Visible;
                if (aButton != null) aButton.Visibility = Visibility.Visible;
                if (aControl != null) aControl.Visibility = Visibility.Visible;
            }
        }

        void SetLowCutSlopeVisibilityDetected()
        {
            // Left and Both read the first instrument and Right the second. HI must hold the
            // instrument at that index, or the lookup throws and SetControlsVisibility reports it.
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                case TInstrumentDetectedResults.Both:
                    SetControlVisibility(pnlOcclusionControlIntensity, ctrlLowCutSlope, this.HI[0].ParametersMemory["LowCut_Slope"]);
                    break;
                case TInstrumentDetectedResults.Right:
                    SetControlVisibility(pnlOcclusionControlIntensity, ctrlLowCutSlope, this.HI[1].ParametersMemory["LowCut_Slope"]);
                    break;
                default:
                    SetControlVisibility(pnlOcclusionControlIntensity, ctrlLowCutSlope, null);
                    break;
            }

            // Collapsing is repeated after the visibility change, so the control shows the same
            // side as SetBinauralView set.
            ctrlLowCutSlope.CollapseSide(DetectedSide);
        }

        void SetFeedbackNotchVisibilityDetected()
        {
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                case TInstrumentDetectedResults.Both:
                    SetControlVisibility(pnlFeedbackNotch, ctrlFeedbackNotch, this.HI[0].ParametersMemory["FB_Notch"]);
                    break;
                case TInstrumentDetectedResults.Right:
                    SetControlVisibility(pnlFeedbackNotch, ctrlFeedbackNotch, this.HI[1].ParametersMemory["FB_Notch"]);
                    break;
                default:
                    SetControlVisibility(pnlFeedbackNotch, ctrlFeedbackNotch, null);
                    break;
            }

            ctrlFeedbackNotch.CollapseSide(DetectedSide);
        }
        #endregion
    }
}
