/*
 * Hosts the left and right fitting charts, the memory tabs, product previews and a set of slide-in
 * adjustment panels, and keeps them in step with the fitting view model. Setting AppViewModel
 * makes its FittingViewModel the DataContext and binds RequireUIRefresh to IsControlAvailable.
 * Each change of that flag reruns UpdateControls, which refreshes labels, chart data, previews,
 * environments and memory tabs for whichever sides DetectedResults reports. ConnectInstrument and
 * SimulateInstrument subscribe to the fitting module's curve and memory events, whose handlers
 * redraw charts and the binaural link marker. Buttons are routed by their Name through
 * SelectScreen to panels, and memory tabs are mirrored between sides while fitting binaurally,
 * with _IsMemChangeInProgress stopping the tab handler from re-entering itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using JALTENIX.Fitting;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Customization;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Products.Specifications;
using ezFIT.Tools;
using ezFIT.Fitting.Controls;
using ezFIT.Fitting.Autofit;
using ezFIT.Tools.Controls;
using JALTENIX.App.Logging;
using JALTENIX.Fitting.Prescriptions;
using Localization = JALTENIX.App.Localization;
using ucMemoryCopy = ezFIT.Fitting.Controls.ucMemoryCopy;

namespace ezFIT.Fitting
{
    /// <summary>
    /// This is used to interact with the user about the fitting of a client.
    /// Thanks to this, programming parameters can be defined and the clint hearing loss can be compensated.
    /// </summary>
    public partial class ucFitting : UserControl
    {
        /// <summary>
        /// The default value is a single TAppViewModel created when the class is first initialized,
        /// and WPF shares it among every instance that never gets its own value. Assigning a
        /// different view model runs OnAppViewModelPropertyChanged, which rebinds the whole control
        /// to the new FittingViewModel.
        /// </summary>
        public static readonly DependencyProperty AppViewModelProperty = DependencyProperty.Register("AppViewModel", typeof(TAppViewModel), typeof(ucFitting), new FrameworkPropertyMetadata(new TAppViewModel(TCustomCompany.LordaTia), new PropertyChangedCallback(OnAppViewModelPropertyChanged)));
        public TInstrumentDetectedResults DetectedResults
        {
            // Reads the detection result from the current view model on every access and caches it
            // in _DetectedResults. The cached value, initially -1 cast to the enum, is returned
            // only while AppVM is null. In the switch statements below such a value matches no
            // named case and lands in their default branches.
            get
            {
                if (null != AppVM)
                    _DetectedResults = AppVM.FittingViewModel.Fitting.DetectedResults;
                return _DetectedResults;
            }
        }
        public THearingInstrument[] HI
        {
            // Returns the fitting module's instrument array, cached in _HI the same way. Code
            // below uses index 0 for the left device and 1 for the right. Several methods, such as
            // UpdateMemoryTabsVisibility, read both entries whatever was detected, so the array
            // must always hold two entries.
            get
            {
                if (AppVM != null)
                    _HI = AppVM.FittingViewModel.Fitting.Instruments;
                return _HI;
            }
        }
        public TSide ValidSide
        {
            get
            {
                // Falls back to Left while no view model is set. Otherwise the view model's
                // GetValidSide decides. SetButtonVisibility uses it to pick the one device whose
                // parameters decide the fine adjustment buttons, and the btnCopyMem case of
                // SelectScreen uses it as the copy source.
                TSide valid_side = TSide.Left;
                if (null != AppVM)
                {
                    valid_side = AppVM.FittingViewModel.GetValidSide();
                }
                return valid_side;
            }
        }
        public ucFittingChart ChartLeft
        {
            // Expose the XAML charts to code outside this control; the getters return the same
            // elements that the methods below draw into.
            get { return chartLeft; }
        }
        public ucFittingChart ChartRight
        {
            get { return chartRight; }
        }
        /// <summary>
        /// Memory count assumed for a side that was not detected. SetMemTabVisibility and
        /// ChangeToValidMemory start from it, so an absent side never narrows the tabs and never
        /// has its active memory reset.
        /// </summary>
        private const ushort MAX_MEMORIES = 4;
        /// <summary>
        /// Paths last added to canvasMemLinks by DrawMemoryLinksGrid, one per side, kept so
        /// btnMemLinking_Unchecked can remove the same object it added.
        /// </summary>
        private System.Windows.Shapes.Path m_MemLinksLeft;
        private System.Windows.Shapes.Path m_MemLinksRight;
        /// <summary>
        /// Re-entry guard for tcMemorySelection_SelectionChanged. While it is true, the tab changes
        /// that the handler makes itself raise the event again but are not synchronised a second
        /// time.
        /// </summary>
        private bool _IsMemChangeInProgress = false;
        /// <summary>
        /// _pnl holds the generic adjustment panel most SelectScreen cases open. The other three
        /// hold panels that toggle on a second press. They are kept in separate fields so
        /// CloseAllOpenPanelsExcept can spare one of them while closing the rest.
        /// </summary>
        TAdjustmentsPanel _pnl = null;
        TAdjustmentsPanel _pnlSessionHistory = null;
        TAdjustmentsPanel _pnlCopyMem = null;
        TAdjustmentsPanel _pnlCurves = null;
        /// <summary>
        /// Starts true, so cbxProductStyle_SelectionChanged ignores every selection until
        /// LoadInstrumentStyles has filled a style box once. LoadInstrumentStyles sets it again for
        /// the duration of each fill.
        /// </summary>
        private bool m_LoadingInstrumentStyles = true;

        /// <summary>
        /// AppViewModel: DependencyProperty that reference the viewmodel variable.
        /// </summary>
        public TAppViewModel AppViewModel
        {
            // Backing dependency property; both AppViewModel and the AppVM alias read and write
            // through it.
            get { return (TAppViewModel)GetValue(AppViewModelProperty); }
            set { SetValue(AppViewModelProperty, value); }
        }
        /// <summary>
        /// Reference to AppViewModel.
        /// </summary>
        public TAppViewModel AppVM
        {
            // Alias for AppViewModel. Writing it goes through the dependency property, so a
            // different value also triggers OnAppViewModelPropertyChanged and a full rebinding.
            get
            {                
                return AppViewModel;
            }
            set
            {
                AppViewModel = value;
            }
        }

        /// <summary>
        /// Fallbacks that DetectedResults and HI return while no view model is set; each read with
        /// a view model overwrites them.
        /// </summary>
        TInstrumentDetectedResults _DetectedResults = (TInstrumentDetectedResults)(-1);
        THearingInstrument[] _HI = null;

        /// <summary>
        /// Static method that is called each time the DependencyProperty AppViewModelProperty is initialized (to null) and when the data changes (data binding).
        /// </summary>
        /// <param name="source">Dependent component from this class.</param>
        /// <param name="e">Change to data.</param>
        private static void OnAppViewModelPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // WPF calls this only when the value actually changes. The new view model from
            // e.NewValue becomes the control's binding source through SetDataBinding; the old one
            // is not unsubscribed from anything here.
            TAppLog.LogMessage("ucFitting.OnAppViewModelPropertyChanged", "Start.", TAppLog.LOG_FILENAME);
            ucFitting control = source as ucFitting;
            // Bind control
            SetDataBinding((TAppViewModel)e.NewValue, control);
            TAppLog.LogMessage("ucFitting.OnAppViewModelPropertyChanged", "End.",TAppLog.LOG_FILENAME);
        }

        /// <summary>
        /// Used to initialize the binding of values of the control with the appviewmodel.
        /// </summary>
        /// <param name="VM">The application structure.</param>
        /// <param name="control">This control.</param>
        private static void SetDataBinding(TAppViewModel VM, ucFitting control)
        {
            TAppLog.LogMessage("ucFitting.SetDataBinding", "Start.", TAppLog.LOG_FILENAME);
            // DataContext is set before the try block, so even if a binding below throws, the
            // control already points at the new fitting view model.
            control.DataContext = VM.FittingViewModel;
            // Order matters. RequireUIRefresh is bound first, and when IsControlAvailable is
            // already true the binding can change the property from its false default and run
            // UpdateControls at once. Any exception skips the remaining steps and only shows a
            // message box.
            try
            {
                BindControlToRequiredUIRefresh(control);
                // Binds the gain slider to the memory parameter Matrix_gain. The same call is
                // repeated after a memory swap, a session import and opening instrument setup to
                // renew that binding.
                TBindingTools.BindControl(control.DataContext, control.sliderGain, "Matrix_gain", TParamType.Memory);
                // Sets the mute buttons for the detected sides through CollapseSide.
                control.SetBinauralView();
            }
            catch
            {
                MessageBox.Show("SetDataBinding(): Failed to set data binding for ucFitting control.");
            }
            TAppLog.LogMessage("ucFitting.SetDataBinding", "End.", TAppLog.LOG_FILENAME);
        }
        /// <summary>
        /// Used to initialize the binding of values of the control with the appviewmodel.
        /// </summary>
        public void SetDataBinding()
        {
            TAppLog.LogMessage("ucFitting.SetDataBinding", "Start.", TAppLog.LOG_FILENAME);
            try
            {
                // Binds both style combo boxes together to the configuration parameter StyleID. It
                // reads this.DataContext, so the static SetDataBinding must already have set it.
                TBindingTools.BindControl(this.DataContext, cbxProductStyleLeft, cbxProductStyleRight, "StyleID", TParamType.Config);
            }
            catch
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control.", "ucFitting"));
            }
            TAppLog.LogMessage("ucFitting.SetDataBinding", "End.", TAppLog.LOG_FILENAME);
        }
       
        #region Private Methods
        private void SetBinauralView()
        {
            // Does nothing until DataContext is set. It expects that DataContext to be the
            // TFittingViewModel assigned by SetDataBinding, because the as cast is followed
            // directly by a member access.
            if (this.DataContext != null)
            {
                TInstrumentDetectedResults detectedResults = (this.DataContext as TFittingViewModel).Fitting.DetectedResults;
                CollapseSide(detectedResults);
            }
        }

        /// <summary>
        /// Used to link some controls visibility of this control to the shared appviewmodel.
        /// </summary>
        /// <param name="control">This control.</param>
        private static void BindControlToVisibility(ucFitting control)
        {
            TAppLog.LogMessage("ucFitting.BindControl", "Start.", TAppLog.LOG_FILENAME);
            TInstrumentDetectedResults detectedResult = control.AppVM.FittingViewModel.Fitting.DetectedResults;
            // Each detected side gets its chart's Visibility bound one-way to IsControlAvailable
            // through a bool-to-visibility converter, both charts for Both. A side that was not
            // detected keeps whatever Visibility or binding it already had.
            if (detectedResult == TInstrumentDetectedResults.Left || detectedResult == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.BindControl",
                    string.Format("Left: control={0}, element={1}, Path=IsControlAvailable.", control.Name, control.chartLeft.Name),
                    TAppLog.LOG_FILENAME);
                Binding bind = new Binding("IsControlAvailable");
                bind.Mode = BindingMode.OneWay;
                bind.Source = control.AppViewModel.FittingViewModel;
                TBoolToVisibilityConverter converter = new TBoolToVisibilityConverter();
                bind.Converter = converter;
                control.chartLeft.SetBinding(UserControl.VisibilityProperty, bind);
            }
            if (detectedResult == TInstrumentDetectedResults.Right || detectedResult == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.BindControl",
                    string.Format("Right: control={0}, element={1}, Path=IsControlAvailable.", control.Name, control.chartRight.Name),
                    TAppLog.LOG_FILENAME);
                Binding bind = new Binding("IsControlAvailable");
                bind.Mode = BindingMode.OneWay;
                bind.Source = control.AppViewModel.FittingViewModel;
                TBoolToVisibilityConverter converter = new TBoolToVisibilityConverter();
                bind.Converter = converter;
                control.chartRight.SetBinding(UserControl.VisibilityProperty, bind);
            }
            TAppLog.LogMessage("ucFitting.BindControl", "End.", TAppLog.LOG_FILENAME);
        }
        /// <summary>
        /// Used to link visibility of one control (containing this control) to the shared appviewmodel.
        /// </summary>
        /// <param name="control">Dependent control.</param>
        /// <param name="element">Control containing this control.</param>
        private static void BindControlToVisibility(ucFitting control, ucFittingChart element)
        {
            TAppLog.LogMessage("ucFitting.BindControlToVisibility", "Start.", TAppLog.LOG_FILENAME);
            TInstrumentDetectedResults detectedResult = control.AppVM.FittingViewModel.Fitting.DetectedResults;
            TAppLog.LogMessage("ucFitting.BindControlToVisibility",
                        string.Format("Left: control={0}, element={1}, BindTo=Visibility, Path=AppVM.FittingViewModel.IsControlAvailable.", control.Name, element.Name),
                        TAppLog.LOG_FILENAME);
            // Unlike the one-argument overload, this binds the given element whatever
            // DetectedResults holds. Each call creates a new binding and converter, replacing any
            // earlier binding on that element's Visibility.
            Binding bind = new Binding("IsControlAvailable");
            bind.Mode = BindingMode.OneWay;
            bind.Source = control.AppVM.FittingViewModel;
            TBoolToVisibilityConverter converter = new TBoolToVisibilityConverter();
            bind.Converter = converter;
            element.SetBinding(Grid.VisibilityProperty, bind);
            TAppLog.LogMessage("ucFitting.BindControlToVisibility", "End.", TAppLog.LOG_FILENAME);
        }

        private static void BindControlToRequiredUIRefresh(ucFitting control)
        {
            TAppLog.LogMessage("ucFitting.BindControlToRequiredUIRefresh", "Start.", TAppLog.LOG_FILENAME);
            TInstrumentDetectedResults detectedResult = control.AppViewModel.FittingViewModel.Fitting.DetectedResults;
            TAppLog.LogMessage("ucFitting.BindControlToRequiredUIRefresh",
                string.Format("Right: control={0}, Path=IsControlAvailable.", control.Name),
                TAppLog.LOG_FILENAME);
            // RequireUIRefresh mirrors IsControlAvailable one-way. Its change callback drives
            // UpdateControls, so every flip of IsControlAvailable, to true as well as to false,
            // refreshes the whole control.
            Binding bind = new Binding("IsControlAvailable");
            bind.Mode = BindingMode.OneWay;
            bind.Source = control.AppViewModel.FittingViewModel;
            control.SetBinding(ucFitting.RequireUIRefreshProperty, bind);
            TAppLog.LogMessage("ucFitting.BindControlToRequiredUIRefresh", "End.", TAppLog.LOG_FILENAME);
        }

        /// <summary>
        /// Defaults to false. The callback runs only on a real change of value, so identical
        /// repeated notifications from IsControlAvailable do not rerun UpdateControls.
        /// </summary>
        public static readonly DependencyProperty RequireUIRefreshProperty = DependencyProperty.Register("RequireUIRefresh", typeof(bool), typeof(ucFitting), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnRequireUIRefreshPropertyChanged)));
        public bool RequireUIRefresh
        {
            get { return (bool)GetValue(RequireUIRefreshProperty); }
            set { SetValue(RequireUIRefreshProperty, value); }
        }
        private static void OnRequireUIRefreshPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.OnRequireUIRefreshPropertyChanged", "Start.", TAppLog.LOG_FILENAME);
            // The source is always a ucFitting, because the property is registered for this type
            // alone.
            ucFitting control = source as ucFitting;
            TAppLog.LogMessage("ucFitting.OnRequireUIRefreshPropertyChanged", "Call UpdateControls().", TAppLog.LOG_FILENAME);
            control.UpdateControls();
            TAppLog.LogMessage("ucFitting.OnRequireUIRefreshPropertyChanged", "End.", TAppLog.LOG_FILENAME);
        }

        #endregion
        #region Constructors - Public Methods
        /// <summary>
        /// Constructor to initialize the fitting of a client.
        /// This would create the window relative to the fitting details.
        /// </summary>
        public ucFitting()
        {
            TAppLog.LogMessage("ucFitting.Constructor", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.Constructor", "Call InitializeComponents.", TAppLog.LOG_FILENAME);
            // InitializeComponent must run first. chartLeft and chartRight are created by it, and
            // PopulateFittingCharts then initializes their data series.
            InitializeComponent();
            TAppLog.LogMessage("ucFitting.Constructor", "Call PopulateFittingCharts.", TAppLog.LOG_FILENAME);
            PopulateFittingCharts();
            // Binaural switches
            AddHandler(ezFIT.Fitting.Controls.ucBinauralIPadSwitch.CheckedLeftEvent, new RoutedEventHandler(RouteToggleSwitchLeft));
            AddHandler(ezFIT.Fitting.Controls.ucBinauralIPadSwitch.CheckedRightEvent, new RoutedEventHandler(RouteToggleSwitchRight));
            TAppLog.LogMessage("ucFitting.Constructor", "End.", TAppLog.LOG_FILENAME);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The buttons are collapsed first because ActivateFactorySettings toggles them.
            // Starting from Collapsed, users with Engineering, Developer, Manufacturing or
            // RealEarMeasurement rights see factory settings and instrument parameters. Users with
            // only FactorySettings rights see the factory button. btnInitialFitInfo stays
            // collapsed in every case.
            btnFactorySettings.Visibility = Visibility.Collapsed;
            btnInstrumentParams.Visibility = Visibility.Collapsed;
            btnInitialFitInfo.Visibility = Visibility.Collapsed;
            ActivateFactorySettings();
        }
        private void tabQuickAdjustments_Loaded(object sender, RoutedEventArgs e)
        {
            // With two devices, showing the quick adjustments tab switches fitting to binaural.
            // From then on, memory tab changes are mirrored to both sides and a mute click acts on
            // both.
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
                AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
        }
        private void AssignFittingEvents()
        {
            TAppLog.LogMessage("ucFitting.tabQuickAdjustments_Loaded", "Setup event handlers: FittingVM.Fitting.OnChartDataChanged...", TAppLog.LOG_FILENAME);
            // Each handler is removed before it is added, so calling this on every connect or
            // simulation leaves exactly one subscription. Removing a handler that was never
            // subscribed does nothing.
            AppVM.FittingViewModel.Fitting.OnResponseCurveChange -= new TFittingModule.OnNotifyHandler(ChartData_OnResponseCurveEvent);
            AppVM.FittingViewModel.Fitting.OnTargetCurveChange -= new TFittingModule.OnNotifyHandler(ChartData_OnTargetDataEvent);
            AppVM.FittingViewModel.Fitting.OnMemoryChange -= new TFittingModule.OnNotifyHandler(Instrument_OnMemoryChange);
            AppVM.FittingViewModel.Fitting.OnAfterAutoDetect -= new TFittingModule.OnNotifyHandler(Instrument_AfterAutoDetect);
            AppVM.FittingViewModel.Fitting.OnResponseCurveChange += new TFittingModule.OnNotifyHandler(ChartData_OnResponseCurveEvent);
            AppVM.FittingViewModel.Fitting.OnTargetCurveChange += new TFittingModule.OnNotifyHandler(ChartData_OnTargetDataEvent);
            AppVM.FittingViewModel.Fitting.OnMemoryChange += new TFittingModule.OnNotifyHandler(Instrument_OnMemoryChange);
            AppVM.FittingViewModel.Fitting.OnAfterAutoDetect += new TFittingModule.OnNotifyHandler(Instrument_AfterAutoDetect);
        }
        private void lblInstrumentSetup_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each click on the setup label toggles the extra buttons for privileged users; see
            // ActivateFactorySettings for the rules.
            ActivateFactorySettings();
        }
        private void ActivateFactorySettings()
        {
            // Privileged users get a show/hide toggle for both buttons, and the state of the
            // factory button alone decides the direction. Manufacturing is listed in both
            // conditions, so it always takes this first, toggling branch. A user with only
            // FactorySettings rights can make the factory button visible but never hide it.
            if (AppViewModel.AppPermissionList.IsValid(TAppPermissionType.Engineering)
                || AppViewModel.AppPermissionList.IsValid(TAppPermissionType.Developer)
                || AppViewModel.AppPermissionList.IsValid(TAppPermissionType.Manufacturing)
                || AppViewModel.AppPermissionList.IsValid(TAppPermissionType.RealEarMeasurement))
            {
                if (btnFactorySettings.Visibility == Visibility.Collapsed)
                {
                    btnFactorySettings.Visibility = Visibility.Visible;
                    btnInstrumentParams.Visibility = Visibility.Visible;
                }
                else
                {
                    btnFactorySettings.Visibility = Visibility.Collapsed;
                    btnInstrumentParams.Visibility = Visibility.Collapsed;
                }
            }
            else if (AppViewModel.AppPermissionList.IsValid(TAppPermissionType.FactorySettings)
                || AppViewModel.AppPermissionList.IsValid(TAppPermissionType.Manufacturing))
            {
                btnFactorySettings.Visibility = Visibility.Visible;
            }
        }

        public void SetButtonVisibility()
        {
            // Nothing changes until DataContext is set. Each feature button below is collapsed
            // first, then shown when the parameter it needs exists on a detected device. Left
            // checks HI[0], Right checks HI[1], Both needs it on either, and any other result
            // leaves the button collapsed.
            if (this.DataContext != null)
            {
                // Fine adjustment buttons look only at the device ValidSide names, not at both
                // sides.
                TSide numSide = this.ValidSide;
                // Quick adjustments
                pnlQuickAdjustments.SetButtonVisibility();

                // Fine adjustments
                if (null != HI[(int)numSide].Parameters)
                {
                    // Coupling needs tubing, vent and dome size parameters all present. Indicators
                    // need both the low battery warning and the switch tone. The gain/equalizer
                    // button needs Matrix_gain. Nothing here runs when that side has no
                    // Parameters.
                    btnCoupling.IsEnabled = (HI[(int)numSide].Parameters[TParamName.TubingSize] != null
                        && HI[(int)numSide].Parameters[TParamName.VentSize] != null
                        && HI[(int)numSide].Parameters[TParamName.DomeSize] != null);
                    btnIndicators.IsEnabled = (HI[(int)numSide].Parameters[TParamName.Low_Batt_Warning] != null && HI[(int)numSide].Parameters[TParamName.Switch_Tone] != null);
                    btnGainEqualizers.Visibility = System.Windows.Visibility.Collapsed;
                    if (null != HI[(int)numSide].Parameters[TParamName.Matrix_gain])
                        btnGainEqualizers.Visibility = System.Windows.Visibility.Visible;
                }                
                // Soft touch needs the MemoryTap configuration parameter and a SoftTouch custom
                // value of 1 on the same device. Because && stops at the first false test,
                // SoftTouch is read only when MemoryTap exists.
                btnSoftTouch.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersConfig["MemoryTap"] != null && HI[0].ParametersCustom["SoftTouch"].Value == 1)
                            btnSoftTouch.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersConfig["MemoryTap"] != null && HI[1].ParametersCustom["SoftTouch"].Value == 1)
                            btnSoftTouch.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if ((HI[0].ParametersConfig["MemoryTap"] != null && HI[0].ParametersCustom["SoftTouch"].Value == 1)
                            || (HI[1].ParametersConfig["MemoryTap"] != null && HI[1].ParametersCustom["SoftTouch"].Value == 1)
                            )
                            btnSoftTouch.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnSoftTouch.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // Manual controls need ExternalVC to exist and be marked visible. The nested ifs
                // read IsVisible only after the null test has passed.
                btnManualControls.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersConfig["ExternalVC"] != null)
                            if (HI[0].ParametersConfig["ExternalVC"].IsVisible)
                                btnManualControls.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersConfig["ExternalVC"] != null)
                            if (HI[1].ParametersConfig["ExternalVC"].IsVisible)
                                btnManualControls.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if ((HI[0].ParametersConfig["ExternalVC"] != null && HI[0].ParametersConfig["ExternalVC"].IsVisible)
                            || (HI[1].ParametersConfig["ExternalVC"] != null && HI[1].ParametersConfig["ExternalVC"].IsVisible))
                            btnManualControls.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnManualControls.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // Frequency cut-off follows the Low_Cut memory parameter of the detected side or
                // sides.
                btnFreqCutOff.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersMemory["Low_Cut"] != null)
                            btnFreqCutOff.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersMemory["Low_Cut"] != null)
                            btnFreqCutOff.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if (HI[0].ParametersMemory["Low_Cut"] != null || HI[1].ParametersMemory["Low_Cut"] != null)
                            btnFreqCutOff.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnFreqCutOff.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // Adaptive appears when feedback cancellation or noise reduction exists and is
                // visible. For Both, any one of the four tests is enough.
                btnAdaptive.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if ((HI[0].ParametersMemory["FBC_Enable"] != null && HI[0].ParametersMemory["FBC_Enable"].IsVisible)
                            || (HI[0].ParametersMemory["Noise_Reduction"] != null && HI[0].ParametersMemory["Noise_Reduction"].IsVisible))
                            btnAdaptive.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if ((HI[1].ParametersMemory["FBC_Enable"] != null && HI[1].ParametersMemory["FBC_Enable"].IsVisible)
                            || (HI[1].ParametersMemory["Noise_Reduction"] != null && HI[1].ParametersMemory["Noise_Reduction"].IsVisible))
                            btnAdaptive.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if ((HI[0].ParametersMemory["FBC_Enable"] != null && HI[0].ParametersMemory["FBC_Enable"].IsVisible)
                            || (HI[1].ParametersMemory["FBC_Enable"] != null && HI[1].ParametersMemory["FBC_Enable"].IsVisible)
                            || (HI[0].ParametersMemory["Noise_Reduction"] != null && HI[0].ParametersMemory["Noise_Reduction"].IsVisible)
                            || (HI[1].ParametersMemory["Noise_Reduction"] != null && HI[1].ParametersMemory["Noise_Reduction"].IsVisible))
                            btnAdaptive.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnAdaptive.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // Startup follows the PowerOnDelay configuration parameter.
                btnStartup.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersConfig["PowerOnDelay"] != null)
                            btnStartup.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersConfig["PowerOnDelay"] != null)
                            btnStartup.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if (HI[0].ParametersConfig["PowerOnDelay"] != null || HI[1].ParametersConfig["PowerOnDelay"] != null)
                            btnStartup.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnStartup.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // In-situ verification needs a device that can play tones. The permission test
                // after the switch overrides it: without RealEarMeasurement rights the button
                // stays collapsed even when a device supports tones.
                btnInSituVerification.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].IsPlayToneSupported())
                            btnInSituVerification.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].IsPlayToneSupported())
                            btnInSituVerification.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if (HI[0].IsPlayToneSupported() || HI[1].IsPlayToneSupported())
                            btnInSituVerification.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnInSituVerification.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                if (!AppViewModel.AppPermissionList.IsValid(TAppPermissionType.RealEarMeasurement))
                    btnInSituVerification.Visibility = System.Windows.Visibility.Collapsed;

                // Datalog follows the Datalog configuration parameter.
                btnDatalog.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersConfig["Datalog"] != null)
                            btnDatalog.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersConfig["Datalog"] != null)
                            btnDatalog.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if (HI[0].ParametersConfig["Datalog"] != null || HI[1].ParametersConfig["Datalog"] != null)
                            btnDatalog.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnDatalog.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }

                // Wireless follows the wireless address configuration parameter.
                btnWireless.Visibility = System.Windows.Visibility.Collapsed;
                switch (DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        if (HI[0].ParametersConfig[TParamName.P_WA_WIRELESS_ADDRESS_] != null)
                            btnWireless.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Right:
                        if (HI[1].ParametersConfig[TParamName.P_WA_WIRELESS_ADDRESS_] != null)
                            btnWireless.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        if(HI[0].ParametersConfig[ TParamName.P_WA_WIRELESS_ADDRESS_] != null || HI[1].ParametersConfig[TParamName.P_WA_WIRELESS_ADDRESS_] != null)
                            btnWireless.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        btnWireless.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }             

                // Fitting method is offered whenever DataContext is set, whatever the devices
                // support.
                btnFittingMethod.Visibility = Visibility.Visible;
            }
        }
        public void SetButtonState()
        {
            // Only the quick adjustments panel has button state to refresh, and only once
            // DataContext exists.
            if (this.DataContext != null)
            {
                pnlQuickAdjustments.SetButtonState();
            }
        }
        // Style
        private void cbxProductStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while LoadInstrumentStyles fills the boxes. Only a user's choice, or the
            // mirrored selection made below, writes a style.
            if (m_LoadingInstrumentStyles == false)
            {
                // The side comes from the sender's name. Any name containing Right is the right
                // box, and every other name is the left box.
                string sname = ((ComboBox)sender).Name;
                TFittingSide side = TFittingSide.Left;
                if (sname.Contains("Right"))
                    side = TFittingSide.Right;
                if (null != AppVM.FittingViewModel.Fitting.Instruments[(int)side].ParametersCustom)
                {
                    ushort newstyle = 0;
                    // No selection (index -1) is written as style 0. Otherwise the index itself
                    // becomes the style value, which works because LoadInstrumentStyles adds items
                    // in the order of StyleID's DisplayValues.
                    if (((ComboBox)sender).SelectedIndex < 0)
                        newstyle = 0;
                    else
                        newstyle = (ushort)(((ComboBox)sender).SelectedIndex);
                    // The order is: write StyleID, read the device again, refresh environments,
                    // reset the fitting solution to the active instrument's style, then close
                    // every open panel.
                    AppVM.FittingViewModel.Fitting.Instruments[(int)side].ParametersCustom["StyleID"].Value = newstyle;
                    AppVM.FittingViewModel.Fitting.Instruments[(int)side].Read(true, true);
                    ctrlEnvironments.UpdateControls();
                    AppVM.FittingViewModel.FittingSolution.Reset(AppVM.FittingViewModel.Fitting.ActiveInstrument.Style);
                    CloseAllOpenPanels();

                    // Mirroring for linked instruments. The outer call sets _UpdatingLinking and
                    // copies the index to the other box, whose SelectionChanged runs this handler
                    // again for that side. The nested call writes the same style, finds the flag
                    // set and clears it instead of mirroring back. Example: linked, index 2 picked
                    // on the left box gives left style 2, then right box index 2 and right style
                    // 2.
                    if (AppVM.FittingViewModel.Fitting.InstrumentsLinked
                        && !_UpdatingLinking)
                    {
                        _UpdatingLinking = true;
                        switch (side)
                        {
                            case TFittingSide.Left: // Copy left to right
                                cbxProductStyleRight.SelectedIndex = (int)newstyle;
                                break;
                            case TFittingSide.Right: // Copy right to left
                                cbxProductStyleLeft.SelectedIndex = (int)newstyle;
                                break;
                        }
                        msgUserNotification.SendUserNotification(Localization.Resources.rsInstrumentNeedsAutofittingAfterStyleChange, Localization.Resources.rsProductStyle, MessageBoxImage.Warning, 5, VerticalAlignment.Center);
                    }
                    else if (_UpdatingLinking)
                        _UpdatingLinking = false;
                    // Unlinked changes always warn. A linked change warns once, from the outer
                    // call, so the user sees one notification per choice.
                    if (!AppVM.FittingViewModel.Fitting.InstrumentsLinked)
                        msgUserNotification.SendUserNotification(Localization.Resources.rsInstrumentNeedsAutofittingAfterStyleChange, Localization.Resources.rsProductStyle, MessageBoxImage.Warning, 5, VerticalAlignment.Center);
                }
            }
        }
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.UserControl_SizeChanged", "Start.", TAppLog.LOG_FILENAME);
            // Runs on every size change so the charts stay square inside their borders.
            AdjustFittingChartDimensions();
            TAppLog.LogMessage("ucFitting.UserControl_SizeChanged", "End.", TAppLog.LOG_FILENAME);
        }
        private void AdjustFittingChartDimensions()
        {
            // Each chart is first capped at its border's height. The shorter side of the left
            // border then decides which branch runs for both charts. Example: left border 600×400
            // gives both heights from their borders' heights, about 400. A 300×500 border gives
            // heights from the widths. An exactly square border runs neither branch, and the
            // earlier height stays unless it was capped.
            if (chartLeft.ActualHeight > borderChartLeft.ActualHeight)
                chartLeft.Height = borderChartLeft.ActualHeight;
            if (chartRight.ActualHeight > borderChartRight.ActualHeight)
                chartRight.Height = borderChartRight.ActualHeight;
            if (borderChartLeft.ActualWidth > borderChartLeft.ActualHeight)
            {
                chartLeft.Height = borderChartLeft.ActualHeight;
                chartRight.Height = borderChartRight.ActualHeight;
            }
            if (borderChartLeft.ActualHeight > borderChartLeft.ActualWidth)
            {
                chartLeft.Height = borderChartLeft.ActualWidth;
                chartRight.Height = borderChartRight.ActualWidth;
            }
            // Widths copy the heights, so whatever height a chart ends up with, it is drawn
            // square.
            chartLeft.Width = chartLeft.Height;
            chartRight.Width = chartRight.Height;
        }

        #endregion
        #region Fitting Charts
        /// <summary>
        /// Initialize and populate fitting charts.
        /// </summary>
        private void PopulateFittingCharts()
        {
            TAppLog.LogMessage("ucFitting.PopulateFittingCharts", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.PopulateFittingCharts", 
                "Initialized: Audiogram, TargetSoft, TargetAvg, TargetLoud, InputResponseSoft, InputResponseAvg, InputResponseLoud.", 
                TAppLog.LOG_FILENAME);
            // Both charts get the same three initializations, in the same order, before any device
            // is known. Later draws go into the series prepared here.
            chartLeft.InitializeAudiogramData();
            chartLeft.InitializeTargetCurvesData();
            chartLeft.InitializeResponseCurvesData();
            chartRight.InitializeAudiogramData();
            chartRight.InitializeTargetCurvesData();
            chartRight.InitializeResponseCurvesData();
            TAppLog.LogMessage("ucFitting.PopulateFittingCharts", "End.", TAppLog.LOG_FILENAME);
        }
        private void UpdateChartResponseCurves(TFittingSide ASide, TCurveTypes a_CurveType = TCurveTypes.Both)
        {
            TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "Start.", TAppLog.LOG_FILENAME);
            // Picks the chart data and chart for the side; any value other than Right falls to
            // Left. It then redraws targets, responses, or both, with targets first. Nothing is
            // drawn when that side's chart data is null.
            TFittingChartData FittingData = null;
            ucFittingChart chart;
            switch (ASide)
            {
                case TFittingSide.Right:
                    TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "Right.", TAppLog.LOG_FILENAME);
                    FittingData = AppVM.FittingViewModel.Fitting.ChartDataRight;
                    chart = chartRight;

                    // For the right side only, and only with RealEarMeasurement rights and enough
                    // series on the right chart, series 7 and 8 of the right chart are refilled
                    // with the points of the left chart's series 6 and 2. The points are those the
                    // left chart holds now. Callers that redraw both sides do Left first.
                    if (AppViewModel.AppPermissionList.IsValid(TAppPermissionType.RealEarMeasurement)
                        && chart.chartFitting.Model.Series.Count > 7)
                    {
                        ((OxyPlot.Series.LineSeries)chart.chartFitting.Model.Series[7]).Points.Clear();
                        ((OxyPlot.Series.LineSeries)chart.chartFitting.Model.Series[7]).Points.AddRange(
                            ((OxyPlot.Series.LineSeries)chartLeft.chartFitting.Model.Series[6]).Points);
                        ((OxyPlot.Series.LineSeries)chartRight.chartFitting.Model.Series[8]).Points.Clear();
                        ((OxyPlot.Series.LineSeries)chartRight.chartFitting.Model.Series[8]).Points.AddRange(((OxyPlot.Series.LineSeries)chartLeft.chartFitting.Model.Series[2]).Points);
                    }
                    break;
                default:
                case TFittingSide.Left:
                    TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "Left.", TAppLog.LOG_FILENAME);
                    FittingData = AppVM.FittingViewModel.Fitting.ChartDataLeft;
                    chart = chartLeft;
                    break;
            }
            if (null != FittingData)
            {
                // Annotations are cleared only for real devices; in simulation they remain on the
                // chart across redraws.
                if (AppVM.FittingViewModel.Fitting.IsSimulation)
                {
                }
                else
                {
                    chart.ClearAnnotation();
                }
                if (a_CurveType == TCurveTypes.TargetCurves || a_CurveType == TCurveTypes.Both)
                {
                    TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "Update chart.", TAppLog.LOG_FILENAME);
                    // Targets are recomputed with the detection result before they are drawn, so
                    // they follow which sides are present.
                    FittingData.UpdateTargetCurves(AppVM.FittingViewModel.Fitting.DetectedResults);
                    chart.DrawChartSeries(FittingData, TCurveTypes.TargetCurves);
                }
                if (a_CurveType == TCurveTypes.ReponseCurves || a_CurveType == TCurveTypes.Both)
                {
                    TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "Update chart.", TAppLog.LOG_FILENAME);
                    // Responses are recomputed from the fitting data and drawn without touching
                    // the target series.
                    FittingData.UpdateResponseCurves();
                    chart.DrawChartSeries(FittingData, TCurveTypes.ReponseCurves);
                }
            }
            TAppLog.LogMessage("ucFitting.UpdateChartResponseCurves", "End.", TAppLog.LOG_FILENAME);
        }
        private void chart_OnInternalResponseCurveUpdate(object sender, EventArgs e)
        {
            // The side comes from the sender's name. The drag displacement's X is multiplied by
            // 1000 and rounded away from zero to an integer frequency, and Y is truncated toward
            // zero. Example: a displacement of (0.0625, -3.7) calls UpdateEQs(63, -3). HI is
            // indexed by (int)side, so TSide's values must match the HI order.
            string name = ((ucFittingChart)sender).Name;
            TSide side = name.Contains("Right") ? TSide.Right : TSide.Left;
            int freq = 0;
            switch (side)
            {
                case TSide.Left:
                    freq = (int)Math.Round((double)chartLeft.SelectedPointDragDisplacement.X * 1000, 0, MidpointRounding.AwayFromZero);
                    HI[(int)side].UpdateEQs(freq, (int)chartLeft.SelectedPointDragDisplacement.Y);
                    break;
                case TSide.Right:
                    freq = (int)Math.Round((double)chartRight.SelectedPointDragDisplacement.X * 1000, 0, MidpointRounding.AwayFromZero);
                    HI[(int)side].UpdateEQs(freq, (int)chartRight.SelectedPointDragDisplacement.Y);
                    break;
            }
        }
        private void ChartData_OnResponseCurveEvent(object sender, TInstrumentEventArgs e)
        {
            // Redraws only the response curves of the side that reported, and only for an event
            // without circuit error. Events with an error, or from any other ear side, are
            // ignored.
            if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Left)
            {
                UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.ReponseCurves);
            }
            else if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Right)
            {
                UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.ReponseCurves);
            }
        }
        public void ChartData_OnTargetDataEvent(object sender, TInstrumentEventArgs e)
        {
            // The same rule as the response handler, but only target curves are redrawn. This
            // handler is public, so callers outside this control can trigger it too.
            if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Left)
            {
                UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.TargetCurves);
            }
            else if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Right)
            {
                UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.TargetCurves);
            }
        }
        private double[] ChartSeriesToArray(TChartSeries ASeries, int TargetArrLength = 10)
        {
            // With ten or more points it returns the Y values of the first ten and ignores
            // TargetArrLength. With fewer points it returns TargetArrLength entries, all -1, so a
            // partial series is never used. Example: 12 points give the Y of points 0 to 9; 7
            // points with length 10 give ten values of -1.
            if (ASeries.Count > 9)
            {
                return new double[] { ASeries[0].Y, ASeries[1].Y, ASeries[2].Y, ASeries[3].Y, ASeries[4].Y, ASeries[5].Y, ASeries[6].Y, ASeries[7].Y, ASeries[8].Y, ASeries[9].Y };
            }
            else
            {
                double[] result = new double[TargetArrLength];
                for (int x = 0; x < result.Length; x++) { result[x] = -1; }
                return result;
            }
        }
        public void CopyFittingChartToClipboard(TSide aSide)
        {
            // The chart is rendered to a 450×450 bitmap with a white background in the temp
            // folder, named after the side (for example fittingchart-Left.bmp). The image is then
            // loaded back and placed on the clipboard through the Windows Forms API. Only Left and
            // Right write the file.
            string imagefile = System.IO.Path.Combine(TFileUtils.GetSpecialFolder("{tmp}"), string.Format("fittingchart-{0}.bmp", aSide));
            switch (aSide)
            {
                case TSide.Left:
                    chartLeft.chartFitting.SaveBitmap(imagefile, 450, 450, OxyPlot.OxyColors.White);
                    break;
                case TSide.Right:
                    chartRight.chartFitting.SaveBitmap(imagefile, 450, 450, OxyPlot.OxyColors.White);
                    break;
            }
            // The using block disposes the image loaded from the file as soon as the clipboard
            // call returns.
            using (var image = System.Drawing.Image.FromFile(imagefile))
            {
                System.Windows.Forms.Clipboard.SetImage(image);
            }
        }
        #endregion
        #region Copy Fitting Levels
        private void btnShowCurves_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnShowCurves_Click", string.Format("Activating chart curves panel based on button {0}.", ((Button)sender).Name), TAppLog.LOG_FILENAME);
            // Routing is by the button's Name through SelectScreen, so btnShowCurves must keep
            // that name.
            ActivateFittingPanel((Button)sender);
        }
        private void OnPanelClose_ChartCurves(object sender, EventArgs ev)
        {
            // Closing the curves panel redraws targets and responses on both charts, left first,
            // so the right chart's copied left series are current.
            UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.Both);
            UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.Both);
        }
        private void OnChangedCurveSelection_ChartCurves(object sender, EventArgs e)
        {
            // A new curve selection redraws both charts completely, in the same left-then-right
            // order.
            UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.Both);
            UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.Both);
        }
        private void OnRefreshTargetChartCurves(object sender, EventArgs ev)
        {
            // Only target curves are redrawn when the fitting method panel reports changed
            // targets; response series stay as drawn.
            UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.TargetCurves);
            UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.TargetCurves);
        }
        #endregion
        #region Instrument Connection Events
        public void AutoDetectEvent(object sender, TInstrumentEventArgs e)
        {
        }
        public void AfterAutoDetectEvent(object sender, TInstrumentEventArgs e)
        {
        }
        private void Instrument_AfterAutoDetect(object sender, TInstrumentEventArgs e)
        {
        }
        #endregion

        #region Instrument

        /// <summary>
        /// Set while cbxProductStyle_SelectionChanged mirrors a style into the other box, so the
        /// nested call for that box does not mirror back.
        /// </summary>
        private bool _UpdatingLinking = false;
        private void UpdateControls()
        {          
            // Runs from RequireUIRefresh and after simulation. Each detected side gets its border
            // colours, product name, style box and chart arrays, and then shared steps refresh
            // descriptions, previews, saved curves, environments, memory tabs and mute buttons. An
            // unknown product on either side returns at once and skips everything after it,
            // including the right side when the left one failed.
            TAppLog.LogMessage("ucFitting.UpdateControls", "Start.", TAppLog.LOG_FILENAME);
            #region Left/Right Instrument Information, Controls, and Product Preview

            #region Left
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Left
                || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.UpdateControls", "Left.", TAppLog.LOG_FILENAME);
                // Border colours: left only gives both SteelBlue, right only gives both Crimson,
                // and both gives left SteelBlue with right Crimson. For Both, the left and right
                // blocks set the same pair.
                if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Left)
                {
                    borderChartLeft.BorderBrush = Brushes.SteelBlue;
                    borderChartRight.BorderBrush = Brushes.SteelBlue;
                }
                else
                {
                    borderChartLeft.BorderBrush = Brushes.SteelBlue;
                    borderChartRight.BorderBrush = Brushes.Crimson;
                }

                // Check first if the instrument is supported by the current software version.
                if (null != AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDLeft])
                {
                    // A product ID missing from the product list means this software cannot handle
                    // the device. The name reads undefined, the user is told an upgrade is needed,
                    // and the method stops here.
                    lblProductNameLeft.Text = AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDLeft].Name;
                }
                else
                {
                    lblProductNameLeft.Text = Localization.Resources.rsUndefined;
                    DisplayMsgInstrumentNotSupported();
                    return;
                }
                // Style is picked by hand only in simulation. The box is filled with the side's
                // StyleID choices before it is shown; with a real device the box is collapsed.
                if (AppVM.FittingViewModel.Fitting.IsSimulation)
                {
                    LoadInstrumentStyles(TSide.Left);
                    cbxProductStyleLeft.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    cbxProductStyleLeft.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Populate left chart data.
                chartLeft.Audiogram = new double[] { 20.00, 20.00, 20.00, 20.00, 30.00, 30.00, 30.00, 30.00, 30.00, 40.00 };
                // Targets are copied from the side's chart data with one slot per TFreq10 member,
                // and -1 fills every slot when the series is too short. The audiogram set just
                // above is the same literal array for both sides, not read from the fitting data.
                chartLeft.TargetSoft = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataLeft.TargetSoft, Enum.GetValues(typeof(TFreq10)).Length);
                chartLeft.TargetAvg = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataLeft.TargetAvg, Enum.GetValues(typeof(TFreq10)).Length);
                chartLeft.TargetLoud = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataLeft.TargetLoud, Enum.GetValues(typeof(TFreq10)).Length);
                chartLeft.Visibility = Visibility.Visible;
            }
            #endregion

            #region Right
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Right
                || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.UpdateControls", "Right.", TAppLog.LOG_FILENAME);
                // Same border rules seen from the right side; for Both this repeats the pair the
                // left block already set.
                if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Right)
                {                    
                    borderChartLeft.BorderBrush = Brushes.Crimson;
                    borderChartRight.BorderBrush = Brushes.Crimson;
                }
                else
                {
                    borderChartLeft.BorderBrush = Brushes.SteelBlue;
                    borderChartRight.BorderBrush = Brushes.Crimson;
                }

                // Check first if the instrument is supported by the current software version.
                if (null != AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDRight])
                {
                    lblProductNameRight.Text = AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDRight].Name;
                }
                else
                {
                    // As on the left, an unknown right product stops the refresh before any of the
                    // shared steps below.
                    lblProductNameRight.Text = Localization.Resources.rsUndefined;
                    DisplayMsgInstrumentNotSupported();
                    return;
                }
                // The right style box follows the same simulation-only rule as the left one.
                if (AppVM.FittingViewModel.Fitting.IsSimulation)
                {
                    LoadInstrumentStyles(TSide.Right);
                    cbxProductStyleRight.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    cbxProductStyleRight.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Populate right chart data.
                chartRight.Audiogram = new double[] { 20.00, 20.00, 20.00, 20.00, 30.00, 30.00, 30.00, 30.00, 30.00, 40.00 };
                // Right targets are built exactly like the left ones, from ChartDataRight.
                chartRight.TargetSoft = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataRight.TargetSoft, Enum.GetValues(typeof(TFreq10)).Length);
                chartRight.TargetAvg = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataRight.TargetAvg, Enum.GetValues(typeof(TFreq10)).Length);
                chartRight.TargetLoud = ChartSeriesToArray(((TFittingViewModel)this.DataContext).Fitting.ChartDataRight.TargetLoud, Enum.GetValues(typeof(TFreq10)).Length);
                chartRight.Visibility = Visibility.Visible;
            }
            #endregion

            // These shared steps run once, after both side blocks, using the detection result of
            // the fitting module.
            UpdateProductDescription();
            UpdateProductView(AppVM.FittingViewModel.Fitting.DetectedResults);
            LoadSavedCurves();
            #endregion

            // Environments are refreshed, reloaded from the devices and cleared of autofit
            // selections before the fifth memory tab's visibility is recomputed.
            ctrlEnvironments.UpdateControls();
            ctrlEnvironments.LoadEnvironmentsFromInstruments();
            ctrlEnvironments.UnselectAutofitMemoriesAll();
            UpdateMemoryTabsVisibility();

            // Finally, the mute buttons are set for the detected sides.
            SetBinauralView();
            TAppLog.LogMessage("ucFitting.UpdateControls", "End.", TAppLog.LOG_FILENAME);
        }
        private void LoadSavedCurves()
        {
            // Four display flags come from the read-write configuration. bool.Parse accepts only
            // the texts True or False, in any case, and throws on anything else. Nothing here
            // catches that exception.
            bool inputrespsoft = bool.Parse(TAppSettings.GetValueFromReadWriteConfigFile("chkInputRespSoft", "ezFIT"));
            bool inputrespavg = bool.Parse(TAppSettings.GetValueFromReadWriteConfigFile("chkInputRespAvg", "ezFIT"));
            bool inputresploud = bool.Parse(TAppSettings.GetValueFromReadWriteConfigFile("chkInputRespLoud", "ezFIT"));
            bool outputresp = bool.Parse(TAppSettings.GetValueFromReadWriteConfigFile("chkOutputResp90", "ezFIT"));
            // Both charts receive the same four flags, and then each detected side is fully
            // redrawn, left before right.
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Left
                    || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                chartLeft.DisplayInputResponseSoft = inputrespsoft;
                chartLeft.DisplayInputResponseAvg = inputrespavg;
                chartLeft.DisplayInputResponseLoud = inputresploud;
                chartLeft.DisplayOutputResponse90 = outputresp;
                UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.Both);
            }
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Right
                    || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                chartRight.DisplayInputResponseSoft = inputrespsoft;
                chartRight.DisplayInputResponseAvg = inputrespavg;
                chartRight.DisplayInputResponseLoud = inputresploud;
                chartRight.DisplayOutputResponse90 = outputresp;
                UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.Both);
            }
        }

        private void UpdateProductDescription()
        {
            // Fills the description labels of each detected side. Like UpdateControls, an unknown
            // product returns at once, so a failing left side also leaves the right labels
            // untouched.
            TAppLog.LogMessage("ucFitting.UpdateProductDescription", "Start.", TAppLog.LOG_FILENAME);
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Left
                    || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.UpdateProductDescription", "Left.", TAppLog.LOG_FILENAME);
                // Check first if the instrument is supported by the current software version.
                if (null != AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDLeft])
                {
                    lblProductNameLeft.Text = AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDLeft].Name;
                }
                else
                {
                    lblProductNameLeft.Text = Localization.Resources.rsUndefined;
                    DisplayMsgInstrumentNotSupported();
                    return;
                }
                // Serial label format: with abbreviation SN and serial 1234 it reads "(SN 1234):
                // ".
                lblProductSerialNumLeft.Text = String.Format("({0} {1}): ", Localization.Resources.rsSerialNumberAbbrev, AppVM.FittingViewModel.Fitting.InstrumentLeft.SerialNumber);
                // In simulation the style is picked in the combo box that UpdateControls shows, so
                // the label is blanked and collapsed. With a real device the label shows StyleID's
                // display text followed by a comma.
                if (AppVM.FittingViewModel.Fitting.IsSimulation)
                {
                    lblProductStyleLeft.Text = "";
                    lblProductStyleLeft.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    lblProductStyleLeft.Text = String.Format("{0}, ", (AppVM.FittingViewModel.Fitting.InstrumentLeft.ParametersCustom["StyleID"].DisplayValue));
                    lblProductStyleLeft.Visibility = System.Windows.Visibility.Visible;
                }
                // The memory access label normally shows the device's access type name, and shows
                // the soft touch label instead when this side has MemoryTap and SoftTouch set to
                // 1.
                string sMemAccessLeft = AppVM.FittingViewModel.Fitting.InstrumentLeft.MemoryAccessTypeName;
                if (IsSoftTouchSupported(TInstrumentDetectedResults.Left))
                    sMemAccessLeft = Localization.Resources.rsSoftTouch;
                lblProductMemAccessLeft.Text = String.Format("{0}: {1}, ", Localization.Resources.rsMemoryAccessAbbrev, sMemAccessLeft);
                // The log line records the current text of every description label for this side,
                // including labels this method does not write.
                TAppLog.LogMessage("ucFitting.UpdateProductDescription", String.Format("Product: {0} {1} Style: [{2}] +Power: [{3}] Max Mem: [{4}] Mem Access: [{5}] ExtVC: [{6}]",
                    lblProductNameLeft.Text, lblProductSerialNumLeft.Text, lblProductStyleLeft.Text, lblProductStylePowerLeft.Text,
                    lblProductMaxMemLeft.Text, lblProductMemAccessLeft.Text, lblProductExternalVCLeft.Text),
                    TAppLog.LOG_FILENAME);
            }
            if (AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Right
                    || AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both)
            {
                TAppLog.LogMessage("ucFitting.UpdateProductDescription", "Right.", TAppLog.LOG_FILENAME);
                // Check first if the instrument is supported by the current software version.
                if (null != AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDRight])
                {
                    lblProductNameRight.Text = AppVM.ProductList[AppVM.FittingViewModel.Fitting.DetectedProductIDRight].Name;
                }
                else
                {
                    lblProductNameRight.Text = Localization.Resources.rsUndefined;
                    DisplayMsgInstrumentNotSupported();
                    return;
                }
                lblProductSerialNumRight.Text = String.Format("({0} {1}): ", Localization.Resources.rsSerialNumberAbbrev, AppVM.FittingViewModel.Fitting.InstrumentRight.SerialNumber);
                // Right labels follow the same rules as the left ones, reading InstrumentRight.
                if (AppVM.FittingViewModel.Fitting.IsSimulation)
                {
                    lblProductStyleRight.Text = "";
                    lblProductStyleRight.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    lblProductStyleRight.Text = String.Format("{0}, ", (AppVM.FittingViewModel.Fitting.InstrumentRight.ParametersCustom["StyleID"].DisplayValue));
                    lblProductStyleRight.Visibility = System.Windows.Visibility.Visible;
                }
                string sMemAccessRight = AppVM.FittingViewModel.Fitting.InstrumentRight.MemoryAccessTypeName;
                // The right-side soft touch test asks only about the right device.
                if (IsSoftTouchSupported(TInstrumentDetectedResults.Right))
                    sMemAccessRight = Localization.Resources.rsSoftTouch;
                lblProductMemAccessRight.Text = String.Format("{0}: {1}, ", Localization.Resources.rsMemoryAccessAbbrev, sMemAccessRight);
                TAppLog.LogMessage("ucFitting.UpdateProductDescription", String.Format("Product: {0} {1} Style: [{2}] +Power: [{3}] Max Mem: [{4}] Mem Access: [{5}] ExtVC: [{6}]",
                    lblProductNameRight.Text, lblProductSerialNumRight.Text, lblProductStyleRight.Text, lblProductStylePowerRight.Text,
                    lblProductMaxMemRight.Text, lblProductMemAccessRight.Text, lblProductExternalVCRight.Text),
                    TAppLog.LOG_FILENAME);
            }
        }
        private void LoadInstrumentStyles(TSide aSide)
        {
            // Raises the loading flag so the Items.Clear and SelectedValue changes below do not
            // reach cbxProductStyle_SelectionChanged as user choices. The finally block clears it
            // even when a lookup throws.
            m_LoadingInstrumentStyles = true;
            try
            {
                switch (aSide)
                {
                    case TSide.Left:
                        cbxProductStyleLeft.Items.Clear();
                        // Items are added in the order of StyleID's DisplayValues. That order is
                        // what lets the selection handler use a combo index as the style value.
                        foreach (String o in AppVM.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["StyleID"].DisplayValues)
                        {
                            cbxProductStyleLeft.Items.Add(o);
                        }
                        // The current style is selected by its display text, so the box opens on
                        // the device's present style.
                        cbxProductStyleLeft.SelectedValue = AppVM.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["StyleID"].DisplayValue;
                        break;
                    case TSide.Right:
                        cbxProductStyleRight.Items.Clear();
                        foreach (String o in AppVM.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["StyleID"].DisplayValues)
                        {
                            cbxProductStyleRight.Items.Add(o);
                        }
                        cbxProductStyleRight.SelectedValue = AppVM.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["StyleID"].DisplayValue;
                        break;
                }
            }
            finally
            {
                m_LoadingInstrumentStyles = false;
            }
        }
        private void UpdateProductView(TInstrumentDetectedResults aSide)
        {
            TAppLog.LogMessage("ucFitting.UpdateProductView", "Start.", TAppLog.LOG_FILENAME);
            ezFIT.Products.Controls.ucProductPreview imgProdPreviewLeft;
            // Every product preview added by an earlier call is removed first. ToList copies the
            // matches so the Children collection is not changed while it is being enumerated.
            foreach (ezFIT.Products.Controls.ucProductPreview oldPreview in grdLayoutRoot.Children.OfType<ezFIT.Products.Controls.ucProductPreview>().ToList())
                grdLayoutRoot.Children.Remove(oldPreview);
            switch (aSide)
            {
                #region Left
                // Single left device: the left chart area turns white and the right chart becomes
                // a thumbnail. A 300×300 preview goes to row 0, column 0. Only the left memory
                // tabs, description and fitting info button stay, and the side selector is
                // collapsed.
                case TInstrumentDetectedResults.Left:
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Left.", TAppLog.LOG_FILENAME);
                    #region Preview
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Display chart thumbnail (Left).", TAppLog.LOG_FILENAME);
                    borderChartLeft.Background = System.Windows.Media.Brushes.White;
                    chartRight.DisplayThumbnail();
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Display product preview (Left).", TAppLog.LOG_FILENAME);
                    // The nested initializer sets Source on the preview's existing imgProduct
                    // element rather than creating a new image. Index 0 asks GetProductImageSource
                    // for the left product.
                    imgProdPreviewLeft = new ezFIT.Products.Controls.ucProductPreview()
                    {
                        Name = "imgProdPreviewLeft",
                        imgProduct = { Source = GetProductImageSource(0) },
                        ReverseImage = false,
                        Width = 300,
                        Height = 300
                    };
                    grdLayoutRoot.Children.Add(imgProdPreviewLeft);
                    Grid.SetRow(imgProdPreviewLeft, 0);
                    Grid.SetColumn(imgProdPreviewLeft, 0);
                    borderChartRight.Background = System.Windows.Media.Brushes.Transparent;
                    #endregion
                    #region Hide Label and other controls
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Hide labels and other controls (Right).", TAppLog.LOG_FILENAME);
                    // Tabs and side selector are Collapsed, while the unused description panel is
                    // Hidden, so the description keeps its layout space.
                    tcMemorySelectionLeft.Visibility = System.Windows.Visibility.Visible;
                    tcMemorySelectionRight.Visibility = System.Windows.Visibility.Collapsed;
                    ctrlActiveInstrumentSide.Visibility = Visibility.Collapsed;
                    pnlProdDescriptionLeft.Visibility = System.Windows.Visibility.Visible;
                    pnlProdDescriptionRight.Visibility = System.Windows.Visibility.Hidden;
                    btnFittingInfoLeft.Visibility = Visibility.Visible;
                    btnFittingInfoRight.Visibility = Visibility.Collapsed;
                    #endregion
                    break;
                #endregion
                #region Right
                // Mirror of the Left case for a single right device. The preview is flipped with
                // ReverseImage and placed in column 4, and the left chart becomes the thumbnail.
                case TInstrumentDetectedResults.Right:
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Right.", TAppLog.LOG_FILENAME);
                    #region Preview
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Display chart thumbnail (Right).", TAppLog.LOG_FILENAME);
                    borderChartRight.Background = System.Windows.Media.Brushes.White;
                    chartLeft.DisplayThumbnail();
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Display product preview (right).", TAppLog.LOG_FILENAME);
                    // Index 1 asks GetProductImageSource for the right product.
                    imgProdPreviewLeft = new ezFIT.Products.Controls.ucProductPreview()
                    {
                        Name = "imgProdPreviewRight",
                        imgProduct = { Source = GetProductImageSource(1) },
                        ReverseImage = true,
                        Width = 300,
                        Height = 300
                    };
                    grdLayoutRoot.Children.Add(imgProdPreviewLeft);
                    Grid.SetRow(imgProdPreviewLeft, 0);
                    Grid.SetColumn(imgProdPreviewLeft, 4);
                    borderChartLeft.Background = System.Windows.Media.Brushes.Transparent;
                    #endregion
                    #region Hide label and other controls
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Hide labels and other controls (Left).", TAppLog.LOG_FILENAME);
                    tcMemorySelectionLeft.Visibility = System.Windows.Visibility.Collapsed;
                    tcMemorySelectionRight.Visibility = System.Windows.Visibility.Visible;
                    ctrlActiveInstrumentSide.Visibility = Visibility.Collapsed;
                    pnlProdDescriptionLeft.Visibility = System.Windows.Visibility.Hidden;
                    pnlProdDescriptionRight.Visibility = System.Windows.Visibility.Visible;
                    btnFittingInfoRight.Visibility = Visibility.Visible;
                    btnFittingInfoLeft.Visibility = Visibility.Collapsed;
                    #endregion
                    break;
                #endregion
                #region Both
                // Both, and any other result including None, show both charts full size with every
                // side-specific control visible. No product preview is added, because the removal
                // at the top of this method already cleared it.
                case TInstrumentDetectedResults.Both:
                default:
                    TAppLog.LogMessage("ucFitting.UpdateProductView", "Both (or None).", TAppLog.LOG_FILENAME);
                    #region Preview
                    TAppLog.LogMessage("ucFitting.UpdateProductView", 
                        "Hide product preview (Left, Right).", 
                        TAppLog.LOG_FILENAME);
                    borderChartLeft.Background = System.Windows.Media.Brushes.White;
                    borderChartRight.Background = System.Windows.Media.Brushes.White;
                    // Adjust fitting charts (aspect).
                    if ( borderChartLeft.ActualWidth > 0 && borderChartLeft.ActualHeight > 0 )
                    {
                        // Each chart is made square by its border's shorter side, and a border
                        // with no measured size yet is skipped, leaving that chart as it was.
                        // Example: left border 500×400 gives a 400×400 left chart.
                        TAppLog.LogMessage("ucFitting.UpdateProductView",
                            string.Format("Display Left chart in full size (border: {0}x{1}).", borderChartRight.ActualWidth, borderChartRight.ActualHeight),
                            TAppLog.LOG_FILENAME);
                        if ( borderChartLeft.ActualWidth > borderChartLeft.ActualHeight )
                            chartLeft.DisplayFullSize(borderChartLeft.ActualHeight, borderChartLeft.ActualHeight);
                        else
                            chartLeft.DisplayFullSize(borderChartLeft.ActualWidth, borderChartLeft.ActualWidth);
                    }
                    if (borderChartRight.ActualWidth > 0 && borderChartRight.ActualHeight > 0)
                    {
                        TAppLog.LogMessage("ucFitting.UpdateProductView",
                            string.Format("Display Right chart in full size (border: {0}x{1}).", borderChartLeft.ActualWidth, borderChartLeft.ActualHeight),
                            TAppLog.LOG_FILENAME);
                        // The right chart's branch is chosen from its own border, but the size
                        // passed comes from borderChartLeft.
                        if (borderChartRight.ActualWidth > borderChartRight.ActualHeight)
                            chartRight.DisplayFullSize(borderChartLeft.ActualHeight, borderChartLeft.ActualHeight);
                        else
                            chartRight.DisplayFullSize(borderChartLeft.ActualWidth, borderChartLeft.ActualWidth);
                    }
                    #endregion
                    #region Show labels and other controls
                    TAppLog.LogMessage("ucFitting.UpdateProductView",
                        "Show labels and other controls (Left, Right).",
                        TAppLog.LOG_FILENAME);
                    // The side selector appears only here, since choosing a side makes sense only
                    // with both charts shown.
                    ctrlActiveInstrumentSide.Visibility = Visibility.Visible;
                    tcMemorySelectionLeft.Visibility = System.Windows.Visibility.Visible;
                    tcMemorySelectionRight.Visibility = System.Windows.Visibility.Visible;
                    pnlProdDescriptionLeft.Visibility = System.Windows.Visibility.Visible;
                    pnlProdDescriptionRight.Visibility = Visibility.Visible;
                    btnFittingInfoLeft.Visibility = Visibility.Visible;
                    btnFittingInfoRight.Visibility = Visibility.Visible;
                    #endregion
                    break;
                #endregion
            }
            TAppLog.LogMessage("ucFitting.UpdateProductView", "End.", TAppLog.LOG_FILENAME);
        }
        private void UpdateParametersMemory(TFittingSide ASide)
        {
            TAppLog.LogMessage("ucFitting.UpdateParametersMemory", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.UpdateParametersMemory", "End.", TAppLog.LOG_FILENAME);
        }
        private void SetFormControlsVisibility()
        {
            // The link image is shown only for binaural fitting. Hidden rather than Collapsed
            // keeps its layout space.
            bool validActiveInstrument = AppVM.FittingViewModel.Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural;
            if (validActiveInstrument)
                imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
            else
                imgInstrumentLink.Visibility = System.Windows.Visibility.Hidden;

            // Sync memories ----------------------------------------------------
            switch (DetectedResults)
            {
                // Tabs follow each device's active memory; None sets both, as Both does. Setting
                // SelectedIndex raises tcMemorySelection_SelectionChanged, which may send those
                // memories back to the devices.
                case TInstrumentDetectedResults.Both:
                case TInstrumentDetectedResults.None:
                    tcMemorySelectionLeft.SelectedIndex = HI[(int)TSide.Left].ActiveMemory;
                    tcMemorySelectionRight.SelectedIndex = HI[(int)TSide.Right].ActiveMemory;
                    break;
                case TInstrumentDetectedResults.Left:
                    tcMemorySelectionLeft.SelectedIndex = HI[(int)TSide.Left].ActiveMemory;
                    break;
                case TInstrumentDetectedResults.Right:
                    tcMemorySelectionRight.SelectedIndex = HI[(int)TSide.Right].ActiveMemory;
                    break;
            }

            // Memory selection
            ctrlEnvironments.SetVisibility();
            // Slider halves, and then button visibility and state, are recomputed from the same
            // detection result as the tabs.
            SetSliderVisibilityAll();

            // Button visibility / state
            SetButtonVisibility();
            SetButtonState();
        }
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            // Only the mute buttons change. A single device hides the other side's button with
            // Hidden, so it keeps its space. Both and every other result show both buttons.
            switch (aSideDetected)
            {
                case TInstrumentDetectedResults.Left:
                    btnMuteLeftInstrument.Visibility = Visibility.Visible;
                    btnMuteRightInstrument.Visibility = Visibility.Hidden;
                    break;
                case TInstrumentDetectedResults.Right:
                    btnMuteLeftInstrument.Visibility = Visibility.Hidden;
                    btnMuteRightInstrument.Visibility = Visibility.Visible;
                    break;
                default:
                    btnMuteLeftInstrument.Visibility = Visibility.Visible;
                    btnMuteRightInstrument.Visibility = Visibility.Visible;
                    break;
            }
        }
        private void DisplayMsgInstrumentNotSupported()
        {
            // The screen is switched by name first. The notification then shows the not-supported
            // and upgrade texts on separate lines, joined by \n\r, under the connect-instrument
            // title.
            SelectScreen("products");
            string finalmsg = String.Format("{0}\n\r{1}", Localization.Resources.rsInstrumentNotSupported, Localization.Resources.rsSoftwareUpgradeRequired);
            msgUserNotification.SendUserNotification(finalmsg, Localization.Resources.rsConnectInstrument, MessageBoxImage.Asterisk, 5, VerticalAlignment.Center);
        }
        internal static ImageSource GetImageSourceFromResource(string psAssemblyName, string psResourceName)
        {
            // Combines the application pack prefix, the assembly name, ";component/" and the
            // resource path into one URI, then decodes it with BitmapFrame.Create. A path that
            // does not resolve fails inside that call.
            Uri lUriSource = new Uri("pack://application:,,,/" + psAssemblyName + ";component/" + psResourceName, UriKind.RelativeOrAbsolute);
            return (ImageSource)BitmapFrame.Create(lUriSource);
        }
        public string GetProductImagePath(TSide aSide)
        {
            // A fresh product list is built from the company code and the available permission
            // types on every call, so the image follows the current permissions.
            TProductSpecificationList lProductList = new TProductSpecificationList(AppViewModel.AppCustomization.Company.Code, AppViewModel.AppPermissionList.GetAvailablePermissionTypeList());
            string sImagePath;
            TProductID productIDLeft, productIDRight;
            int productIndex = -1;
            // The product ID depends on detection. None uses the selected IDs by side, Left and
            // Right use that side's detected ID whatever aSide asks for, and Both uses the
            // detected ID of aSide. Any aSide other than Right picks the left ID.
            switch (AppViewModel.FittingViewModel.DetectedResults)
            {
                case TInstrumentDetectedResults.None:
                    switch (aSide)
                    {
                        case TSide.Left:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.SelectedProductIDLeft;
                            break;
                        case TSide.Right:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.SelectedProductIDRight;
                            break;
                        default:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.SelectedProductIDLeft;
                            break;
                    }
                    productIndex = lProductList.IndexOf(lProductList[productIDLeft]);
                    break;
                case TInstrumentDetectedResults.Left:
                    productIDLeft = AppViewModel.FittingViewModel.Fitting.DetectedProductIDLeft;
                    productIndex = lProductList.IndexOf(lProductList[productIDLeft]);
                    break;
                case TInstrumentDetectedResults.Right:
                    productIDRight = AppViewModel.FittingViewModel.Fitting.DetectedProductIDRight;
                    productIndex = lProductList.IndexOf(lProductList[productIDRight]);
                    break;
                case TInstrumentDetectedResults.Both:
                    switch (aSide)
                    {
                        case TSide.Left:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.DetectedProductIDLeft;
                            break;
                        case TSide.Right:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.DetectedProductIDRight;
                            break;
                        default:
                            productIDLeft = AppViewModel.FittingViewModel.Fitting.DetectedProductIDLeft;
                            break;
                    }
                    productIndex = lProductList.IndexOf(lProductList[productIDLeft]);
                    break;
            }
            TAppLog.LogMessage("ucFitting.GetProductImagePath", string.Format("productIndex:{0}", productIndex), TAppLog.LOG_FILENAME);
            // A found product yields its HousingFilename; an index of -1 yields the empty string,
            // which GetProductImageSource turns into an empty bitmap.
            if (productIndex > -1)
            {
                sImagePath = lProductList[productIndex].HousingFilename;
                return sImagePath;
            }
            return string.Empty;
        }
        public ImageSource GetProductImageSource(int aSide)
        {
            // Integer overload used by UpdateProductView with 0 and 1. The number is cast straight
            // to TSide.
            return GetProductImageSource((TSide)aSide);
        }
        public ImageSource GetProductImageSource(TSide aSide)
        {
            string sImagePath = GetProductImagePath(aSide);
            // With no path an empty BitmapImage is returned, so the preview shows nothing instead
            // of failing to load.
            if (sImagePath != string.Empty)
            {
                return GetImageSourceFromResource("ezFIT", sImagePath);
            }
            else
            {
                BitmapImage bitmapImage = new BitmapImage();
                return bitmapImage;
            }
        }
        private string GetCouplingSettings(TSide aSide)
        {
            // Returns the not-available text when the side has no custom parameters.
            string sResult = Localization.Resources.rsNotAvailableAbbrev; // "NA";
            if (null != AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom)
            {
                // RIC, MC and MCTS report tubing size and type plus dome, and add the vent only
                // for Open or CShell tubing. ITC and every other style report the vent alone.
                // Example for RIC with open tubing: "Tubing: size, type; Dome: size; Vent: size",
                // with localized labels.
                switch (AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].Style)
                {
                    case TInstrumentStyle.RIC:
                    case TInstrumentStyle.MC:
                    case TInstrumentStyle.MCTS:
                        if (AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].TubingType == TTubingType.Open
                            || AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].TubingType == TTubingType.CShell)
                            sResult = String.Format("{0}: {1}, {2}; {3}: {4}; {5}: {6}",
                                    Localization.Resources.rsTubing,
                                    AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["TubingSize"].DisplayValue,
                                    AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["TubingType"].DisplayValue,
                                    Localization.Resources.rsDome,
                                    AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["DomeSize"].DisplayValue,
                                    Localization.Resources.rsVent,
                                    AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["VentSize"].DisplayValue);
                        else
                            sResult = String.Format("{0}: {1}, {2}; {3}: {4}",
                                Localization.Resources.rsTubing,
                                AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["TubingSize"].DisplayValue,
                                AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["TubingType"].DisplayValue,
                                Localization.Resources.rsDome,
                                AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["DomeSize"].DisplayValue);
                        break;
                    case TInstrumentStyle.ITC:
                    default:
                        sResult = String.Format("{0}: {1}",
                            Localization.Resources.rsVent,
                            AppViewModel.FittingViewModel.Fitting.Instruments[(int)aSide].ParametersCustom["VentSize"].DisplayValue);
                        break;
                }
            }
            return sResult;
        }
        private void SetTextVisibility(TextBox aTextBox, int aMem, TSide aSide, TInstrumentDetectedResults aDetectedResults, System.Windows.Visibility aVisibility)
        {
            switch (aSide)
            {
                // A left text box takes the requested visibility unless only the right device was
                // detected.
                case TSide.Left:
                    if (aDetectedResults != TInstrumentDetectedResults.Right)
                    {
                        aTextBox.Visibility = aVisibility;
                    }
                    else
                    {
                        aTextBox.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case TSide.Right:
                    switch (aDetectedResults)
                    {
                        case TInstrumentDetectedResults.Left:
                            aTextBox.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        default:
                            if (aDetectedResults != TInstrumentDetectedResults.Right)
                            {
                                aTextBox.Visibility = aVisibility;
                            }
                            else
                            {
                                aTextBox.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            break;
                    }

                    break;
            }
        }
        #endregion

        #region Copy memories
        private void ctrlFactorySettings_OnChangedMemAccessType(object sender, EventArgs e)
        {
            // Tabs are recomputed before ChangeToValidMemory, and both run after the memory access
            // type changes in the factory settings panel.
            SetMemTabVisibility();
            ChangeToValidMemory();
        }
        private void ctrlManualControls_OnChangedMaxMemories(object sender, EventArgs e)
        {
            // The same two steps run when the manual controls panel changes the memory count.
            SetMemTabVisibility();
            ChangeToValidMemory();
        }
        #endregion

        #region Memory
        #region Autofit
        private void ctrlEnvironments_OnSwapMemories(object sender, MemSwapEventArgs e)
        {
            // After memory contents are swapped, the gain slider is bound again to the memory
            // parameter Matrix_gain.
            TBindingTools.BindControl(this.DataContext, sliderGain, "Matrix_gain", TParamType.Memory);
        }
        private void ctrlEnvironments_OnChangedMaxMemories(object sender, EventArgs e)
        {
            // Tabs are updated, and any active memory beyond the new count is reset, before the
            // memory button setting is adjusted.
            SetMemTabVisibility();
            ChangeToValidMemory();            

            // Both devices are checked whatever was detected. A device with custom parameters and
            // more than one memory gets MemoryButtonEnabled raised to 1 when it is below that.
            // Values already 1 or more are kept.
            for (int x = 0; x < 2; x++)
                if (HI[x].ParametersCustom != null)
                    if (HI[x].MaxMemories > 1)
                        if (HI[x].ParametersCustom["MemoryButtonEnabled"].Value < 1)
                            HI[x].ParametersCustom["MemoryButtonEnabled"].Value = 1;
        }
        /// <summary>
        /// Set a default value for ActiveInstrumentSide.
        /// <para>By default, ActiveInstrumentSide will be equal to the only valid instrument detected.</para>
        /// <para>If not, both instruments are active.</para>
        /// </summary>
        private void SetActiveInstrumentDefault()
        {
            switch (AppVM.FittingViewModel.Fitting.DetectedResults)
            {
                case TInstrumentDetectedResults.Left:
                    AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Left;
                    break;
                case TInstrumentDetectedResults.Right:
                    AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
                    break;
                default:
                    AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
                    break;
            }
        }
        #endregion
        #region Sync Memories
        private void ctrlActiveInstrumentSide_OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.ctrlActiveInstrumentSide_OnSelectionChanged", "Start.", TAppLog.LOG_FILENAME);
            // Index 1 of the side selector means linking the two devices. Any other index only
            // hides the link image and leaves ActiveInstrumentSide to the side buttons.
            if (ctrlActiveInstrumentSide.SelectedIndex == 1)
            {
                TAppLog.LogMessage("ucFitting.ctrlActiveInstrumentSide_OnSelectionChanged", "Clear memory links.", TAppLog.LOG_FILENAME);
                // Memory link images are hidden before linking. The instrument link image is shown
                // after LinkInstruments whatever the user answered in its prompt.
                imgMemLinksLeft.Visibility = System.Windows.Visibility.Hidden;
                imgMemLinksRight.Visibility = System.Windows.Visibility.Hidden;
                TAppLog.LogMessage("ucFitting.ctrlActiveInstrumentSide_OnSelectionChanged", "Link instruments.", TAppLog.LOG_FILENAME);
                LinkInstruments();
                imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                TAppLog.LogMessage("ucFitting.ctrlActiveInstrumentSide_OnSelectionChanged", "Unlink instruments.", TAppLog.LOG_FILENAME);
                imgInstrumentLink.Visibility = System.Windows.Visibility.Hidden;
            }
            TAppLog.LogMessage("ucFitting.ctrlActiveInstrumentSide_OnSelectionChanged", "End.", TAppLog.LOG_FILENAME);
        }
        #endregion

        #region Linking Instruments
        private void LinkInstruments()
        {
            TAppLog.LogMessage("ucFitting.LinkInstruments", "Start.", TAppLog.LOG_FILENAME);
            // Linking starts at the lower of the two selected memories. Example: left tab index 2
            // and right 0 make the prompt show Right = 1, Left = 3 and offer memory 1. Yes moves
            // both tabs to index 0, draws the marker and sets binaural. No leaves the tabs and the
            // active side unchanged.
            int iSelectedTabIndex = Math.Min(tcMemorySelectionLeft.SelectedIndex, tcMemorySelectionRight.SelectedIndex);
            if (tcMemorySelectionLeft.SelectedIndex != tcMemorySelectionRight.SelectedIndex)
            {
                switch (MessageBox.Show(String.Format("{0} ({1} = {2}, {3} = {4}).\n\r {5}\n\r\n\r {6}",
                    Localization.Resources.rsRightLeftMemoriesNotSynchronized,
                    Localization.Resources.rsRight,
                    tcMemorySelectionRight.SelectedIndex + 1,
                    Localization.Resources.rsLeft,
                    tcMemorySelectionLeft.SelectedIndex + 1,
                    Localization.Resources.rsInstrumentLinkingRequiresParalleLinking,
                    String.Format(Localization.Resources.rsLinkInstrumentsAtMemoryX, (iSelectedTabIndex + 1))),
                    Localization.Resources.rsInstrumentLinking, MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    case MessageBoxResult.Yes:
                                                
                        TAppLog.LogMessage("ucFitting.LinkInstruments", "Synchronize memories.", TAppLog.LOG_FILENAME);
                        // Changing the tabs raises tcMemorySelection_SelectionChanged before
                        // ActiveInstrumentSide becomes binaural, so that handler still applies the
                        // previous side setting when it sends the memory choice to the devices.
                        tcMemorySelectionLeft.SelectedIndex = iSelectedTabIndex;
                        tcMemorySelectionRight.SelectedIndex = iSelectedTabIndex;
                        DrawInstrumentLinksGrid(iSelectedTabIndex);
                        AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
                        break;
                    case MessageBoxResult.No:
                        TAppLog.LogMessage("ucFitting.LinkInstruments", "Unsynchronize memories.", TAppLog.LOG_FILENAME);
                        break;
                }
            }
            else
            {                
                // Matching tabs need no prompt; the marker is drawn at that memory and fitting
                // becomes binaural at once.
                TAppLog.LogMessage("ucFitting.LinkInstruments", "Memories are synchronized.", TAppLog.LOG_FILENAME);
                DrawInstrumentLinksGrid(iSelectedTabIndex);
                AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
            }
            TAppLog.LogMessage("ucFitting.LinkInstruments", "End.", TAppLog.LOG_FILENAME);
        }
        #endregion
        #region Selected side
        private void btnSelectLeftFitting_Checked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnSelectLeftFitting_Checked", "Start.", TAppLog.LOG_FILENAME);
            // Checking a side button makes that side the only active one.
            AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Left;
            TAppLog.LogMessage("ucFitting.btnSelectLeftFitting_Checked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnSelectRightFitting_Checked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnSelectRightFitting_Checked", "Start.", TAppLog.LOG_FILENAME);
            AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
            TAppLog.LogMessage("ucFitting.btnSelectRightFitting_Checked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnSelectLeftFitting_Unchecked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnSelectLeftFitting_Unchecked", "Start.", TAppLog.LOG_FILENAME);
            // Unchecking either side button returns to binaural, not to the other side.
            AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
            TAppLog.LogMessage("ucFitting.btnSelectLeftFitting_Unchecked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnSelectRightFitting_Unchecked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnSelectRightFitting_Unchecked", "Start.", TAppLog.LOG_FILENAME);
            AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
            TAppLog.LogMessage("ucFitting.btnSelectRightFitting_Unchecked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnSelectFittingSide_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnSelectFittingSide_Click", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.btnSelectFittingSide_Click", "End.", TAppLog.LOG_FILENAME);
        }
        #endregion
        #region Selection Synchronization
        private void btnMemLinking_Checked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnMemLinking_Checked", "Start.", TAppLog.LOG_FILENAME);
            // The sender's Name decides the side. The grid is always drawn for five memories, and
            // the matching side becomes the only active one.
            switch (((System.Windows.Controls.Primitives.ToggleButton)sender).Name)
            {
                case "btnMemLinkingLeft":
                    TAppLog.LogMessage("ucFitting.btnMemLinking_Checked", "Draw memory links (Left).", TAppLog.LOG_FILENAME);
                    DrawMemoryLinksGrid(5, TFittingChartSide.Left);
                    AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Left;
                    break;
                case "btnMemLinkingRight":
                    TAppLog.LogMessage("ucFitting.btnMemLinking_Checked", "Draw memory links (Right).", TAppLog.LOG_FILENAME);
                    DrawMemoryLinksGrid(5, TFittingChartSide.Right);
                    AppVM.FittingViewModel.Fitting.ActiveInstrumentSide = TActiveInstrumentSide.Right;
                    break;
            }
            TAppLog.LogMessage("ucFitting.btnMemLinking_Checked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnMemLinking_Unchecked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnMemLinking_Unchecked", "Start.", TAppLog.LOG_FILENAME);
            // Unchecking removes the path object stored for that side by the last draw; other
            // children of the canvas stay.
            switch (((System.Windows.Controls.Primitives.ToggleButton)sender).Name)
            {
                case "btnMemLinkingLeft":
                    TAppLog.LogMessage("ucFitting.btnMemLinking_Unchecked", "Clear memory links (Left).", TAppLog.LOG_FILENAME);
                    canvasMemLinks.Children.Remove(m_MemLinksLeft);
                    break;
                case "btnMemLinkingRight":
                    TAppLog.LogMessage("ucFitting.btnMemLinking_Unchecked", "Clear memory links (Right).", TAppLog.LOG_FILENAME);
                    canvasMemLinks.Children.Remove(m_MemLinksRight);
                    break;
            }
            TAppLog.LogMessage("ucFitting.btnMemLinking_Unchecked", "End.", TAppLog.LOG_FILENAME);

        }
        private void btnInstrumentLinking_Checked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnInstrumentLinking_Checked", "Start.", TAppLog.LOG_FILENAME);
            // Linking may ask the user to synchronise the memories first; see LinkInstruments.
            LinkInstruments();
            TAppLog.LogMessage("ucFitting.btnInstrumentLinking_Checked", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnInstrumentLinking_Unchecked(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnInstrumentLinking_Unchecked", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.btnInstrumentLinking_Unchecked", "Clear memory links.", TAppLog.LOG_FILENAME);
            // Only the drawn link paths are removed; the images declared inside canvasMemLinks in
            // XAML, including imgInstrumentLink, stay in place.
            foreach (System.Windows.Shapes.Path linkPath in canvasMemLinks.Children.OfType<System.Windows.Shapes.Path>().ToList())
                canvasMemLinks.Children.Remove(linkPath);
            TAppLog.LogMessage("ucFitting.btnInstrumentLinking_Unchecked", "End.", TAppLog.LOG_FILENAME);
        }
        #endregion

        #region Device Connection Events
        public void SimulateInstrument(bool LoadDataFromSession = false)
        {
            // Order: subscribe to fitting events, reset session and controls, start the simulated
            // device, then refresh everything. LoadDataFromSession is passed as ResetControlsOnly,
            // so loading from a session keeps the session and its audiogram and resets only the
            // controls.
            TAppLog.LogMessage("ucFitting.SimulateInstrument", "Start.", TAppLog.LOG_FILENAME);
            AssignFittingEvents();
            ResetFittingSessionAndControls(LoadDataFromSession);
            AppVM.FittingViewModel.cmdSimulateInstrument(LoadDataFromSession);
            UpdateControls();
            TAppLog.LogMessage("ucFitting.SimulateInstrument", "End.", TAppLog.LOG_FILENAME);
        }
        public void ConnectInstrument(bool ResetSession = true)
        {
            // The stored programming interface name is parsed against this enum type in
            // GetStoredProgrammingBox.
            Type programmintboxtype = typeof(TProgInterfaceType);
            TAppLog.LogMessage("ucFitting.ConnectInstrument", "Start.", TAppLog.LOG_FILENAME);
            AssignFittingEvents();
            // With ResetSession false the current session and controls are kept, and only the
            // events and the programmer are renewed.
            if (ResetSession)
                ResetFittingSessionAndControls();
            // The programmer must be set before auto-detection reads the devices. Both sides are
            // unmuted afterwards. UpdateControls is not called here; the refresh comes through
            // RequireUIRefresh when IsControlAvailable changes.
            AppVM.FittingViewModel.cmdSetProgrammer(GetStoredProgrammingBox(programmintboxtype));
            AppVM.FittingViewModel.cmdAutoDetectAndReadInstrument();
            SetMute(TSide.Left, false);
            SetMute(TSide.Right, false);
            TAppLog.LogMessage("ucFitting.ConnectInstrument", "End.", TAppLog.LOG_FILENAME);
        }
        public void UpdateUIAfterInstrumentProgrammed()
        {
            TAppLog.LogMessage("ucFitting.UpdateUIAfterInstrumentProgrammed", "Start.", TAppLog.LOG_FILENAME);
            // After programming, both devices are unmuted and each side's autofit memory
            // selections are cleared.
            SetMute(TSide.Left, false);
            SetMute(TSide.Right, false);
            ctrlEnvironments.ctrlEnvironmentSelectionLeft.UnselectAutofitMemoriesAll();
            ctrlEnvironments.ctrlEnvironmentSelectionRight.UnselectAutofitMemoriesAll();
            TAppLog.LogMessage("ucFitting.UpdateUIAfterInstrumentProgrammed", "End.", TAppLog.LOG_FILENAME);
        }
        private static TProgInterfaceType GetStoredProgrammingBox(Type ProgIntfaceType)
        {
            TProgInterfaceType progIntfType = TProgInterfaceType.Dummy; // Initialized just to initialize variable.
            try
            {
                // The two-argument Enum.Parse matches member names case-sensitively and also
                // accepts a numeric string, returning that number even when no member has it. An
                // unknown name or a missing value throws an ArgumentException or a subclass of it,
                // which the catch below logs and swallows, leaving Dummy as the result.
                progIntfType = (TProgInterfaceType)Enum.Parse(ProgIntfaceType, TAppSettings.GetValueFromReadWriteConfigFile("ProgrammingBox", "ezFIT"));
                TAppLog.LogMessage("ucFitting.GetStoredProgrammingBox",
                    String.Format("ProgrammingBox = '{0}'.", TAppSettings.GetValueFromReadWriteConfigFile("ProgrammingBox", "ezFIT")),
                    TAppLog.LOG_FILENAME);
            }
            catch (ArgumentException ex)
            {
                TAppLog.LogMessage("ucFitting.GetStoredProgrammingBox",
                    String.Format("Exception: '{0}' is not a member of the TProgInterfaceType enumeration.", TAppSettings.GetValueFromReadWriteConfigFile("ProgrammingBox", "ezFIT")),
                    TAppLog.LOG_FILENAME);
                TAppLog.LogException("ucFitting.GetStoredProgrammingBox", ex, TAppLog.LOG_FILENAME);
            }
            return progIntfType;            
        }
        private void Instrument_OnMemoryChange(object sender, TInstrumentEventArgs e)
        {
            // On an error-free memory change from either ear, the link marker moves to that
            // device's new active memory. UpdateParametersMemory only writes log lines.
            if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Left)
            {
                UpdateParametersMemory(TFittingSide.Left);                
                UpdateUIBinauralLink(HI[(int)TSide.Left].ActiveMemory);
            }
            else if (e.CircuitError == TCircuitErrors.None && e.EarSideArgs == TProgInterfaceSide.Right)
            {
                UpdateParametersMemory(TFittingSide.Right);
                UpdateUIBinauralLink(HI[(int)TSide.Right].ActiveMemory);
            }
        }
        private void UpdateUIBinauralLink(int aMem)
        {
            // The marker is redrawn only while fitting binaurally with Both or None detected;
            // otherwise its position is left as it was.
            if (AppVM.FittingViewModel.Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural)
            {
                if(DetectedResults == TInstrumentDetectedResults.Both || DetectedResults == TInstrumentDetectedResults.None)
                {
                    TAppLog.LogMessage("ucFitting.UpdateUIBinauralLink", "Draw links.", TAppLog.LOG_FILENAME);
                    DrawInstrumentLinksGrid(aMem);
                }
            }            
        }
        #endregion
        #region Tabs
        private void tcMemorySelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "Start.", TAppLog.LOG_FILENAME);
            // The side comes from the tab control's name; index is that control's new selection.
            string sname = ((TabControl)sender).Name;
            TSide side = sname.Contains("Right") ? TSide.Right : TSide.Left;
            int index = ((TabControl)sender).SelectedIndex;
            if (null != AppVM.FittingViewModel)
            {
                TActiveInstrumentSide activeInstrumentSide;
                activeInstrumentSide = AppVM.FittingViewModel.Fitting.ActiveInstrumentSide;

                // When ctrlActiveInstrumentSide is not yet assigned, the memory logic is skipped,
                // but an open copy panel is still closed.
                if (null != ctrlActiveInstrumentSide)
                {                            
                    // If we are sync and we have two instruments.
                    if (activeInstrumentSide == TActiveInstrumentSide.Binaural
                        && (DetectedResults == TInstrumentDetectedResults.Both || DetectedResults == TInstrumentDetectedResults.None))
                    {
                        TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "Sync memories.", TAppLog.LOG_FILENAME);
                        // The guard stops recursion. Setting the other tab's SelectedIndex below
                        // raises this handler again, which finds the flag set and only reaches the
                        // copy panel check.
                        if (_IsMemChangeInProgress == false)
                        {
                            _IsMemChangeInProgress = true;
                            // The auto telecoil memory bypasses clamping: both tabs and both
                            // devices move to that index even when it lies beyond MaxMemories.
                            // Other indices are clamped per side. Example: left has 4 memories and
                            // right 2, and picking index 3 gives left 3 and right 1, on tabs and
                            // devices alike.
                            if (index == HI[(int)side].AutoTelecoilMemory)
                            {
                                tcMemorySelectionLeft.SelectedIndex = index;
                                tcMemorySelectionRight.SelectedIndex = index;
                                AppViewModel.FittingViewModel.cmdSelectMemory((ushort)index, TFittingSide.Left);
                                AppViewModel.FittingViewModel.cmdSelectMemory((ushort)index, TFittingSide.Right);
                            }
                            else
                            {
                                tcMemorySelectionLeft.SelectedIndex = GetValidMemoryIndex(TSide.Left, (ushort)index);
                                tcMemorySelectionRight.SelectedIndex = GetValidMemoryIndex(TSide.Right, (ushort)index);
                                AppViewModel.FittingViewModel.cmdSelectMemory(GetValidMemoryIndex(TSide.Left, (ushort)index), TFittingSide.Left);
                                AppViewModel.FittingViewModel.cmdSelectMemory(GetValidMemoryIndex(TSide.Right, (ushort)index), TFittingSide.Right);
                            }
                            // The flag is cleared only after both devices were told, so every
                            // nested tab event during the sync is ignored.
                            _IsMemChangeInProgress = false;
                        }
                    }
                    else
                    {
                        TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "No instrument linking.  Change to individual memory.",TAppLog.LOG_FILENAME);
                        // Without binaural linking, only the tab the user changed is sent to its
                        // own device, and only when that device is present. The left tab is
                        // skipped when only the right side was detected, and the right tab when
                        // only the left was.
                        if (sname == "tcMemorySelectionLeft" && activeInstrumentSide != TActiveInstrumentSide.Binaural
                            && (DetectedResults != TInstrumentDetectedResults.Right || DetectedResults == TInstrumentDetectedResults.None))
                        {
                            TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "Select Left mem.", TAppLog.LOG_FILENAME);
                            AppViewModel.FittingViewModel.cmdSelectMemory((ushort)index, TFittingSide.Left);
                        }
                        else if (sname == "tcMemorySelectionRight" && activeInstrumentSide != TActiveInstrumentSide.Binaural
                            && (DetectedResults != TInstrumentDetectedResults.Left || DetectedResults == TInstrumentDetectedResults.None))
                        {
                            TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "Select Right mem.", TAppLog.LOG_FILENAME);
                            AppViewModel.FittingViewModel.cmdSelectMemory((ushort)index, TFittingSide.Right);
                        }
                    }
                }
                // Any open copy-memory panel is closed on each tab change, because its source
                // memory was fixed from the active memory when it was created.
                if (_pnlCopyMem != null)
                {
                    _pnlCopyMem.Close();
                    _pnlCopyMem = null;
                }
            }
            TAppLog.LogMessage("ucFitting.tcMemorySelection_SelectionChanged", "End.", TAppLog.LOG_FILENAME);
        }
        private void ctrlEnvironments_OnChangedActiveMemory(object sender, EventArgs e)
        {
            // Same sequence as a change of the memory count: tabs, memory clamping, then the
            // memory button setting on both devices.
            SetMemTabVisibility();
            ChangeToValidMemory();

            for (int x = 0; x < 2; x++)
                if (HI[x].ParametersCustom != null)
                    if (HI[x].MaxMemories > 1)
                        if (HI[x].ParametersCustom["MemoryButtonEnabled"].Value < 1)
                            HI[x].ParametersCustom["MemoryButtonEnabled"].Value = 1;
        }
        /// <summary>
        /// Resets an out-of-range active memory (index at or above the memory count) to 0 after the
        /// memory count changes, except the auto telecoil memory while the auto telecoil is fitted,
        /// then aligns both tabs when two devices are present. An undetected side keeps active 0 and max
        /// MAX_MEMORIES, so it is never reset. With DeviceNotFound, nothing is reset or aligned.
        /// </summary>
        private void ChangeToValidMemory()
        {
            // Undetected sides keep active 0 and max MAX_MEMORIES, values that never trigger a
            // reset below.
            ushort memactiveleft = 0, memactiveright = 0, 
                memmaxleft = MAX_MEMORIES, memmaxright = MAX_MEMORIES;
            switch (DetectedResults)
            {
                case TInstrumentDetectedResults.Left:
                    memactiveleft = HI[0].ActiveMemory;
                    memmaxleft = HI[0].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Right:
                    memactiveright = HI[1].ActiveMemory;
                    memmaxright = HI[1].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Both:
                    memactiveleft = HI[0].ActiveMemory;
                    memactiveright = HI[1].ActiveMemory;
                    memmaxleft = HI[0].MaxMemories;
                    memmaxright = HI[1].MaxMemories;
                    break;
            }
            // Make sure that only valid memories are displayed.
            if (memactiveleft >= memmaxleft && !(HI[0].HasBuiltInAutoTelecoil && memactiveleft == HI[0].AutoTelecoilMemory))
            {
                // Example: left only, the count drops from 4 to 2 while memory 3 is active. 3 >=
                // 2, so unless 3 is the built-in auto telecoil memory, the left device goes to
                // memory 0. The auto telecoil test is evaluated only once the first comparison
                // holds.
                HI[0].ChangeMemoryTo(0, false);
            }
            if (memactiveright >= memmaxright && !(HI[1].HasBuiltInAutoTelecoil && memactiveright == HI[1].AutoTelecoilMemory))
            {
                HI[1].ChangeMemoryTo(0, false);
            }
            // Make sure that both sides are synchronized (if we are linking them).
            if (DetectedResults == TInstrumentDetectedResults.Both)
            {
                // Both tabs show the lower of the two active memories. Example: left 2 and right 0
                // set both tabs to index 0, and those changes go through
                // tcMemorySelection_SelectionChanged.
                int iSelectedTabIndex = Math.Min(HI[(int)TSide.Left].ActiveMemory, HI[(int)TSide.Right].ActiveMemory);
                tcMemorySelectionLeft.SelectedIndex = iSelectedTabIndex;
                tcMemorySelectionRight.SelectedIndex = iSelectedTabIndex;
            }

        }
        private ushort GetValidMemoryIndex(TSide aSide, ushort NewTabIndex)
        {
            // Indices at or above the count become the last memory. Example: with MaxMemories 3,
            // index 3 gives 2 and index 1 stays 1. A count of 0 gives 0, because the subtraction
            // is done in int and Math.Max stops it at zero.
            if (NewTabIndex < HI[(int)aSide].MaxMemories)
                return NewTabIndex;
            else
                return (ushort)Math.Max(0, HI[(int)aSide].MaxMemories - 1);
        }
        #endregion
        #region Sync Memories
        private void DrawMemoryLinksGrid(int MemCount, TFittingChartSide Side)
        {
            TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "Start.", TAppLog.LOG_FILENAME);
            // Builds one open polyline per side, adds it to canvasMemLinks and stores it in that
            // side's field, replacing the earlier reference.
            PolyLineSegment segment = new PolyLineSegment();
            PathFigure pathFigure = new PathFigure();
            PathGeometry pathGeometry = new PathGeometry();
            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path()
            {
                StrokeThickness = 1,
            };
            switch (Side)
            {
                case TFittingChartSide.Left:
                    path.Name = "pathMemLinksLeft";
                    path.Stroke = new SolidColorBrush(Colors.SteelBlue);
                    m_MemLinksLeft = path;
                    break;
                case TFittingChartSide.Right:
                    path.Name = "pathMemLinksRight";
                    path.Stroke = new SolidColorBrush(Colors.Crimson);
                    m_MemLinksRight = path;
                    break;
            }

            double x = 0, y = 0;
            switch (Side)
            {
                // Left: the line starts at (43,15) and runs to (24,15). For each further memory it
                // goes down the vertical line to that row, out to a tick at x 39 and back. Rows
                // sit at y 15, 35, 55, 85 and 105. Example with MemCount 2: (43,15) (24,15)
                // (24,35) (39,35) (24,35).
                case TFittingChartSide.Left:
                    x = 34;
                    segment.Points.Add(new Point(x + 9, y + 15));
                    segment.Points.Add(new Point(x - 10, y + 15));
                    if (MemCount > 1)
                    {
                        segment.Points.Add(new Point(x - 10, y + 35));
                        segment.Points.Add(new Point(x + 5, y + 35));
                        segment.Points.Add(new Point(x - 10, y + 35));
                    }
                    if (MemCount > 2)
                    {
                        segment.Points.Add(new Point(x - 10, y + 55));
                        segment.Points.Add(new Point(x + 5, y + 55));
                        segment.Points.Add(new Point(x - 10, y + 55));
                    }
                    if (MemCount > 3)
                    {
                        segment.Points.Add(new Point(x - 10, y + 85));
                        segment.Points.Add(new Point(x + 5, y + 85));
                        segment.Points.Add(new Point(x - 10, y + 85));
                    }
                    if (MemCount > 4)
                    {
                        segment.Points.Add(new Point(x - 10, y + 105));
                        segment.Points.Add(new Point(x + 5, y + 105));
                        segment.Points.Add(new Point(x - 10, y + 105));
                    }
                    break;
                // Right mirrors the left around x 0: start at (-9,15), spine at x 10, and ticks
                // back to x -5.
                case TFittingChartSide.Right:
                    x = 0;
                    segment.Points.Add(new Point(x - 9, y + 15));
                    segment.Points.Add(new Point(x + 10, y + 15));
                    if (MemCount > 1)
                    {
                        segment.Points.Add(new Point(x + 10, y + 35));
                        segment.Points.Add(new Point(x - 5, y + 35));
                        segment.Points.Add(new Point(x + 10, y + 35));
                    }
                    if (MemCount > 2)
                    {
                        segment.Points.Add(new Point(x + 10, y + 55));
                        segment.Points.Add(new Point(x - 5, y + 55));
                        segment.Points.Add(new Point(x + 10, y + 55));
                    }
                    if (MemCount > 3)
                    {
                        segment.Points.Add(new Point(x + 10, y + 85));
                        segment.Points.Add(new Point(x - 5, y + 85));
                        segment.Points.Add(new Point(x + 10, y + 85));
                    }
                    if (MemCount > 4)
                    {
                        segment.Points.Add(new Point(x + 10, y + 105));
                        segment.Points.Add(new Point(x - 5, y + 105));
                        segment.Points.Add(new Point(x + 10, y + 105));
                    }
                    break;
            }
            // The start point repeats the first polyline point. Every MemCount adds at least the
            // first two points, so Points[0] always exists.
            pathFigure.StartPoint = segment.Points[0];
            pathFigure.Segments.Add(segment);
            pathGeometry.Figures.Add(pathFigure);
            path.Data = pathGeometry;
            canvasMemLinks.Children.Add(path);
            TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "End.", TAppLog.LOG_FILENAME);
        }
        private void DrawInstrumentLinksGrid(int Mem)
        {
            TAppLog.LogMessage("ucFitting.DrawInstrumentLinksGrid", "Start.", TAppLog.LOG_FILENAME);
            // The marker stands for one shared memory only when both sides clamp Mem to the same
            // index. Top margins of 5, 30, 50, 70 and 90 place it beside memories 0 to 4. A larger
            // Mem keeps the previous margin but still shows the marker.
            if (GetValidMemoryIndex(TSide.Left, (ushort)Mem) == GetValidMemoryIndex(TSide.Right, (ushort)Mem))
            {
                switch (Mem)
                {
                    case 0:
                        imgInstrumentLink.Margin = new Thickness(0, 5, 0, 0);
                        break;
                    case 1:
                        imgInstrumentLink.Margin = new Thickness(0, 30, 0, 0);
                        break;
                    case 2:
                        imgInstrumentLink.Margin = new Thickness(0, 50, 0, 0);
                        break;
                    case 3:
                        imgInstrumentLink.Margin = new Thickness(0, 70, 0, 0);
                        break;
                    case 4:
                        imgInstrumentLink.Margin = new Thickness(0, 90, 0, 0);
                        break;
                }
                imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // When the sides clamp differently, the marker is shown at the fifth row only if
                // Mem is the left device's auto telecoil memory; otherwise it is collapsed.
                // Example: left 4 memories, right 2, Mem 3 gives indices 3 and 1, so it is
                // collapsed unless 3 is that memory.
                if (Mem == HI[0].AutoTelecoilMemory)
                {
                    imgInstrumentLink.Margin = new Thickness(0, 90, 0, 0);
                    imgInstrumentLink.Visibility = System.Windows.Visibility.Visible;
                }
                else
                    imgInstrumentLink.Visibility = System.Windows.Visibility.Collapsed;
            }
            TAppLog.LogMessage("ucFitting.DrawInstrumentLinksGrid", "End.", TAppLog.LOG_FILENAME);
        }
        private void ctrlEnvironments_OnChangedAutoTelecoil(object sender, EventArgs e)
        {
            // Switching the auto telecoil on or off shows or hides the fifth memory tab.
            UpdateMemoryTabsVisibility();
        }
        private void UpdateMemoryTabsVisibility()
        {
            // The fifth tab of each side is shown only for a device with a built-in auto telecoil
            // whose AutoTelecoil configuration value is 1. The parameter is read only once the
            // first test passes, and both devices are checked whatever was detected.
            tabMem5Left.Visibility = Visibility.Collapsed;
            tabMem5Right.Visibility = Visibility.Collapsed;
            if (HI[0].HasBuiltInAutoTelecoil && HI[0].ParametersConfig["AutoTelecoil"].Value == 1)
                tabMem5Left.Visibility = System.Windows.Visibility.Visible;
            if (HI[1].HasBuiltInAutoTelecoil && HI[1].ParametersConfig["AutoTelecoil"].Value == 1)
                tabMem5Right.Visibility = System.Windows.Visibility.Visible;
        }
        private void SetMemTabVisibility()
        {
            // Undetected sides count MAX_MEMORIES here, but the detection tests below still keep
            // their tabs hidden.
            ushort maxleft = MAX_MEMORIES, maxright = MAX_MEMORIES;
            switch (DetectedResults)
            {
                case TInstrumentDetectedResults.Left:
                    maxleft = HI[0].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Right:
                    maxright = HI[1].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Both:
                    maxleft = HI[0].MaxMemories;
                    maxright = HI[1].MaxMemories;
                    break;
            }
            // Tab 1 is never touched. Tabs 2 to 4 are collapsed and then shown for each side whose
            // memory count exceeds the tab's index and which a single-side detection does not
            // exclude. With None, all four tabs show on both sides. Example: Both, left 3 and
            // right 2 memories show left tabs 2 and 3 and right tab 2.
            tabMem2Left.Visibility = System.Windows.Visibility.Collapsed;
            tabMem3Left.Visibility = System.Windows.Visibility.Collapsed;
            tabMem4Left.Visibility = System.Windows.Visibility.Collapsed;
            tabMem2Right.Visibility = System.Windows.Visibility.Collapsed;
            tabMem3Right.Visibility = System.Windows.Visibility.Collapsed;
            tabMem4Right.Visibility = System.Windows.Visibility.Collapsed;
            if (maxleft > 1)
            {
                if (DetectedResults != TInstrumentDetectedResults.Right)
                    tabMem2Left.Visibility = System.Windows.Visibility.Visible;
            }
            if (maxright > 1)
            {
                if (DetectedResults != TInstrumentDetectedResults.Left)
                    tabMem2Right.Visibility = System.Windows.Visibility.Visible;
            }
            if (maxleft > 2)
            {
                if (DetectedResults != TInstrumentDetectedResults.Right)
                    tabMem3Left.Visibility = System.Windows.Visibility.Visible;
            }
            if (maxright > 2)
            {
                if (DetectedResults != TInstrumentDetectedResults.Left)
                    tabMem3Right.Visibility = System.Windows.Visibility.Visible;
            }
            if (maxleft > 3)
            {
                if (DetectedResults != TInstrumentDetectedResults.Right)
                    tabMem4Left.Visibility = System.Windows.Visibility.Visible;
            }
            if (maxright > 3)
            {
                if (DetectedResults != TInstrumentDetectedResults.Left)
                    tabMem4Right.Visibility = System.Windows.Visibility.Visible;
            }
            // The fifth tab is decided last, by the auto telecoil rule.
            UpdateMemoryTabsVisibility();
        }
        #endregion

        #region Copy memory
        private void btnCopyMem_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnCopyMem_Click",string.Format("Activating Memory Cpy panel based on button {0}.",((Button)sender).Name), TAppLog.LOG_FILENAME);
            // Routing is by the button's Name through SelectScreen.
            ActivateFittingPanel((Button)sender);
        }
        private void ctrlMemoryCopy_OnCopyMemorySelected(object sender, MemCopyEventArgs ev)
        {
            // Both charts are redrawn before the environment selections change. For a single copy,
            // the destination selection then takes the source memory's content, with the source
            // and destination controls chosen by srcSide and dstSide.
            UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.Both);
            UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.Both);
            if (ev.IsCopyAll == false)
            {
                switch (ev.srcSide)
                {
                    case TSide.Left:
                        switch (ev.dstSide)
                        {
                            case TSide.Left:
                                ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(ev.dstMem, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(ev.srcMem), false);
                                break;
                            case TSide.Right:
                                ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(ev.dstMem, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(ev.srcMem), false);
                                break;
                        }
                        break;
                    case TSide.Right:
                        switch (ev.dstSide)
                        {
                            case TSide.Left:
                                ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(ev.dstMem, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(ev.srcMem), false);
                                break;
                            case TSide.Right:
                                ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(ev.dstMem, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(ev.srcMem), false);
                                break;
                        }
                        break;
                }
            }
        }
        private void ctrlMemoryCopy_OnCopyMemoryAll(object sender, MemCopyEventArgs ev)
        {
            UpdateChartResponseCurves(TFittingSide.Left, TCurveTypes.Both);
            UpdateChartResponseCurves(TFittingSide.Right, TCurveTypes.Both);
            if (ev.IsCopyAll == true)
            {
                switch (ev.srcSide)
                {
                    case TSide.Left:
                        // A left source always writes into the right selection, and a right source
                        // into the left; dstSide matters only for the memory-count tests. Memory 0
                        // is always copied, and memory n only when both devices have more than n
                        // memories. Example: left 4 and right 2 copy memories 0 and 1.
                        ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(0, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(0), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 1 && HI[(int)ev.dstSide].MaxMemories > 1)
                            ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(1, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(1), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 2 && HI[(int)ev.dstSide].MaxMemories > 2)
                            ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(2, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(2), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 3 && HI[(int)ev.dstSide].MaxMemories > 3)
                            ctrlEnvironments.ctrlEnvironmentSelectionRight.SetMemoryContent(3, ctrlEnvironments.ctrlEnvironmentSelectionLeft.GetMemoryContent(3), false);
                        break;
                    case TSide.Right:
                        ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(0, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(0), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 1 && HI[(int)ev.dstSide].MaxMemories > 1)
                            ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(1, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(1), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 2 && HI[(int)ev.dstSide].MaxMemories > 2)
                            ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(2, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(2), false);
                        if (HI[(int)ev.srcSide].MaxMemories > 3 && HI[(int)ev.dstSide].MaxMemories > 3)
                            ctrlEnvironments.ctrlEnvironmentSelectionLeft.SetMemoryContent(3, ctrlEnvironments.ctrlEnvironmentSelectionRight.GetMemoryContent(3), false);
                        break;
                }
            }
        }
        #endregion

        #endregion
        #region Activate Panel
        #region Selectors
        private void pnlQuickAdjustments_ButtonSelected(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.pnlQuickAdjustments_ButtonSelected", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.pnlQuickAdjustments_ButtonSelected", 
                string.Format("Selected button: {0}.", pnlQuickAdjustments.SelectedButton.Name),
                TAppLog.LOG_FILENAME);
            // The selected button's Name is what SelectScreen matches against.
            ActivateFittingPanel(pnlQuickAdjustments.SelectedButton);
            TAppLog.LogMessage("ucFitting.pnlQuickAdjustments_ButtonSelected", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnForTabActivation_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnForTabActivation_Click", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.btnForTabActivation_Click",            
                string.Format("Activating fitting panel based on button {0}.", ((Button)sender).Name),
                TAppLog.LOG_FILENAME);
            // Routing is by Name, so a button renamed in XAML no longer matches any case in
            // SelectScreen.
            ActivateFittingPanel((Button)sender);
            TAppLog.LogMessage("ucFitting.btnForTabActivation_Click", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnFineAdjPanelSelection_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucFitting.btnFineAdjPanelSelection_Click", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.btnFineAdjPanelSelection_Click",
                string.Format("Activating fitting panel based on button {0}.", ((Button)sender).Name),
                TAppLog.LOG_FILENAME);
            ActivateFittingPanel((Button)sender);
            TAppLog.LogMessage("ucFitting.btnFineAdjPanelSelection_Click", "End.", TAppLog.LOG_FILENAME);
        }
        private void btnAdjustments_Click(object sender, RoutedEventArgs e)
        {
            // The adjustments button always leads to the quick adjustments tab.
            SelectScreen("btnQuickAdjustments");
        }
        #endregion
        #region Méthodes
        public void ActivateFittingPanel(Button ButtonSelected)
        {
            TAppLog.LogMessage("ucFitting.ActivateFittingPanel", "Start.", TAppLog.LOG_FILENAME);
            TAppLog.LogMessage("ucFitting.ActivateFittingPanel",
                string.Format("Activating fitting panel based on button {0}.", ButtonSelected.Name),
                TAppLog.LOG_FILENAME);
            // A thin wrapper: the button's Name becomes the panel name passed to SelectScreen.
            SelectScreen(ButtonSelected.Name);            
        }
        public void SelectScreen(string PanelName)
        {            
            // Default row and column spans for panels placed in a tab's grid; the fitting method,
            // curves, import and copy panels use 8 by 8 instead. Memory tabs are recomputed first
            // on every call. A name matching no case changes nothing else except the
            // BeginInit/EndInit pair at the end.
            int rowspan = 3;
            int colpan = 2;
            TAppLog.LogMessage("ucFitting.ActivateFittingPanel", 
                string.Format("Activating fitting panel based on panel name [{0}].", PanelName),
                TAppLog.LOG_FILENAME);
            SetMemTabVisibility();
            switch(PanelName)
            {
                #region Tab
                #region Instrument Setup                
                // Most cases close every panel first, so only one is open at a time. Import,
                // memory copy and curves spare their own panel, so the Open methods can see it and
                // toggle it.
                case "btnInstrumentSetup":
                case "Setup":
                    CloseAllOpenPanels();
                    OpenPanelInstrumentSetup();
                    break;
                #endregion
                #region Autofits
                case "btnInitialFit":
                case "Autofit":
                case "Initial Fit":
                    // Initial fit does not close panels here; OpenPanelInitialFit closes them
                    // after switching tab.
                    OpenPanelInitialFit();
                    break;
                #endregion
                #region Quick Adjustment
                case "btnQuickAdjustments":
                case "Quick Adjustments":
                    CloseAllOpenPanels();
                    // Quick and fine adjustments switch tab and recompute button visibility, which
                    // depends on the parameters of the connected devices.
                    tabControlFitting.SelectedItem = tabQuickAdjustments;
                    SetButtonVisibility();
                    break;
                #endregion
                #region Fine Adjustments
                case "btnFineAdjustments":
                case "Fine Adjustments":
                    CloseAllOpenPanels();
                    tabControlFitting.SelectedItem = tabFineAdjustments;
                    SetButtonVisibility();
                    break;
                #endregion
                #region Import
                case "btnImportSession":
                case "btnImportExport":
                case "Import":
                    // The session import panel is spared so a second press can close it instead of
                    // recreating it.
                    CloseAllOpenPanelsExcept(_pnlSessionHistory);
                    OpenPanelSessionHistory();
                    break;
                #endregion
                #region Memory Copy - Reception
                case "btnCopyMemLeft":
                    // Each copy button opens the panel with its own side as the copy source.
                    CloseAllOpenPanelsExcept(_pnlCopyMem);
                    OpenPanelMemoryCopy(TSide.Left);
                    break;
                case "btnCopyMemRight":
                    CloseAllOpenPanelsExcept(_pnlCopyMem);
                    OpenPanelMemoryCopy(TSide.Right);
                    break;
                #endregion
                #region Show Curves
                case "btnShowCurves":
                    CloseAllOpenPanelsExcept(_pnlCurves);
                    OpenPanelShowCurves();
                    break;
                #endregion
                #region Export
                case "btnCopyMem":
                    CloseAllOpenPanelsExcept(_pnlCopyMem);
                    // btnCopyMem takes ValidSide as the source, and a Both value becomes Left in
                    // OpenPanelMemoryCopy.
                    OpenPanelMemoryCopy(ValidSide);
                    break;
                #endregion
                #region Finalize
                case "btnFinish":
                case "Finish":
                case "btnFinalize":
                case "Finalize":
                case "finalize":
                    // Finalizing only switches tab; open panels are not closed.
                    tabControlFitting.SelectedItem = tabFinish;
                    break;
                #endregion
                #endregion
                #region Instrument Setup
                #region Factory Settings
                case "btnFactorySettings":
                case "Factory Settings":
                    CloseAllOpenPanels();
                    // Each press builds a new factory settings control bound to the fitting view
                    // model. Both memory access events are unsubscribed before subscribing,
                    // leaving one handler each, and they lead to tab and memory clamping.
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucFactorySettings()
                    {
                        DataContext = AppVM.FittingViewModel
                    }, Localization.Resources.rsFactorySettings, 0, 0, rowspan, colpan);
                    (_pnl.MainControl as ucFactorySettings).ctrlMemoryAccess.OnSelectionChangedLeft -= new RoutedEventHandler(ctrlFactorySettings_OnChangedMemAccessType);
                    (_pnl.MainControl as ucFactorySettings).ctrlMemoryAccess.OnSelectionChangedLeft += new RoutedEventHandler(ctrlFactorySettings_OnChangedMemAccessType);
                    (_pnl.MainControl as ucFactorySettings).ctrlMemoryAccess.OnSelectionChangedRight -= new RoutedEventHandler(ctrlFactorySettings_OnChangedMemAccessType);
                    (_pnl.MainControl as ucFactorySettings).ctrlMemoryAccess.OnSelectionChangedRight += new RoutedEventHandler(ctrlFactorySettings_OnChangedMemAccessType);
                    break;
                #endregion
                #region Instrument State
                case "btnInstrumentParams":
                case "Instrument Params":
                    CloseAllOpenPanels();
                    // Instrument parameters and the other setup panels below are placed at row 0,
                    // column 0 of grdHISetup with the default spans, and the new panel replaces
                    // the reference in _pnl.
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucInstrumentState()
                    {
                        DataContext = AppVM.FittingViewModel
                    }, Localization.Resources.rsInstrumentParameters, 0, 0, rowspan, colpan);
                    break;
                #endregion
                case "btnCircuitParams":
                case "Circuit Params":
                    // A notification appears only when the export reports success. A false result
                    // shows nothing, and no panel is opened or closed.
                    if ( ExportCircuitSettings() )
                        msgUserNotification.SendUserNotification("Circuit settings were exported successfully", Localization.Resources.rsExportCircuitSettings, MessageBoxImage.Asterisk, 5, VerticalAlignment.Center);
                    break;
                #region Coupling
                case "btnCoupling":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucCoupling()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsCoupling, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Indicators
                case "btnIndicators":
                case "Indicators":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucIndicators()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsIndicators, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region External Controls
                case "btnManualControls":
                case "Manual Controls":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucManualControls()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsManualControls, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Soft Touch
                case "btnSoftTouch":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucSoftTouch()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsSoftTouch, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Startup
                case "btnStartup":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucStartup()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsStartup, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Fitting Method
                case "btnFittingMethod":
                    CloseAllOpenPanels();
                    // This panel gets the whole app view model and an 8×8 span. Its target changes
                    // redraw the target curves on both charts.
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucFittingMethod()
                    {
                        DataContext = AppVM
                    }, Localization.Resources.rsFittingMethod, 0, 0, 8, 8);
                    (_pnl.MainControl as ezFIT.Fitting.Controls.ucFittingMethod).OnChangedTargetCurves -= new ucFittingMethod.OnChangedTargetCurvesHandler(OnRefreshTargetChartCurves);
                    (_pnl.MainControl as ezFIT.Fitting.Controls.ucFittingMethod).OnChangedTargetCurves += new ucFittingMethod.OnChangedTargetCurvesHandler(OnRefreshTargetChartCurves);
                    break;
                #endregion
                #region Wireless
                case "btnWireless":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdHISetup, new ezFIT.Fitting.Controls.ucWireless()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsWireless, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #endregion
                #region Fitting Solutions
                #region Basic Solutions
                case "btnBasicSolutions":
                    CloseAllOpenPanels();
                    // Solution, acclimatization and balance panels sit in the quick adjustments
                    // grid, and the gain, compression and other fine adjustment panels in
                    // grdFineAdj.
                    _pnl = new TAdjustmentsPanel(grdQuickAdj, new ezFIT.Fitting.Solutions.ucSolutionsBasic()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, String.Format("{0} ({1})", Localization.Resources.rsSolutions, Localization.Resources.rsBasic), 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Aud Pro
                case "btnSolutions":
                case "Solutions":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdQuickAdj, new ezFIT.Fitting.Solutions.ucSolutionsGuide()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, String.Format("{0} ({1})", Localization.Resources.rsSolutions, Localization.Resources.rsAdvanced), 0, 0, rowspan, colpan);
                    break;
                #endregion

                #region Acclimatization
                case "btnAcclimatization":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdQuickAdj, new ezFIT.Fitting.Controls.ucAcclimatization()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsAcclimatization, 0, 0, rowspan, colpan);
                    break;
                #endregion

                #region Balance
                case "btnBalance":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdQuickAdj, new ezFIT.Fitting.Controls.ucBalance()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsBalance, 0, 0, rowspan, colpan);
                    break;
                #endregion



                #region Equalizers Gain
                case "btnGainEqualizers":
                case "Gain / Equalizers":
                    // Only this case checks AppVM before creating its panel. Without a view model,
                    // a message box reports that the panel cannot be bound.
                    if (null != AppVM)
                    {
                        CloseAllOpenPanels();
                        _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucEqualizersGain()
                        {
                            DataContext = AppViewModel.FittingViewModel
                        }, String.Format("{0} / {1}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain), 0, 0, rowspan, colpan);
                    }
                    else
                    {
                        MessageBox.Show("ucFitting: Cannot assign FittingModelView to ucEqualizerGain");
                    }
                    break;
                #endregion
                #region Frequency Cut-Off
                case "btnFreqCutOff":
                case "Frequency Cut-off":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucFreqCutOff()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsFrequencyCutOff, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Compression
                case "btnCompression":
                case "Compression":
                    CloseAllOpenPanels();
                    // The compression control gets the name pnlCompression as well as the fitting
                    // view model.
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucCompression()
                    {
                        Name = "pnlCompression",
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsCompression, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Expansion
                case "btnExpansion":
                case "Expansion":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucExpansion()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsExpansion, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Input Options
                case "btnMicInputOptions":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucMicInputOptions()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsInputOptions, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Adaptive
                case "btnAdaptive":
                case "Adaptive":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucAdaptive()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsAdaptive, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region In Situ Verification
                case "btnInSituVerification":
                case "In Situ Verification":
                case "Verification":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucInSituVerification()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsInSituVerification, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #region Datalog
                case "btnDatalog":
                case "Datalog":
                    CloseAllOpenPanels();
                    _pnl = new TAdjustmentsPanel(grdFineAdj, new ezFIT.Fitting.Controls.ucDatalog()
                    {
                        DataContext = AppViewModel.FittingViewModel
                    }, Localization.Resources.rsDatalog, 0, 0, rowspan, colpan);
                    break;
                #endregion
                #endregion
            }
            // Every call, matched or not, ends with this BeginInit/EndInit pair on the tab
            // control.
            tabControlFitting.BeginInit();
            tabControlFitting.EndInit();
            TAppLog.LogMessage("ucFitting.ActivateFittingPanel", "End.", TAppLog.LOG_FILENAME);
        }
        private void OpenPanelInstrumentSetup()
        {
            // Switches tab, then closes panels, rebinds the gain slider and environments, and
            // re-subscribes the swap handler once.
            tabControlFitting.SelectedItem = tabInstrumentSetup;
            CloseAllOpenPanels();
            ezFIT.Tools.TBindingTools.BindControl(this.DataContext, sliderGain, "Matrix_gain", TParamType.Memory);
            ctrlEnvironments.SetDataBinding();
            ctrlEnvironments.OnSwapMemories -= new ucEnvironmentManager.OnSwapMemoriesHandler(ctrlEnvironments_OnSwapMemories);
            ctrlEnvironments.OnSwapMemories += new ucEnvironmentManager.OnSwapMemoriesHandler(ctrlEnvironments_OnSwapMemories);
            // The re-entry flag is cleared before SetFormControlsVisibility sets the memory tabs,
            // so those changes pass through the normal tab handler.
            _IsMemChangeInProgress = false;
            SetFormControlsVisibility();
        }
        private void OpenPanelInitialFit()
        {
            tabControlFitting.SelectedItem = tabAutofits;
            CloseAllOpenPanels();
            ctrlEnvironments.SetVisibility();
            // Copy events of both environment selections are unsubscribed then subscribed, so
            // repeated visits keep one handler each. They reuse the handlers of the memory copy
            // panel.
            ctrlEnvironments.ctrlEnvironmentSelectionLeft.OnCopyMemorySelected -= new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
            ctrlEnvironments.ctrlEnvironmentSelectionLeft.OnCopyMemorySelected += new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
            ctrlEnvironments.ctrlEnvironmentSelectionRight.OnCopyMemorySelected -= new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
            ctrlEnvironments.ctrlEnvironmentSelectionRight.OnCopyMemorySelected += new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
            ctrlEnvironments.ctrlEnvironmentSelectionLeft.OnCopyMemoryAll -= new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
            ctrlEnvironments.ctrlEnvironmentSelectionLeft.OnCopyMemoryAll += new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
            ctrlEnvironments.ctrlEnvironmentSelectionRight.OnCopyMemoryAll -= new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
            ctrlEnvironments.ctrlEnvironmentSelectionRight.OnCopyMemoryAll += new ezFIT.Fitting.Autofit.ucEnvironmentSelection.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
        }
        private void OpenPanelShowCurves()
        {
            // Toggle: an open panel is closed but kept in the field, and a closed or absent one is
            // created anew. A second press therefore closes the panel, and a third opens a fresh
            // one.
            if (_pnlCurves != null)
            {
                if (_pnlCurves.IsOpen)
                {
                    _pnlCurves.ClosePanel();
                    _pnlCurves.Close();
                }
                else
                {
                    _pnlCurves.Close();
                    CreatePanelShowCurves();
                }
            }
            else
            { CreatePanelShowCurves(); }
        }
        private void CreatePanelShowCurves()
        {
            // Hosted in the Grid that is the Content of the selected tab, so any tab active when
            // this runs must have a Grid as content. The curves control's DataContext is this
            // ucFitting itself, not the view model.
            _pnlCurves = new TAdjustmentsPanel((Grid)((TabItem)tabControlFitting.SelectedItem).Content, new ezFIT.Fitting.Controls.ucChartCurves()
            {
                DataContext = this
            }, string.Format("{0} / {1}", Localization.Resources.rsAudiogram, Localization.Resources.rsChartCurves), 0, 0, 8, 8);
            // Event Listening
            _pnlCurves.OnClosePanel -= new TAdjustmentsPanel.OnClosePanelHandler(OnPanelClose_ChartCurves);
            // Closing the panel, or changing its curve selection, redraws both charts.
            _pnlCurves.OnClosePanel += new TAdjustmentsPanel.OnClosePanelHandler(OnPanelClose_ChartCurves);
            ((ezFIT.Fitting.Controls.ucChartCurves)_pnlCurves.MainControl).OnChangedCurveSelection -= new ucChartCurves.OnChangedCurveSelectionHandler(OnChangedCurveSelection_ChartCurves);
            ((ezFIT.Fitting.Controls.ucChartCurves)_pnlCurves.MainControl).OnChangedCurveSelection += new ucChartCurves.OnChangedCurveSelectionHandler(OnChangedCurveSelection_ChartCurves);
        }
        private void OpenPanelSessionHistory()
        {
            // Same toggle as the curves panel: an open import panel closes, and a closed one is
            // replaced by a new one.
            if (_pnlSessionHistory != null)
            {
                if (_pnlSessionHistory.IsOpen)
                {
                    _pnlSessionHistory.ClosePanel();
                    _pnlSessionHistory.Close();
                }
                else
                {
                    _pnlSessionHistory.Close();
                    CreatePanelSessionHistory();
                }
            }
            else
            { CreatePanelSessionHistory(); }
        }
        private void CreatePanelSessionHistory()
        {
            // The import list uses the app view model with review hidden. A completed import runs
            // ctrlSessionHistory_OnImportEvent, which ends by closing all panels.
            _pnlSessionHistory = new TAdjustmentsPanel((Grid)((TabItem)tabControlFitting.SelectedItem).Content, new ezFIT.Fitting.Controls.ucSessionList()
            {
                ShowReview = false,
                DataContext = AppVM
            }, Localization.Resources.rsImport, 0, 0, 8, 8);
            // Event Listening
            ((ezFIT.Fitting.Controls.ucSessionList)_pnlSessionHistory.MainControl).OnSessionImported -= new ezFIT.Fitting.Controls.ucSessionList.OnSessionImportedHandler(ctrlSessionHistory_OnImportEvent);
            ((ezFIT.Fitting.Controls.ucSessionList)_pnlSessionHistory.MainControl).OnSessionImported += new ezFIT.Fitting.Controls.ucSessionList.OnSessionImportedHandler(ctrlSessionHistory_OnImportEvent);
        }
        private void OpenPanelMemoryCopy(TSide aSrcSide)
        {
            // Both is treated as Left, and the source memory is read from that device now.
            aSrcSide = aSrcSide == TSide.Both ? TSide.Left : aSrcSide;
            ushort srcmem = HI[(int)aSrcSide].ActiveMemory;
            if (_pnlCopyMem != null)
            {
                if (_pnlCopyMem.IsOpen)
                {
                    // Pressing the same side again while open closes the panel. Pressing the other
                    // side replaces it with a new one for that side. A closed or absent panel is
                    // always created afresh.
                    if (((ucMemoryCopy)_pnlCopyMem.MainControl).PanelActiveSide == aSrcSide)
                    {
                        _pnlCopyMem.ClosePanel();
                        _pnlCopyMem.Close();
                    }
                    else
                    {
                        _pnlCopyMem.ClosePanel();
                        _pnlCopyMem.Close();
                        CreatePanelMemoryCopy(aSrcSide,srcmem);
                    }
                }
                else
                {
                    _pnlCopyMem.Close();
                    CreatePanelMemoryCopy(aSrcSide, srcmem);
                }
            }
            else
            {
                CreatePanelMemoryCopy(aSrcSide, srcmem);
            }
        }
        private void CreatePanelMemoryCopy(TSide aSide, ushort aSourceMem)
        {
            // The copy control gets the side, copy events wired to the shared handlers, and the
            // source memory, so the panel opens on the memory active when it was created.
            _pnlCopyMem = new TAdjustmentsPanel((Grid)((TabItem)tabControlFitting.SelectedItem).Content, new ezFIT.Fitting.Controls.ucMemoryCopy()
            {
                DataContext = AppVM.FittingViewModel,
                PanelActiveSide = aSide
            }, Localization.Resources.rsCopyMemories, 0, 0, 8, 8);
            
            // Event Listening
            if (_pnlCopyMem.MainControl != null)
            {
                ((ezFIT.Fitting.Controls.ucMemoryCopy)_pnlCopyMem.MainControl).OnCopyMemorySelected -= new ucMemoryCopy.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
                ((ezFIT.Fitting.Controls.ucMemoryCopy)_pnlCopyMem.MainControl).OnCopyMemorySelected += new ucMemoryCopy.OnCopyMemorySelectedHandler(ctrlMemoryCopy_OnCopyMemorySelected);
                ((ezFIT.Fitting.Controls.ucMemoryCopy)_pnlCopyMem.MainControl).OnCopyMemoryAll -= new ucMemoryCopy.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
                ((ezFIT.Fitting.Controls.ucMemoryCopy)_pnlCopyMem.MainControl).OnCopyMemoryAll += new ucMemoryCopy.OnCopyMemoryAllHandler(ctrlMemoryCopy_OnCopyMemoryAll);
                ((ezFIT.Fitting.Controls.ucMemoryCopy)_pnlCopyMem.MainControl).SetActiveMemory(aSourceMem);
            }
        }
        public void CloseAllOpenPanels()
        {
            // Passing null means no panel is spared.
            CloseAllOpenPanelsExcept(null);
        }
        private void CloseAllOpenPanelsExcept(TAdjustmentsPanel aPanelToExcept)
        {
            // Each panel field other than the spared one is closed and cleared, but only when it
            // is open; a panel already closed stays in its field. The comparison is by reference.
            if (_pnl != null && _pnl != aPanelToExcept)
                if (_pnl.IsOpen)
                {
                    _pnl.ClosePanel();
                    _pnl.Close();
                    _pnl = null;
                }
            if (_pnlSessionHistory != null && _pnlSessionHistory != aPanelToExcept)
                if (_pnlSessionHistory.IsOpen)
                {
                    _pnlSessionHistory.ClosePanel();
                    _pnlSessionHistory.Close();
                    _pnlSessionHistory = null;
                }
            if (_pnlCurves != null && _pnlCurves != aPanelToExcept)
                if (_pnlCurves.IsOpen)
                {
                    _pnlCurves.ClosePanel();
                    _pnlCurves.Close();
                    _pnlCurves = null;
                }
            if (_pnlCopyMem != null && _pnlCopyMem != aPanelToExcept)
                if (_pnlCopyMem.IsOpen)
                {
                    _pnlCopyMem.ClosePanel();
                    _pnlCopyMem.Close();
                    _pnlCopyMem = null;
                }
        }
        private TSide GetOppositeSide(TSide aSide)
        {
            // Any side other than Left, Both included, maps to Left.
            if (aSide == TSide.Left) return TSide.Right; else return TSide.Left;
        }
        private bool IsSoftTouchSupported(TInstrumentDetectedResults aDetectedResults)
        {
            // Uses the same rule as the soft touch button in SetButtonVisibility: MemoryTap
            // present and SoftTouch equal to 1 on the side asked for, or on either side for Both.
            // None and any other value give false.
            bool result = false;
            switch (aDetectedResults)
            {
                case TInstrumentDetectedResults.Left:
                    if (AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Left].ParametersConfig["MemoryTap"] != null
                        && AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Left].ParametersCustom["SoftTouch"].Value == 1)
                        result = true;
                    break;
                case TInstrumentDetectedResults.Right:
                    if (AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Right].ParametersConfig["MemoryTap"] != null
                        && AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Right].ParametersCustom["SoftTouch"].Value == 1)
                        result = true;
                    break;
                case TInstrumentDetectedResults.Both:
                    if ((AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Left].ParametersConfig["MemoryTap"] != null
                        && AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Left].ParametersCustom["SoftTouch"].Value == 1)
                        ||
                        (AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Right].ParametersConfig["MemoryTap"] != null
                        && AppVM.FittingViewModel.Fitting.Instruments[(int)TSide.Right].ParametersCustom["SoftTouch"].Value == 1))
                        result = true;
                    break;
            }
            return result;
        }
        private void ctrlManualControls_MemAccess_Checked(object sender, RoutedEventArgs e)
        {
            // Checking and unchecking do the same work: tabs first, then environments reloaded
            // from the devices and their visibility recomputed.
            SetMemTabVisibility();
            ctrlEnvironments.LoadEnvironmentsFromInstruments();
            ctrlEnvironments.SetVisibility();
        }
        private void ctrlManualControls_MemAccess_Unchecked(object sender, RoutedEventArgs e)
        {
            SetMemTabVisibility();
            ctrlEnvironments.LoadEnvironmentsFromInstruments();
            ctrlEnvironments.SetVisibility();
        }
        #endregion
        #endregion
        private void btnMuteInstrument_Click(object sender, RoutedEventArgs e)
        {
            // The side comes from the button name; any name without Left counts as right.
            string sSenderName = ((Button)sender).Name;
            TSide senderSide = sSenderName.Contains("Left") ? TSide.Left : TSide.Right;
            ToggleMute(senderSide);
            // While binaural with two devices, the other side is toggled too, each independently.
            // Example: left muted and right unmuted, a click on left unmutes left and mutes right.
            if ( AppVM.FittingViewModel.Fitting.DetectedResults == TInstrumentDetectedResults.Both 
                && AppVM.FittingViewModel.Fitting.ActiveInstrumentSide == TActiveInstrumentSide.Binaural )
                ToggleMute(GetOppositeSide(senderSide));
        }
        private void ToggleMute(TSide Side)
        {
            // Sends the opposite of the device's current IsMuted, then picks the icon from IsMuted
            // as read after the command.
            if (AppVM.FittingVM.Fitting.Instruments[(int)Side].IsMuted)
            {
                AppVM.FittingVM.cmdMuteInstrument(Side, false);
            }
            else
            {
                AppVM.FittingVM.cmdMuteInstrument(Side, true);
            }
            SetMuteButtonImage(Side);
        }
        private void SetMute(TSide Side, bool MuteStatus)
        {
            // Forces a state without reading the old one. It is used to unmute both sides after
            // connecting or programming.
            AppVM.FittingVM.cmdMuteInstrument(Side, MuteStatus);
            SetMuteButtonImage(Side);
        }
        private void SetMuteButtonImage(TSide Side)
        {
            // The icon follows the device's IsMuted flag; only Left and Right have an icon to
            // update.
            switch (Side)
            {
                case TSide.Left:
                    if (AppVM.FittingVM.Fitting.Instruments[(int)Side].IsMuted)
                    {
                        UpdateMutedIcon(imgIconMutedLeft, "/ezFIT;component/images/icons/icon-muted.png");
                    }
                    else
                        UpdateMutedIcon(imgIconMutedLeft, "/ezFIT;component/images/icons/icon-unmuted-300x300.png");
                    break;
                case TSide.Right:
                    if (AppVM.FittingVM.Fitting.Instruments[(int)Side].IsMuted)
                    {
                        UpdateMutedIcon(imgIconMutedRight, "/ezFIT;component/images/icons/icon-muted.png");
                    }
                    else
                        UpdateMutedIcon(imgIconMutedRight, "/ezFIT;component/images/icons/icon-unmuted-300x300.png");
                    break;
            }
        }
        private void UpdateMutedIcon(Image anImage, string imgpath)
        {
            // RelativeOrAbsolute accepts the component-relative paths passed above. A new
            // BitmapImage is built on every call.
            Uri uri = new Uri(imgpath, UriKind.RelativeOrAbsolute);
            BitmapImage image = new BitmapImage(uri);
            anImage.Source = image;
        }
        private void SetSliderVisibilityAll()
        {    
            // Only the gain slider currently has its halves shown or hidden here.
            SetSliderVisibility(sliderGain);
        }
        private void SetSliderVisibility(ucBinauralEQSlider slider)
        {
            // The left half shows unless only the right device was detected, and the right half
            // unless only the left was. Both halves show for Both and None.
            if (this.DataContext != null)
            {
                TInstrumentDetectedResults detectedResults = (this.DataContext as TFittingViewModel).Fitting.DetectedResults;
                slider.VisibilityLeft = detectedResults != TInstrumentDetectedResults.Right ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                slider.VisibilityRight = detectedResults != TInstrumentDetectedResults.Left ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        private void ctrlSessionHistory_OnImportEvent(object sender, EventArgs e)
        {
            // After an import, the slider and environment bindings and the swap subscription are
            // renewed.
            ezFIT.Tools.TBindingTools.BindControl(this.DataContext, sliderGain, "Matrix_gain", TParamType.Memory);
            ctrlEnvironments.SetDataBinding();
            ctrlEnvironments.OnSwapMemories -= new ucEnvironmentManager.OnSwapMemoriesHandler(ctrlEnvironments_OnSwapMemories);
            ctrlEnvironments.OnSwapMemories += new ucEnvironmentManager.OnSwapMemoriesHandler(ctrlEnvironments_OnSwapMemories);
            // Memory tabs and active memories are corrected for the imported devices before
            // descriptions, previews and environments are rebuilt.
            SetMemTabVisibility();
            ChangeToValidMemory();
            UpdateProductDescription();
            UpdateProductView(AppVM.FittingViewModel.Fitting.DetectedResults);
            ctrlEnvironments.SetVisibility();
            ctrlEnvironments.LoadEnvironmentsFromInstruments();
            // Closing all panels last also closes the import panel that raised this event.
            CloseAllOpenPanels();
        }
        public bool ExportCircuitSettings()
        {            
            // The result comes straight from the fitting module; SelectScreen shows a notification
            // only when it is true.
            return AppVM.FittingViewModel.Fitting.ExportCircuitSettings("");
        }
        private void ResetFittingSessionAndControls(bool ResetControlsOnly = false)
        {
            // Without ResetControlsOnly, the session and its audiogram are reset first. In every
            // case the default active side is set before SetFormControlsVisibility reads
            // ActiveInstrumentSide, and the autofit buttons are cleared afterwards.
            if ( !ResetControlsOnly )
            {
                AppVM.FittingViewModel.ResetFittingSession();
                AppVM.SetCurrentSessionAudiogram();
            }
            SetActiveInstrumentDefault();
            SetFormControlsVisibility();
            ctrlEnvironments.ClearAutofitButtons();
        }

        private void btnInitialFitInfo_Click(object sender, RoutedEventArgs e)
        {

        }
        #region Routed events - binaural IPad switches - external VC setting
        private void RouteToggleSwitchLeft(object sender, RoutedEventArgs e)
        {
            // Only switches named ctrlExternalVC act; every other binaural switch inside this
            // control bubbles through here without effect.
            if ( ((Control)e.OriginalSource).Name == "ctrlExternalVC")
                SetVCToProductSpec(TProgInterfaceSide.Left);
        }
        private void RouteToggleSwitchRight(object sender, RoutedEventArgs e)
        {
            if (((Control)e.OriginalSource).Name == "ctrlExternalVC")
                SetVCToProductSpec(TProgInterfaceSide.Right);
        }
        private void SetVCToProductSpec(TProgInterfaceSide aSide)
        {
            try
            {
                // The product is looked up through the detected product ID of the side, using the
                // side's integer value as the index into DetectedProductIDs.
                TFittingModule fittingModule = (this.DataContext as TFittingViewModel).Fitting;
                TProductSpecification product = null;
                product = AppViewModel.ProductList[fittingModule.DetectedProductIDs[((int)aSide)]];
                if ((null != product) && product.IsStockProduct && product.SupportedVCTypes.Count == 1)
                    switch (product.SupportedVCTypes[0])
                    {
                        // Only stock products with exactly one supported VC type change VC_Mode,
                        // which is set through the display text of the matching resource. Zero or
                        // several types leave it untouched.
                        case TVCMode.None:
                            fittingModule.Instruments[(int)aSide].Parameters[TParamName.VC_Mode].SetParamValueByDisplay(Localization.Resources.rsNone);
                            break;
                        case TVCMode.Analog:
                            fittingModule.Instruments[(int)aSide].Parameters[TParamName.VC_Mode].SetParamValueByDisplay(Localization.Resources.rsAnalogVolumeControlAbbrev);
                            break;
                        case TVCMode.Digital:
                            fittingModule.Instruments[(int)aSide].Parameters[TParamName.VC_Mode].SetParamValueByDisplay(Localization.Resources.rsDigitalVolumeControlAbbrev);
                            break;
                    }
            }
            catch (Exception e)
            {
                // Any exception raised while looking up the product or setting VC_Mode is logged
                // and swallowed, so the switch change itself still stands.
                TAppLog.LogException("ucFitting.SetVCToProductSpec", e, TAppLog.LOG_FILENAME);
            }
        }
        #endregion
    }
}
