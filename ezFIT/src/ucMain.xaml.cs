using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Customization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Patient.AudiologicalInfo;
using ezFIT.Fitting;
using ezFIT.Products;
using ezFIT.Tools.Controls;

namespace ezFIT
{
    /// <summary>
    /// The shell that winMain shows. It creates the view model, hands it to the top-level screens
    /// (patients, products, fitting with its navigation, reports, options) and answers the events
    /// those screens raise for their host.
    /// </summary>
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// The brand comes from the AppCustomCompany setting. The patient screen starts on its
        /// search panel (or a new patient when there are none) before it is first shown.
        /// </summary>
        public ucMain()
        {
            TAppLog.LogMessage("ucMain.ctor", "Start.");
            InitializeComponent();

            TAppCustomization lCustomization = new TAppCustomization();
            lCustomization.RetrieveCompany(ezFIT.Properties.Settings.Default.AppCustomCompany);
            AppVM = new TAppViewModel(lCustomization.Company.Code);

            ctrlPatientInfo.AppViewModel = AppVM;
            ctrlProducts.DataContext = AppVM;
            ctrlFitting.AppViewModel = AppVM;
            ctrlReports.DataContext = AppVM;
            ctrlAppOptions.DataContext = AppVM;

            ctrlPatientInfo.OnReviewSessionLoaded += ctrlPatientInfo_OnReviewSessionLoaded;
            ctrlProducts.InstrumentSelectionScreen.OnClickedSelected += InstrumentSelection_OnClickedSelected;
            AddHandler(ucInstrumentSelection.SimulateInstrumentEvent, new RoutedEventHandler(InstrumentSelection_SimulateInstrument));
            AddHandler(ucSaveFitting.ViewReportEvent, new RoutedEventHandler(SaveFitting_ViewReport));
            AddHandler(ucUserNotification.OnUserNotificationRoutedEvent, new ucUserNotification.UserNotificationRoutedEventHandler(UserNotification_OnUserNotification));
            AddHandler(ucUserNotification.OnUserNotificationClearRoutedEvent, new RoutedEventHandler(UserNotification_OnUserNotificationClear));

            ctrlPatientInfo.Startup();
            TAppLog.LogMessage("ucMain.ctor", "End.");
        }

        public TAppViewModel AppVM { get; private set; }

        /// <summary>
        /// Shows the options screen; from the options screen (its OK button) it goes back to the
        /// patient screen.
        /// </summary>
        public void DisplaySettingsPanel()
        {
            tabMain.SelectedItem = (tabMain.SelectedItem == tabAppOptions) ? tabPatientInfo : tabAppOptions;
        }

        /// <summary>
        /// Program (ucSaveFitting): writes the fitting into the instruments and stores it with the
        /// patient, as its two check boxes ask.
        /// </summary>
        public void btnSaveAndProg_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucMain.btnSaveAndProg_Click", "Start.");
            ucSaveFitting lSaveFitting = ctrlFitting.SaveFittingScreen;
            AppVM.SaveAndProgram(lSaveFitting.chkSaveToInstrument.IsChecked == true, lSaveFitting.chkSaveToDatabase.IsChecked == true);
            ctrlFitting.UpdateUIAfterInstrumentProgrammed();
            TAppLog.LogMessage("ucMain.btnSaveAndProg_Click", "End.");
        }

        private void InstrumentSelection_SimulateInstrument(object sender, RoutedEventArgs e)
        {
            tabMain.SelectedItem = tabFitting;
            ctrlFitting.SimulateInstrument();
        }

        /// <summary>
        /// Connects to the instruments through the stored programming box. When none is found the
        /// connection wizard helps; its Finish connects again through the box chosen there.
        /// </summary>
        private void InstrumentSelection_OnClickedSelected(object sender, EventArgs e)
        {
            tabMain.SelectedItem = tabFitting;
            ConnectInstrument(true);
            if ((int)AppVM.FittingViewModel.DetectedResults < 0)
            {
                winConnectionWizard lWizard = new winConnectionWizard() { DataContext = AppVM, Owner = Window.GetWindow(this) };
                lWizard.OnFinished += ConnectionWizard_OnFinished;
                lWizard.ShowDialog();
            }
        }

        private void ConnectionWizard_OnFinished(object sender, OnWizConnectionFinishedEventArgs e)
        {
            TAppSettings.SetValue("ProgrammingBox", e.ProgIntf.ToString(), "ezFIT");
            ConnectInstrument(true);
        }

        /// <summary>
        /// Where a connected instrument holds an audiogram other than the patient's, the user
        /// chooses which one the fitting uses (winAudiogramMismatch). The instrument's becomes the
        /// patient's and the session's, and the instruments are read again to prescribe from it.
        /// </summary>
        private void ConnectInstrument(bool ResetSession)
        {
            ctrlFitting.ConnectInstrument(ResetSession);
            bool lChanged = false;
            for (int lSide = 0; lSide < 2; lSide++)
            {
                TAudiogram lRead = AppVM.FittingViewModel.Fitting.InstrumentAudiograms[lSide];
                TAudiogram lPatient = AppVM.Audiometry.AirConductionAudiogram[lSide];
                if (!AppVM.FittingViewModel.Fitting.IsOtherAudiogramRead((TSide)lSide, lPatient))
                    continue;
                winAudiogramMismatch lWindow = new winAudiogramMismatch() { Owner = Window.GetWindow(this) };
                lWindow.ctrlAudiogramDB.SetAudiogramValues(lPatient.StimulusUninterpolated, lSide, TAudiogramContentType.AirConduction);
                lWindow.ctrlAudiogramHI.SetAudiogramValues(lRead.StimulusUninterpolated, lSide, TAudiogramContentType.AirConduction);
                lWindow.ShowDialog();
                if (lWindow.AudiogramSource == TAudiogramSource.Instrument)
                {
                    lPatient.StimulusUninterpolated = (int[])lRead.StimulusUninterpolated.Clone();
                    lChanged = true;
                }
            }
            if (lChanged)
            {
                AppVM.SetCurrentSessionAudiogram();
                ctrlFitting.ConnectInstrument(false);
            }
        }

        /// <summary>
        /// A session chosen for review has been loaded into simulated instruments: the fitting
        /// screen shows it.
        /// </summary>
        private void ctrlPatientInfo_OnReviewSessionLoaded(object sender, EventArgs e)
        {
            tabMain.SelectedItem = tabFitting;
            ctrlFitting.SimulateInstrument(true);
        }

        /// <summary>
        /// The screens' notifications bubble up to here and show in the notification area, at the
        /// height the screen asked for.
        /// </summary>
        private void UserNotification_OnUserNotification(object sender, UserNotificationRoutedEventArgs e)
        {
            ctrlUserNotificationArea.VerticalAlignment = e.VerticalAlignmentRequested;
            ctrlUserNotificationArea.SetTextMessage(e.Message, e.Title, e.MessageBoxImage, e.TimeSpanInSeconds);
        }

        private void UserNotification_OnUserNotificationClear(object sender, RoutedEventArgs e)
        {
            ctrlUserNotificationArea.HideNotification();
        }

        private void SaveFitting_ViewReport(object sender, RoutedEventArgs e)
        {
            tabMain.SelectedItem = tabReports;
        }

        private void ctrlFittingNavigation_ButtonSelected(object sender, RoutedEventArgs e)
        {
            tabMain.SelectedItem = tabFitting;
            ctrlFittingNavigation.SetButtonFocus(ctrlFittingNavigation.SelectedButton);
            ctrlFitting.ActivateFittingPanel(ctrlFittingNavigation.SelectedButton);
        }
    }
}
