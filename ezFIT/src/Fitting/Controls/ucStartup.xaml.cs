/*
 * Shows the startup settings (power-on delay, power-on level and volume-control start position) as
 * binaural controls bound to custom instrument parameters. The constructor attaches fixed
 * simulation display lists to each control. Each DataContext change then binds the controls to the
 * view model's custom parameters and shows the level and VC rows only when an instrument supports
 * them. It also passes the detected side to each control's CollapseSide. Every step catches its
 * own exceptions and reports them in a message box, so a failure in one step does not stop the
 * next.
 */
namespace ezFIT.Fitting.Controls
{
    #region Using Directives

    using System;
    using System.Linq;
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

    /// <summary>
    /// Interaction logic for ucStartup.xaml
    /// </summary>
    public partial class ucStartup : UserControl
    {
        #region Constructor

        /// <summary>
        /// PopulateElements needs the controls that InitializeComponent creates, so it must run
        /// second.
        /// </summary>
        public ucStartup()
        {
            InitializeComponent();
            PopulateElements();
        }

        /// <summary>
        /// Attaches each control to its display list. The field initializers that build these lists
        /// run before this constructor body, so the localized texts are resolved at construction.
        /// </summary>
        private void PopulateElements()
        {
            TBindingTools.BindControlForSimulation(PowerOnDelay, this.SimulatedPowerOnDelay);
            TBindingTools.BindControlForSimulation(PowerOnLevel, this.SimulatedPowerOnLevel);
            TBindingTools.BindControlForSimulation(VCStartPosition, this.SimulatedVCStartPosition);
        }

        #endregion
        #region Private Member Variables ...

        /// <summary>
        /// Caches the last value read from the fitting. On an exception, a message box is shown and
        /// the previous value (initially None) is returned.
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
        /// Returns the last fetched array, which is null until a TFittingViewModel context is seen.
        /// SetControlVisibility indexes it directly, so a null array raises an exception that is
        /// caught and reported there.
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
        /// Left unless the view model supplies a valid side.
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

        #endregion
        #region Member Variables (Simulation) ...

        /// <summary>
        /// Display texts for the power-on delay choices, in the order 3, 5, 10 and 15 seconds.
        /// </summary>
        private ezFIT.Tools.TSimulationData SimulatedPowerOnDelay = new ezFIT.Tools.TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { string.Format("3 {0}", JALTENIX.App.Localization.Resources.rsSeconds), 
                                                                                                string.Format("5 {0}", JALTENIX.App.Localization.Resources.rsSeconds), 
                                                                                                string.Format("10 {0}", JALTENIX.App.Localization.Resources.rsSeconds),
                                                                                                string.Format("15 {0}", JALTENIX.App.Localization.Resources.rsSeconds)}
        };

        /// <summary>
        /// Four power-on level texts, starting with the normal level marked as muted and followed
        /// by the -30, -20 and -10 dB entries.
        /// </summary>
        private ezFIT.Tools.TSimulationData SimulatedPowerOnLevel = new ezFIT.Tools.TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { string.Format("{0}      ({1})", JALTENIX.App.Localization.Resources.rsNormal, JALTENIX.App.Localization.Resources.rsMuted), 
                                                                                                string.Format("{0}       (-30 dB)", JALTENIX.App.Localization.Resources.rsQuiet), 
                                                                                                string.Format("{0}       (-20 dB)", JALTENIX.App.Localization.Resources.rsSoft),
                                                                                                string.Format("{0} (-10 dB)", JALTENIX.App.Localization.Resources.rsComfortable)}
        };

        /// <summary>
        /// Ten volume-control start positions in descending order, from 100 % to 10 % in steps of
        /// 10.
        /// </summary>
        private ezFIT.Tools.TSimulationData SimulatedVCStartPosition = new ezFIT.Tools.TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>() { "100 %", 
                                                                                                "90 %", 
                                                                                                "80 %", 
                                                                                                "70 %", 
                                                                                                "60 %", 
                                                                                                "50 %",
                                                                                                "40 %",
                                                                                                "30 %",
                                                                                                "20 %",
                                                                                                "10 %" }
        };

        #endregion
        #region Event Handler ...

        /// <summary>
        /// Puts keyboard focus on the power-on delay control when the control is shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            PowerOnDelay.Focus();
        }
        
        #endregion
        #region Method Handler ...

        /// <summary>
        /// There is no null check here. The three steps run in order (binding, visibility, side
        /// collapsing), and each catches its own exceptions.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetDataBinding();
            SetControlVisibility();
            SetBinauralView();
        }

        /// <summary>
        /// Both optional rows start collapsed and become visible if any instrument qualifies. Once
        /// one side has shown a row, the other side cannot hide it again.
        /// </summary>
        private void SetControlVisibility()
        {
            try
            {
                VCStartPosition.Visibility = Visibility.Collapsed;
                lblVolumeControlPosition.Visibility = Visibility.Collapsed;

                PowerOnLevel.Visibility = Visibility.Collapsed;
                lblPowerOnLevel.Visibility = Visibility.Collapsed;                

                // Visits every instrument index from 0 through RightInstrumentIndex.
                for (int s = 0; s <= TParameter.RightInstrumentIndex; s++)
                {
                    if (HI[s].ParametersCustom != null)
                    {
                        // The VC start row needs the parameter, a built-in digital VC, Analog
                        // among the supported VC types, and the parameter's IsVisible flag.
                        if (HI[s].ParametersCustom["VCStartPos"] != null
                            && HI[s].HasBuiltInDigitalVC
                           && HI[s].Specification.SupportedVCTypes.Contains(TVCMode.Analog))
                        {
                            if (HI[s].ParametersCustom["VCStartPos"].IsVisible)
                            {
                                VCStartPosition.Visibility = Visibility.Visible;
                                lblVolumeControlPosition.Visibility = Visibility.Visible;
                            }
                        }

                        // The power-on level row has the same requirements as the VC row except
                        // the VC-type check.
                        if (HI[s].ParametersCustom["PowerOnLevel"] != null && HI[s].HasBuiltInDigitalVC)
                        {
                            if (HI[s].ParametersCustom["PowerOnLevel"].IsVisible)
                            {
                                PowerOnLevel.Visibility = Visibility.Visible;
                                lblPowerOnLevel.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(String.Format("SetControlVisibility(): Failed to update visibility in {0} control. \n\r\n\rException: {1}", Name, ex)); }
        }

        /// <summary>
        /// Each control receives the detected side; any exception is reported in a message box.
        /// </summary>
        private void SetBinauralView()
        {
            try
            {
                PowerOnDelay.CollapseSide(DetectedSide);
                PowerOnLevel.CollapseSide(DetectedSide);
                VCStartPosition.CollapseSide(DetectedSide);
            }
            catch (Exception ex) { MessageBox.Show(String.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\rException: {1}", Name, ex)); }
        }

        /// <summary>
        /// Binds each control to the custom parameter of the same role by name. PowerOnDelay is
        /// always bound and shown, with no capability check.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                TBindingTools.BindControl(this.DataContext, PowerOnDelay, "PowerOnDelay", TParamType.Custom);
                TBindingTools.BindControl(this.DataContext, PowerOnLevel, "PowerOnLevel", TParamType.Custom);
                TBindingTools.BindControl(this.DataContext, VCStartPosition, "VCStartPos", TParamType.Custom);
            }
            catch (Exception ex) { MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucStartup control. \n\r\n\rException: {0}", ex)); }
        }
        
        public void Instrument_OnMemoryChange(object sender, JALTENIX.Instrument.Circuit.TInstrumentEventArgs e)
        {
        }

        #endregion
    }
}
