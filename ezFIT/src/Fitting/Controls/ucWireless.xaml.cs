/*
 * Binds four instrument parameters to this panel's controls through the fitting view model found
 * in DataContext. When DataContext changes, the controls are rebound and each one is collapsed
 * according to the detected side. On load the first text box gets focus, and for a CTC programming
 * interface the first two instruments get wireless addresses 0 and 1. The LowPowerDelay control
 * starts with a fixed list of simulated display values. TIntToSideConverter turns an integer side
 * into the localized left or right text and back.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucWireless.xaml
    /// </summary>
    public partial class ucWireless : UserControl
    {
        #region Properties

        /// <summary>
        /// Reads the detected results from the view model's fitting on each call. When DataContext
        /// is not a TFittingViewModel, it returns the last value read, or the initial -1 cast, and
        /// a failed read is shown in a message box and also returns the last value.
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
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }
        /// <summary>
        /// Caches the same way as DetectedSide but has no catch, so an exception from the view
        /// model reaches the caller.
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
        public TSide ValidSide
        {
            get
            {
                // Not cached: without a view model the result is 0 cast to TSide.
                TSide side = 0;
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    side = ((TFittingViewModel)DataContext).GetValidSide();
                }
                return side;
            }
        }

        #endregion

        #region Properties for lower power delay simulation
        /// <summary>
        /// Thirteen display strings from 5 to 65 seconds in steps of 5, bound to LowPowerDelay in
        /// the constructor before any DataContext exists.
        /// </summary>
        private TSimulationData SimulatedLowPowerDelay = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
            {
                "5 sec",
                "10 sec",
                "15 sec",
                "20 sec",
                "25 sec",
                "30 sec",
                "35 sec",
                "40 sec",
                "45 sec",
                "50 sec",
                "55 sec",
                "60 sec",
                "65 sec",
            }
        };
        #endregion

        #region Private Data
        private TInstrumentDetectedResults _DetectedSide = (TInstrumentDetectedResults)(-1);
        private THearingInstrument[] _HI = null;
        #endregion

        #region Constructors
        public ucWireless()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the LowPowerDelay control to exist.
            PopulateElements();
        }
        private void PopulateElements()
        {
            TBindingTools.BindControlForSimulation(this.LowPowerDelay, this.SimulatedLowPowerDelay);
        }
        #endregion

        #region Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtDeviceID.Focus();

            // HI is null without a view model, which skips this block; with one, indexes 0 and 1
            // are used, so the array must hold at least two instruments.
            if (HI != null && HI[0].Circuit.ProgIntfaceType == TProgInterfaceType.CTC)
            {
                HI[0].Parameters[TParamName.P_WA_WIRELESS_ADDRESS_].Value = (UInt16)0;
                HI[1].Parameters[TParamName.P_WA_WIRELESS_ADDRESS_].Value = (UInt16)1;
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Bindings go first, then visibility, then the side view, which reads DetectedSide
            // from the new DataContext.
            SetDataBinding();
            SetControlVisibility();
            SetBinauralView();
        } 
        #endregion

        #region UI Element Helper Functions

        private void SetControlVisibility()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetControlVisibility(): Failed to update visibility in {0} control. \n\r\n\rException: {1}", this.Name, ex));
            }
        }
        private void SetBinauralView()
        {
            try
            {
                // An exception from any control stops the remaining calls and is reported once.
                txtDeviceID.CollapseSide(DetectedSide);
                txtVendorID.CollapseSide(DetectedSide);
                txtNetworkID.CollapseSide(DetectedSide);
                LowPowerDelay.CollapseSide(DetectedSide);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\rException: {1}", this.Name, ex));
            }
        }

        #endregion

        #region User Control Functions
        private void SetDataBinding()
        {
            try
            {
                // Each control is bound to the new DataContext using the parameter name in text
                // form as the key, with TParamType.Custom.
                var Parent = this.DataContext;

                TBindingTools.BindControl(Parent, this.txtDeviceID, String.Format("{0}", TParamName.P_WA_WIRELESS_ADDRESS_), TParamType.Custom);
                TBindingTools.BindControl(Parent, this.txtVendorID, String.Format("{0}", TParamName.P_P2_VENDOR_ID_), TParamType.Custom);
                TBindingTools.BindControl(Parent, this.txtNetworkID, String.Format("{0}", TParamName.P_P2_NETWORK_ID), TParamType.Custom);
                TBindingTools.BindControl(Parent, this.LowPowerDelay, String.Format("{0}", TParamName.P_WA_PWR_LOW_THRSHLD), TParamType.Custom);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucWireless control. \n\r\n\rException: {0}", ex));
            }
        }
        public void Instrument_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
        }

        #endregion
    }

    [ValueConversion(typeof(int), typeof(string))]
    public class TIntToSideConverter : IValueConverter
    {
        /// <summary>
        /// Any value above 0 becomes the right text, while 0 and negative values become the left
        /// text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string Val = "";
            if ((int)value > 0)
            {
                Val = Resources.rsRight;
            }
            else
            {
                Val = Resources.rsLeft;
            }
            return Val;
        }

        /// <summary>
        /// Only a string equal to the right text maps to 1 and anything else maps to 0, so a value
        /// of 2 converts to the right text and back to 1.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string Val = (string)value;
            int Val2 = 0;
            if (Val == Resources.rsRight)
            {
                Val2 = 1;
            }
            else
            {
                Val2 = 0;
            }
            return Val2;
        }
    }

}
