/*
 * Shows a fitting panel of per-ear coupling combos (TubingType, TubingSize, DomeSize, VentSize)
 * and two fitting-range charts plotted against the audiograms. When the DataContext changes to a
 * non-null view model, the control binds the combos to the view model's custom parameters. It then
 * picks which rows to show from the product specs and instrument style, and hides the side of each
 * control for the ear that is not detected. DetectedSide, HI and ValidSide read the view model
 * again on every access, so each step sees current state. Tubing-type changes only take effect
 * after Loaded has run, and dome changes can lock the vent combo.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.App.Customization;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;
using ezFIT.Tools;
using ezFIT.Tools.Controls;
using JALTENIX.App.Localization;

#endregion

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucCoupling.xaml
    /// </summary>

    public partial class ucCoupling : UserControl
    {

        #region Members
        //Gets the current DetectedSide. 
        //This value is updated when the value presented in Settings is updated.
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Each access refreshes _DetectedSide from the view model. If the DataContext is not a
        /// TFittingViewModel, or the read throws (which also shows a message box), the last cached
        /// value is returned, which stays None until a read succeeds.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = (DataContext as TFittingViewModel).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }

        //Gets the current instruments. 
        private THearingInstrument[] _HI = null;
        /// <summary>
        /// Without a TFittingViewModel this returns the last array read, or null if none was ever
        /// read. Code that indexes HI[(int)ValidSide] therefore needs a view model in place first.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = (DataContext as TFittingViewModel).Fitting.Instruments;
                }
                return _HI;
            }
        }

        //Gets the current side for use in binding/property matching.
        public TSide ValidSide
        {
            get
            {
                // Falls back to Left when there is no TFittingViewModel to ask.
                TSide side = TSide.Left;
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    side = (DataContext as TFittingViewModel).GetValidSide();
                }
                return side;
            }
        }

        //Used to keep track of if the control has been completely loaded yet
        private bool IsUserControlInitialized = false;

        #endregion

        #region Methods
        public ucCoupling()
        {
            InitializeComponent();
            PopulateElements();
        }
        private void PopulateElements()
        {   
        }

        /// <summary>
        /// Order matters: bindings and chart data come first, then which rows show, then which ear
        /// side of each control shows, then the receiver labels. A null DataContext leaves the
        /// control exactly as it was.
        /// </summary>
        private void UserControl_DataContextChanged(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                SetDataBinding();
                SetVisibility();
                SetBinauralView();

                // With the TEC permission, each receiver label is formatted as "{name} ({code})",
                // with the localized name followed by a fixed code string. Without the permission,
                // only the localized name is used.
                if ((this.DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.TEC))
                {
                    txtReceiverWideband.Text = string.Format("{0} ({1})",JALTENIX.App.Localization.Resources.rsWideband,"FK");
                    txtReceiverPower.Text = string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsPower, "GD/RAB");
                    txtReceiverHighPower.Text = string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsHighPower, "TEC");
                }
                else
                {
                    txtReceiverWideband.Text = JALTENIX.App.Localization.Resources.rsWideband;
                    txtReceiverPower.Text = JALTENIX.App.Localization.Resources.rsPower;
                    txtReceiverHighPower.Text = JALTENIX.App.Localization.Resources.rsHighPower;
                }
            }
        }

        /// <summary>
        /// Receiver images start hidden here. The charts follow the detected side, so a chart
        /// visibility chosen by SetBinauralView before loading is kept.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting the flag right after focusing unblocks TubingType_SelectionChanged.
            // Selection changes raised while the control is still being bound and loaded are
            // therefore ignored.
            TubingType.Focus();
            IsUserControlInitialized = true;
            #region Fitting Receiver Charts / Receiver Unit Image
            // The charts are re-shown per detected side rather than hidden, so they match
            // SetBinauralView. Both receiver images are collapsed regardless of any earlier state.
            FittingRangeChartsCollapseSide();
            imgReceiverUnitRight.Visibility = Visibility.Collapsed;
            imgReceiverUnitLeft.Visibility = Visibility.Collapsed;   
            #endregion
        }
        #region Data Binding and Visibility Methods
        /// <summary>
        /// Both charts get the same left and right AudiogramAC entries, so each chart plots both
        /// ears and only the fitting range differs between them. An exception skips the remaining
        /// steps, shows a message box instead of being thrown, and leaves earlier bindings in
        /// place. Instrument_OnMemoryChange also reruns this method.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                #region Binding ComboBox
                TBindingTools.BindControl(DataContext, TubingType, "TubingType", TParamType.Custom);
                TBindingTools.BindControl(DataContext, TubingSize, "TubingSize", TParamType.Custom);
                TBindingTools.BindControl(DataContext, DomeSize, "DomeSize", TParamType.Custom);
                TBindingTools.BindControl(DataContext, VentSize, "VentSize", TParamType.Custom);
                #endregion
                #region Populate Fitting Receiver Charts

                chartFittingRangeLeft.AudiogramLeft = (DataContext as TFittingViewModel).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].StimulusUninterpolated;
                chartFittingRangeLeft.AudiogramRight = (DataContext as TFittingViewModel).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Right].StimulusUninterpolated;
                chartFittingRangeRight.AudiogramLeft = (DataContext as TFittingViewModel).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].StimulusUninterpolated;
                chartFittingRangeRight.AudiogramRight = (DataContext as TFittingViewModel).Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Right].StimulusUninterpolated;


                TProductSpecification lProductSpecs;
                // Each chart's range comes from its own ear's product specs. Left sets only the
                // left chart, Right only the right, Both sets each chart, and None sets neither,
                // so the charts keep their previous ranges.
                if (DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
                {
                    lProductSpecs = (DataContext as TFittingViewModel).GetProductSpecs(TSide.Left);
                    chartFittingRangeLeft.FittingRangeMin = lProductSpecs.FittingRangeMin;
                    chartFittingRangeLeft.FittingRangeMax = lProductSpecs.FittingRangeMax;
                }
                if (DetectedSide == TInstrumentDetectedResults.Right || DetectedSide == TInstrumentDetectedResults.Both)
                {
                    lProductSpecs = (DataContext as TFittingViewModel).GetProductSpecs(TSide.Right);
                    chartFittingRangeRight.FittingRangeMin = lProductSpecs.FittingRangeMin;
                    chartFittingRangeRight.FittingRangeMax = lProductSpecs.FittingRangeMax;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for ucCoupling control. \n\r\n\rException: {0}", ex));
            }
        }

        /// <summary>
        /// Chooses which coupling rows show, based on the detected ear's product specs and the
        /// style of the instrument at ValidSide. The rows that apply get aVisibility (Visible by
        /// default). Rows that do not apply are collapsed. This method has no try/catch, so an
        /// exception here reaches UserControl_DataContextChanged.
        /// </summary>
        private void SetVisibility(Visibility aVisibility = Visibility.Visible)
        {
            TProductSpecification pspecs;
            // Left is preferred when both ears are detected; with None, a default-constructed
            // specification is used.
            if (DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
            {
                pspecs = (DataContext as TFittingViewModel).GetProductSpecs(TSide.Left);
            }
            else if (DetectedSide == TInstrumentDetectedResults.Right)
            {
                pspecs = (DataContext as TFittingViewModel).GetProductSpecs(TSide.Right);
            }
            else
            {
                pspecs = new TProductSpecification();
            }

            // For example, an ITE instrument shows all four rows plus the receivers info button. A
            // style outside CIC, ITC and ITE, with specs that lack CIC, goes to the else branch
            // and shows only the vent row.
            if (pspecs.Styles.Contains(TInstrumentStyle.CIC) ||
                new List<TInstrumentStyle>() {TInstrumentStyle.CIC, TInstrumentStyle.ITC, TInstrumentStyle.ITE}.Contains(HI[(int)ValidSide].Style))
            // if specs has style CIC or the instrument is CIC, ITC or ITE
            {
                TubingType.Visibility = aVisibility;
                TubingSize.Visibility = aVisibility;
                DomeSize.Visibility = aVisibility;
                VentSize.Visibility = aVisibility;
                lblTubingType.Visibility = aVisibility;
                lblTubingSize.Visibility = aVisibility;
                lblDomeSize.Visibility = aVisibility;
                lblVentSize.Visibility = aVisibility;
                // show the receivers info button only for ITE data logging instruments so far. Will need a specs update to allow this for others.
                if (HI[(int)ValidSide].Style == TInstrumentStyle.ITE)
                {
                    btnReceiversInfo.Visibility = aVisibility;
                }
                else
                {
                    btnReceiversInfo.Visibility = Visibility.Collapsed;
                }

                // additional check for the VentSize visibility.
                // For instruments which can set the vents, but do not have a dome, (ex. Polaris in BTE Earhook), we show the vent size but not the rest
                if (DataContext != null && (DataContext as TFittingViewModel).Fitting.ActiveInstrument.ParametersCustom["VentSize"].IsVisible)
                {
                    VentSize.Visibility = Visibility.Visible;
                    lblVentSize.Visibility = Visibility.Visible;
                }
                else
                {
                    VentSize.Visibility = Visibility.Collapsed;
                    lblVentSize.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // When neither condition holds, the tubing and dome rows, both receiver images and
                // the info button are hidden. Only the vent row follows aVisibility.
                TubingType.Visibility = Visibility.Collapsed;
                TubingSize.Visibility = Visibility.Collapsed;
                DomeSize.Visibility = Visibility.Collapsed;
                VentSize.Visibility = aVisibility;
                lblTubingType.Visibility = Visibility.Collapsed;
                lblTubingSize.Visibility = Visibility.Collapsed;
                lblDomeSize.Visibility = Visibility.Collapsed;
                lblVentSize.Visibility = aVisibility;
                imgReceiverUnitLeft.Visibility = Visibility.Collapsed;
                imgReceiverUnitRight.Visibility = Visibility.Collapsed;
                btnReceiversInfo.Visibility = Visibility.Collapsed;
                
            }

        }

        /// <summary>
        /// Passes the detected side to each coupling control's CollapseSide, then applies the same
        /// rule to the charts. An exception is shown in a message box, and any controls after the
        /// failing one are left unchanged.
        /// </summary>
        private void SetBinauralView()
        {
            try
            {
                TubingType.CollapseSide(DetectedSide);
                TubingSize.CollapseSide(DetectedSide);
                DomeSize.CollapseSide(DetectedSide);
                VentSize.CollapseSide(DetectedSide);
                FittingRangeChartsCollapseSide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\rException: {1}", Name, ex));
            }
        }
        /// <summary>
        /// The left chart shows for Left or Both, and the right chart for Right or Both; with None,
        /// both are collapsed. Both SetBinauralView and UserControl_Loaded call this method.
        /// </summary>
        private void FittingRangeChartsCollapseSide()
        {
            if (DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
            {
                chartFittingRangeLeft.Visibility = Visibility.Visible;
            }
            else
            {
                chartFittingRangeLeft.Visibility = Visibility.Collapsed;
            }
            if (DetectedSide == TInstrumentDetectedResults.Right || DetectedSide == TInstrumentDetectedResults.Both)
            {
                chartFittingRangeRight.Visibility = Visibility.Visible;
            }
            else
            {
                chartFittingRangeRight.Visibility = Visibility.Collapsed;
            }
        }

        private void ReceiverUnitImageCollapseSide()
        {
            if (DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
            {
                imgReceiverUnitLeft.Visibility = Visibility.Visible;
            }
            else
            {
                imgReceiverUnitLeft.Visibility = Visibility.Collapsed;
            }
            if (DetectedSide == TInstrumentDetectedResults.Right || DetectedSide == TInstrumentDetectedResults.Both)
            {
                imgReceiverUnitRight.Visibility = Visibility.Visible;
            }
            else
            {
                imgReceiverUnitRight.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reruns only SetDataBinding, so row visibility and the per-side layout are not recomputed
        /// after a memory change.
        /// </summary>
        public void Instrument_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            SetDataBinding();
        }
        #endregion
        #region Tubing Type Events
        /// <summary>
        /// Handles updating of other controls after selection change in one of the comboBoxes
        /// </summary>

        private void TubingType_SelectionChangedLeft(object sender, RoutedEventArgs e)
        {
            TubingType_SelectionChanged(TSide.Left);
        }

        private void TubingType_SelectionChangedRight(object sender, RoutedEventArgs e)
        {
            TubingType_SelectionChanged(TSide.Right);
        }

        private void TubingType_SelectionChanged(TSide aSide)
        {
            // Does nothing until UserControl_Loaded has set the flag, or while there is no
            // DataContext.
            if (IsUserControlInitialized)
            {
                if (DataContext != null)
                {
                    bool earhookIsSelected = true;
                    // When the changed side's TubingType display value equals the BTE earhook
                    // text, earhookIsSelected is false and that side's TubingSize and DomeSize
                    // combos are disabled. Any other value enables them.
                    if ((DataContext as TFittingViewModel).Fitting.Instruments[(int)aSide].ParametersCustom["TubingType"].DisplayValue == JALTENIX.App.Localization.Resources.rsBTEEarhook)
                    {
                        earhookIsSelected = false;
                    }
                    else
                    {
                        earhookIsSelected = true;
                    }
                    // Only Left and Right are handled; any other TSide leaves the combos
                    // unchanged.
                    switch (aSide)
                    {
                        case TSide.Left:
                            TubingSize.cbxLeft.IsEnabled = earhookIsSelected;
                            DomeSize.cbxLeft.IsEnabled = earhookIsSelected;
                            break;
                        case TSide.Right:
                            TubingSize.cbxRight.IsEnabled = earhookIsSelected;
                            DomeSize.cbxRight.IsEnabled = earhookIsSelected;
                            break;
                    }
                }
            }
         } 
        #endregion
        #region Dome Size Events
        /// <summary>
        /// Handles updating of other controls after selection change in one of the comboBoxes
        /// </summary>

        private void DomeSize_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Both ears are re-evaluated on every change, whichever combo fired. A propeller tip
            // disables that ear's vent combo and selects the no-vent entry. Any other dome
            // re-enables the vent combo without changing its selection.
            if ((string)DomeSize.cbxLeft.SelectedItem == JALTENIX.App.Localization.Resources.rsTipTypePropeller)
            {
                VentSize.cbxLeft.IsEnabled = false;
                VentSize.cbxLeft.SelectedItem = JALTENIX.App.Localization.Resources.rsNoVent; // the setter doesn't update for some reason.
            }
            else
            {
                VentSize.cbxLeft.IsEnabled = true;
            }
            if ((string)DomeSize.cbxRight.SelectedItem == JALTENIX.App.Localization.Resources.rsTipTypePropeller)
            {
                VentSize.cbxRight.IsEnabled = false;
                VentSize.cbxRight.SelectedItem = JALTENIX.App.Localization.Resources.rsNoVent; // the setter doesn't update for some reason.
            }
            else
            {
                VentSize.cbxRight.IsEnabled = true;
            }
            
        }
        #endregion
        #endregion
    }
}
