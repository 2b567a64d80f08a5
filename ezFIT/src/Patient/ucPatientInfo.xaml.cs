/*
 * Hosts the patient tab: a contact-info area with slide-in panels for the patient list, record,
 * insurance, notes and session history, and an audiological area with left, right and binaural
 * audiogram charts plus panels for audiogram input, speech and impedance tests. All state lives in
 * the TAppViewModel held by the AppViewModel dependency property, which also becomes the
 * DataContext of this control and of every panel it creates. Most user actions go through
 * PerformRequestedOperation, which first picks the tab and then opens, closes or saves; leaving a
 * patient goes through SuccessfullyHandledLastPatient, which either saves or asks whether to
 * abandon the changes. Audiogram values flow both ways: UpdateChartAudiogram and
 * ReloadChartAudiograms push AppVM.Audiometry into the charts, and UpdateViewModelAudiogram writes
 * chart edits back once IsUserControlLoaded is true.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using JALTENIX.Fitting.FitSession;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Tools;
using JALTENIX.Patient.PatientInfo;
using ezFIT.Tools;
using ezFIT.Tools.Controls;
using ezFIT.Fitting.Controls;
using DrawingImage = System.Drawing.Image;
using WindowsClipboard = System.Windows.Forms.Clipboard;
using Localization = JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using ezFIT.Patient.Controls;

namespace ezFIT.Patient
{
    /// <summary>
    /// Interaction logic for ucPatientInfo.xaml
    /// </summary>
    public partial class ucPatientInfo : UserControl
    {
        #region Custom events...

        public delegate void OnReviewSessionLoadedHandler(object sender, EventArgs e); 

        public event OnReviewSessionLoadedHandler OnReviewSessionLoaded;

        /// <summary>
        /// Invokes the subscribers with this control as sender and an empty EventArgs; with no
        /// subscribers nothing happens. It is reached from ucPatientInfo_OnReviewSessionLoaded,
        /// which CreatePanelSessionList hooks to the session list.
        /// </summary>
        protected void OnReviewSessionLoadedEvent() //needs to be protected or private
        {
            if (OnReviewSessionLoaded != null)
            {
                OnReviewSessionLoaded(this, new EventArgs());
            }
        }

        #endregion
        #region Routed events...

        /// <summary>
        /// Bubbling routed event: a child element that raises DeleteCurrentPatient reaches the
        /// handler added in the constructor, which deletes the current patient at once, without the
        /// confirmation that the Delete action of PerformRequestedOperation asks for.
        /// </summary>
        public static readonly RoutedEvent DeleteCurrentPatientEvent = EventManager.RegisterRoutedEvent("DeleteCurrentPatient", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPatientInfo));

        private void DeleteCurrentPatient(object sender, RoutedEventArgs e)
        {
            DeleteSelectedPatient();
        }

        #endregion
        #region Dependency properties...

        /// <summary>
        /// Cache of the view model. The getter refreshes it from the AppViewModel dependency
        /// property on every read, so a value stored through the setter lasts only until the next
        /// get.
        /// </summary>
        private TAppViewModel _AppVM;
        public TAppViewModel AppVM
        {
            get
            {
                //this keeps _AppVM up to date
                _AppVM = this.AppViewModel;
                return _AppVM;
            }
            set
            {
                _AppVM = value;
            }
        }

        public TAppViewModel AppViewModel
        {
           get { return (TAppViewModel) GetValue(AppViewModelProperty); }
           set { SetValue(AppViewModelProperty, value); }
        }

        /// <summary>
        /// Registered with a single TAppViewModel instance as its default value, and WPF shares a
        /// default value among all instances of the control. The change callback is not run for the
        /// default, so DataContext and the chart bindings are set only once AppViewModel is
        /// actually assigned, for example by a binding or by the host.
        /// </summary>
        public static readonly DependencyProperty AppViewModelProperty =
            DependencyProperty.Register("AppViewModel", typeof(TAppViewModel), typeof(ucPatientInfo), new FrameworkPropertyMetadata(
                new TAppViewModel(TCustomCompany.JALTENIX)
                , OnAppViewModelPropertyChanged));

        /// <summary>
        /// Runs on each new AppViewModel value and passes that value on. The property is registered
        /// with this type as owner, so the source is this control.
        /// </summary>
        private static void OnAppViewModelPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TAppLog.LogMessage("ucPatientInfo.OnAppViewModelPropertyChanged", "Start.", "JALTENIX.Log.txt");

            ucPatientInfo control = source as ucPatientInfo;

            //NOTE: e.NewValue carries the new AppViewModel.
            SetAppDataBinding((TAppViewModel)e.NewValue, control);

            TAppLog.LogMessage("ucPatientInfo.OnAppViewModelPropertyChanged", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Sets the DataContext first, then ties each of the three charts to the audiogram objects
        /// that the new view model holds at this moment. It runs again on every later change of
        /// AppViewModel.
        /// </summary>
        private static void SetAppDataBinding(TAppViewModel AppVM, ucPatientInfo control)
        {
            TAppLog.LogMessage("ucPatientInfo.SetAppDataBinding", "Start.", "JALTENIX.Log.txt");

            TAppLog.LogMessage("ucPatientInfo.SetAppDataBinding", "DataContext = AppVM.", "JALTENIX.Log.txt");
            control.DataContext = AppVM;

            // BindControlToAppVM catches its own errors, but it reads the FittingViewModel chain
            // before its try block. A missing FittingViewModel or Fitting therefore surfaces here:
            // it is logged and shown in a message box, and the remaining charts are not bound.
            try
            {
                TAppLog.LogMessage("ucPatientInfo.SetAppDataBinding", "Data bind audiogram charts to audiograms...", "JALTENIX.Log.txt");
                BindControlToAppVM(control, control.chartAudiogramLeft);
                BindControlToAppVM(control, control.chartAudiogramRight);
                BindControlToAppVM(control, control.chartAudiogramBinaural);
            }
            catch(Exception E)
            {
                TAppLog.LogException("ucPatientInfo.SetAppDataBinding", E, "JALTENIX.Log.txt");
                MessageBox.Show("ucPatientInfo.SetAppDataBinding(): Failed to set data binding for ucPatientInfo control.");
            }

            TAppLog.LogMessage("ucPatientInfo.SetDataBinding", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Chooses which ear bindings to set from DetectedResults and from which chart is passed
        /// in. Example: with DetectedResults == Left, chartAudiogramLeft and chartAudiogramBinaural
        /// get the left air and bone bindings, and chartAudiogramRight gets none; with Both, the
        /// binaural chart gets all four. When Audiometry is null, nothing is bound and no error is
        /// raised.
        /// </summary>
        private static void BindControlToAppVM(ucPatientInfo control, ucAudiogram element)
        {
            TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", "Start.", "JALTENIX.Log.txt");
            TInstrumentDetectedResults DetResults = control.AppVM.FittingViewModel.Fitting.DetectedResults;

            try
            {
                // A DetectedResults of -1 is treated like L_and_R and binds both ears. Index 0 of
                // each audiogram array is the left ear and 1 the right. Each binding takes as its
                // Source the audiogram object held at bind time, so the chart stays tied to that
                // object even if Audiometry later holds a different one. A chart of one ear is
                // bound to its own ear only.
                if (((DetResults == TInstrumentDetectedResults.Both) || (DetResults == (TInstrumentDetectedResults)(-1)) || (DetResults == TInstrumentDetectedResults.Left)) && (element != control.chartAudiogramRight))
                {
                    ////Left
                    TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", String.Format("Left: control={0}, element={1}, BindTo=AudiogramLeft, Path=AppViewModel.Audiometry.Audiogram[0].StimulusUninterpolated.", control.Name, element.Name), "JALTENIX.Log.txt");
                    if (control.AppViewModel.Audiometry != null)
                    {
                        Binding elementAudiogramLeftBinding = new Binding("StimulusUninterpolated") { Mode = BindingMode.OneWay, Source = control.AppViewModel.Audiometry.Audiogram[0] };
                        element.SetBinding(ucAudiogram.AudiogramLeftProperty, elementAudiogramLeftBinding);

                        TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", String.Format("Left: control={0}, element={1}, BindTo=AudiogramBCLeft, Path=AppViewModel.Audiometry.BoneConductionAudiogram[0].StimulusUninterpolated.", control.Name, element.Name), "JALTENIX.Log.txt");
                        Binding elementAudiogramBCLeftBinding = new Binding("StimulusUninterpolated") { Mode = BindingMode.OneWay, Source = control.AppViewModel.Audiometry.BoneConductionAudiogram[0] };
                        element.SetBinding(ucAudiogram.AudiogramBCLeftProperty, elementAudiogramBCLeftBinding);
                    }
                }

                if (((DetResults == TInstrumentDetectedResults.Both) || (DetResults == (TInstrumentDetectedResults)(-1)) || (DetResults == TInstrumentDetectedResults.Right)) && (element != control.chartAudiogramLeft))
                {
                    //Right
                    TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", String.Format("Right: control={0}, element={1}, BindTo=AudiogramRight, Path=AppViewModel.Audiometry.Audiogram[1].StimulusUninterpolated.", control.Name, element.Name), "JALTENIX.Log.txt");
                    if (control.AppViewModel.Audiometry != null)
                    {
                        Binding elementAudiogramRightBinding = new Binding("StimulusUninterpolated") { Mode = BindingMode.OneWay, Source = control.AppViewModel.Audiometry.Audiogram[1] };
                        element.SetBinding(ucAudiogram.AudiogramRightProperty, elementAudiogramRightBinding);

                        TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", String.Format("Right: control={0}, element={1}, BindTo=AudiogramBCRight, Path=AppViewModel.Audiometry.BoneConductionAudiogram[1].StimulusUninterpolated.", control.Name, element.Name), "JALTENIX.Log.txt");
                        Binding elementAudiogramBCRightBinding = new Binding("StimulusUninterpolated") { Mode = BindingMode.OneWay, Source = control.AppViewModel.Audiometry.BoneConductionAudiogram[1] };
                        element.SetBinding(ucAudiogram.AudiogramBCRightProperty, elementAudiogramBCRightBinding);
                    }
                }
            }
            catch (Exception exception)
            {
                TAppLog.LogException("ucPatientInfo.BindControlToAppVM", exception, "JALTENIX.Log.txt");
            }

            TAppLog.LogMessage("ucPatientInfo.BindControlToAppVM", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Ties a chart's Visibility one way to FittingViewModel.IsControlAvailable through
        /// TBoolToVisibilityConverter, so the chart shows or hides as that flag changes.
        /// </summary>
        private static void BindControlToVisibility(ucPatientInfo control, ucAudiogram element)
        {
            TAppLog.LogMessage("ucPatientInfo.BindControlToVisibility", "Start.", "JALTENIX.Log.txt");
            TInstrumentDetectedResults DetResults = control.AppVM.FittingViewModel.Fitting.DetectedResults;

            TAppLog.LogMessage("ucPatientInfo.BindControlToVisibility", String.Format("Left: control={0}, element={1}, BindTo=Visibility, Path=AppVM.FittingViewModel.IsControlAvailable.", control.Name, element.Name), "JALTENIX.Log.txt");
            Binding elementAudiogramLeftBinding = new Binding("IsControlAvailable") { Mode = BindingMode.OneWay, Source = control.AppVM.FittingViewModel, Converter = new TBoolToVisibilityConverter() };
            element.SetBinding(ucAudiogram.VisibilityProperty, elementAudiogramLeftBinding);

            TAppLog.LogMessage("ucPatientInfo.BindControlToVisibility", "End.", "JALTENIX.Log.txt");
        }
            
       #endregion

        #region Local variables...

        /// <summary>
        /// Slide-in panels. Each one is null until its Create method first runs through
        /// DisplayOrClosePanel. Closing a panel leaves the field pointing at the closed panel, and
        /// IsOpen is what the rest of the code tests. The next display replaces the field with a
        /// new panel.
        /// </summary>
        TAdjustmentsPanel _pnlPatientList                = null;
        TAdjustmentsPanel _pnlPatientRecord              = null;
        TAdjustmentsPanel _pnlPatientInsurance           = null;
        TAdjustmentsPanel _pnlPatientNotes               = null;
        TAdjustmentsPanel _pnlSessionList                = null;
        TAdjustmentsPanel _pnlAudiogramInput             = null;
        TAdjustmentsPanel _pnlSpeechTests                = null;
        TAdjustmentsPanel _pnlImpedanceTests             = null;

        /// <summary>
        /// Set true at the end of the first Loaded run and never cleared here. It stops later
        /// Loaded events from reloading the patient record, and it keeps UpdateViewModelAudiogram
        /// from writing chart values into the view model before the charts were first filled from
        /// it.
        /// </summary>
        public bool IsUserControlLoaded { get; set; }

        #endregion

        #region Constructors...

        /// <summary>
        /// Default constructor, required to keep designer happy.
        /// </summary>
        public ucPatientInfo()
        {
            InitializeComponent();

            // The handlers sit on this control rather than on the list. The list lives inside a
            // panel placed in grdPatientContactInfo and is created and replaced later, so its
            // bubbling PatientSelected and PatientDoubleClicked events reach this element
            // whichever list instance raised them.
            AddHandler(ucPatientList.PatientSelectedEvent, new RoutedEventHandler(ctrlPatientList_OnPatientSelected));
            AddHandler(ucPatientList.PatientDoubleClickedEvent, new RoutedEventHandler(ctrlPatientList_OnPatientDoubleClicked));
            AddHandler(DeleteCurrentPatientEvent, new RoutedEventHandler(DeleteCurrentPatient));
        }

        
        #endregion
        #region User control standard event handling...

        /// <summary>
        /// WPF can raise Loaded more than once, for example when the control re-enters the visual
        /// tree. Every run re-applies the hidden features, the country rule, the event hookup and
        /// the chart refresh. The record load happens only on the first run, and only with a
        /// non-empty patient list.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is then set to highlight the record just loaded. That step reads the list
            // panel's MainControl, so it expects the list panel to exist already, as it does after
            // Startup has shown it.
            if (this.AppVM.PatientList.Count > 0 && !IsUserControlLoaded)
            {
                LoadPatientRecord();
                ((ucPatientList)_pnlPatientList.MainControl).CurPatientSelected = AppVM.Patient;
            }
           
            // Bone conduction starts off on all three charts. chkEnableBoneConduction, or choosing
            // the second mouse-input type, turns it back on for the left and right charts only.
            bool dbShow = false;           // Disabled Bone conduction
            chartAudiogramBinaural.IsBoneConductionEnabled = dbShow;
            chartAudiogramLeft.IsBoneConductionEnabled = dbShow;
            chartAudiogramRight.IsBoneConductionEnabled = dbShow;
            
            // Keep partially hidden features hidden:
            txtAudiogramDate.Visibility                 = Visibility.Collapsed;
            chkEnableSoundShadow.Visibility             = Visibility.Collapsed;
            btnImpedance.Visibility                     = Visibility.Collapsed;
            pnlUserExperienceLevel.Visibility           = Visibility.Collapsed;
            lblUserExperience.Visibility                = Visibility.Collapsed;
            cbxUserExperienceLevel.Visibility           = Visibility.Collapsed;

            // Matched by substring, so a value such as "South Korea", or any value containing
            // "KOR" or "PRK", hides both age fields. Any other value shows them again, which
            // matters because Loaded can run repeatedly.
            string Country = TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT");
            if (Country.Contains("Korea") || Country.Contains("KOR")  || Country.Contains("PRK")) // Hide Age if Korea or North Korea
            {
                lblAge.Visibility = Visibility.Collapsed;
                txtAge.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblAge.Visibility = Visibility.Visible;
                txtAge.Visibility = Visibility.Visible;
            }
            
            // AppVM is read only when a DataContext exists, and SetAppDataBinding provides one
            // once a view model has been assigned.
            if (DataContext != null)
            {
                AttachToEvents();
            }

            // Both sides are pulled from AppVM.Audiometry on every load, so the charts match the
            // current patient even when the record load above was skipped.
            UpdateChartAudiogram(TAudiogramSide.Left);
            UpdateChartAudiogram(TAudiogramSide.Right);

            IsUserControlLoaded = true;
        }

        /// <summary>
        /// Removing before adding keeps exactly one OnPatientCreated subscription, even though
        /// Loaded, and with it this method, can run many times.
        /// </summary>
        private void AttachToEvents()
        {
            if (DataContext != null)
            {
                AppVM.OnPatientCreated -= new TAppViewModel.OnPatientCreatedHandler(AppVM_OnPatientCreated);
                AppVM.OnPatientCreated += new TAppViewModel.OnPatientCreatedHandler(AppVM_OnPatientCreated);
            }
        }

        /// <summary>
        /// Called when leaving a patient, when the record panel asks to close, and on Save. For a
        /// record marked opDataChanged, the stored copy is read and its names and birth date parts
        /// are compared with the edited ones. Returns the result of SavePatient when
        /// IsAllowedToSave passes. Otherwise it returns the result of PromptAbandonPatientChanges.
        /// </summary>
        private bool SuccessfullyHandledLastPatient(bool SetPanelToRequiredFields = false)
        {
            //CHECK IF patient record is incomplete i.e. required fields missing
            bool incompletePatientRecord = false;
            
            // Only a record in the Edit state is compared with its stored copy, which costs a
            // database read on each call. Example: editing just the first name of a stored patient
            // sets the flag; if IsAllowedToSave then fails and SetPanelToRequiredFields is true,
            // the record panel is shown with focus on the missing fields before the abandon
            // prompt. Both branches below end in SavePatient or the prompt, and they differ only
            // in that panel step.
            if (AppVM.Patient.RecordState == TOperationType.Edit)
            {
                TPatient tempPatient = new TPatient();
                tempPatient.LoadFromDatabase_EzDB5(AppVM.Patient.RecID);
                if (AppVM.Patient.LastName != tempPatient.LastName ||
                    AppVM.Patient.FirstName != tempPatient.FirstName ||
                    AppVM.Patient.BirthDateYear != tempPatient.BirthDateYear || 
                    AppVM.Patient.BirthDateMonth != tempPatient.BirthDateMonth || 
                    AppVM.Patient.BirthDateDay != tempPatient.BirthDateDay)
                {
                    incompletePatientRecord = true;
                }                
            }

            // The result is true when the save worked or the user chose to abandon the changes. It
            // is false when the save failed or the user kept editing. Callers use it to allow
            // leaving the patient or closing the panel.
            if (incompletePatientRecord)
            {             
                if (AppVM.IsAllowedToSave()) //Complete
                {
                    return SavePatient();
                }
                else
                {
                    if (SetPanelToRequiredFields)
                    {
                        DisplayOrClosePanel(_pnlPatientRecord, CreatePatientRecordPanel, true);
                        ((ezFIT.Patient.Controls.ucPatientContact)_pnlPatientRecord.MainControl).SetFocusToMissingPatientRecordFields();
                    }
                    return PromptAbandonPatientChanges();  //Incomplete
                }
            }
            else
            {
                if (AppVM.IsAllowedToSave())
                {
                    return SavePatient();
                }
                else
                {
                    return PromptAbandonPatientChanges();
                }
            }
        }

        /// <summary>
        /// Closes the patient list panel. CloseAllOpenPanelsExcept does not touch that panel, so
        /// this handler is the only place in this control that closes it.
        /// </summary>
        private void ctrlPatientList_ClosePanel(object sender, RoutedEventArgs e)
        {
            GenericClosePanel(_pnlPatientList);
        }

        /// <summary>
        /// Acts only on a panel that is open and not already in its close sequence. Calling it with
        /// null, or for a panel that is closed or closing, does nothing. The caller's field keeps
        /// its reference to the closed panel.
        /// </summary>
        private void GenericClosePanel(TAdjustmentsPanel aPanel)
        {
            if (aPanel != null)
            {
                if (aPanel.IsOpen && !aPanel.IsClosing)
                {
                    aPanel.ClosePanel();
                    aPanel.Close();
                    aPanel = null;
                }
            }
        }

        /// <summary>
        /// After the record panel closes, an open patient list is brought up to date. For a record
        /// that is neither new nor in View, the list reselects AppVM.Patient and refreshes, so
        /// edited names appear.
        /// </summary>
        private void OnClosePanelPatientRecord(object sender, EventArgs e)
        {
            GenericClosePanel(_pnlPatientRecord);

            if (_pnlPatientList != null)
            {
                if (_pnlPatientList.IsOpen)
                {
                    //for creating patient - without save
                    if (AppVM.Patient.RecordState != TOperationType.Add && AppVM.Patient.RecordState != TOperationType.View)
                    {
                        //when edit patient existing, or create new and save
                        ((ucPatientList)_pnlPatientList.MainControl).CurPatientSelected = AppVM.Patient;
                        ((ucPatientList)_pnlPatientList.MainControl).Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Decides CanClose before the record panel closes. A new patient that was never saved is
        /// dropped from the list and another patient is selected. A record in View closes freely.
        /// Any other state must be saved or explicitly abandoned, and CanClose takes that result.
        /// </summary>
        private void OnCanClosePanelPatientRecord(object sender, EventArgs e)
        {
            if (_pnlPatientRecord != null)
            {
                if (AppVM.Patient.RecordState == TOperationType.Add) //create New was clicked
                {
                    AppVM.PatientList.Remove(AppVM.Patient);
                    SelectValidPatient();
                    _pnlPatientRecord.CanClose = true;
                }
                else if(AppVM.Patient.RecordState == TOperationType.View) //No Changes to Record.
                {
                    _pnlPatientRecord.CanClose = true;    
                }
                else
                {
                    _pnlPatientRecord.CanClose = SuccessfullyHandledLastPatient();
                }
            }
        }

        /// <summary>
        /// Asks whether to abandon the incomplete changes and returns true when the user chose Yes.
        /// The sender argument switches the No path between vetoing a pending close (sender given)
        /// and showing the record panel (no sender).
        /// </summary>
        private bool PromptAbandonPatientChanges(object sender = null, EventArgs e = null)
        {            
            bool PatientDelete = false; 
            //MessageBox is used for both Patient and Patient Demographics load/updates
            //IMPORTANT: at this stage the AppVM.Patient object is different to the Patient Data Context (currently loaded in the form)
            switch (MessageBox.Show(Localization.Resources.rsPatientDataIncompleteAbandonChanges
                            , Localization.Resources.rsPatientDataIncomplete
                            , MessageBoxButton.YesNo
                            , MessageBoxImage.Asterisk))
            {
                // Yes discards the edits. A stored patient is reloaded from the database over
                // AppVM.Patient. A patient still in Add is removed from the list, and
                // SelectValidPatient then picks the next one or starts a new record. Any other
                // state is left as it is.
                case MessageBoxResult.Yes:
                {
                    PatientDelete = true;

                    if (sender != null)
                    {
                        _pnlPatientRecord.CanClose = true;
                    }

		            //reloads only if patient is saved to database. otherwise, just removes the patient from list
                    if (AppVM.Patient.RecordState == TOperationType.Edit)
                    {
                        AppVM.Patient.LoadFromDatabase_EzDB5(AppVM.Patient.RecID);
                    }
                    else if (AppVM.Patient.RecordState == TOperationType.Add) //Patient was just created, so remove from patient list (1 record)
                    {
                        AppVM.PatientList.Remove(AppVM.Patient);
                        SelectValidPatient(); //next available
                    }

                    break;
                }
                // No keeps the user on the record. Without a sender, the record panel is displayed
                // and never toggled shut, because NeverClose is true. If the panel is open, focus
                // then goes to the missing fields.
                case MessageBoxResult.No:
                {
                    PatientDelete = false;

                    if (sender != null)
                    {
                        _pnlPatientRecord.CanClose = false;
                    }
                    else
                    {
                        DisplayOrClosePanel(_pnlPatientRecord, CreatePatientRecordPanel, true);
                    }
                    
                    if (_pnlPatientRecord != null && _pnlPatientRecord.IsOpen)
                    {
                        ((ezFIT.Patient.Controls.ucPatientContact)_pnlPatientRecord.MainControl).SetFocusToMissingPatientRecordFields();
                    }

                    break;
                }
			}

            return PatientDelete;

        }
        /// <summary>
        /// With no patients left, it starts a new record through the Add action; otherwise it shows
        /// the list panel and runs a search with an empty string. The second path reads the list
        /// panel's MainControl, so that panel must exist by then. ViewSearch returns without
        /// creating it while the record panel is open.
        /// </summary>
        private void SelectValidPatient()
        {
            if (AppVM.PatientList.Count < 1) 
            {
                PerformRequestedOperation(TPatientInfoAction.Add);
            }
            else
            {
                PerformRequestedOperation(TPatientInfoAction.ViewSearch);
                ((ucPatientList)_pnlPatientList.MainControl).SearchPatient(""); 
            }
        }

        /// <summary>
        /// Whatever was edited in the insurance panel is saved when the panel closes. The field
        /// still holds the panel after GenericClosePanel, so the null test passes whenever the
        /// panel was ever created. SavePatient itself writes only for records in Add or Edit.
        /// </summary>
        private void OnClosePanelInsurance(object sender, EventArgs e)
        {
            GenericClosePanel(_pnlPatientInsurance);

            if (_pnlPatientInsurance != null)
            {
                SavePatient();
            }
        }

        /// <summary>
        /// Behaves exactly like selecting a patient in the list panel.
        /// </summary>
        private void m_popmnuPatient_PatientSelected(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("ucPatientInfo.m_popmnuPatient_PatientSelected", "Call ctrlPatientList_OnPatientSelected()...", "JALTENIX.Log.txt");
            ctrlPatientList_OnPatientSelected(sender, e);
        }

        /// <summary>
        /// Switching away from a new or unchanged record needs no check. Any other record must
        /// first be saved or abandoned, with the record panel opened at the required fields if
        /// needed. The event is marked handled only when the switch happens; otherwise it keeps
        /// bubbling.
        /// </summary>
        private void ctrlPatientList_OnPatientSelected(object sender, RoutedEventArgs e)
        {
            //if current patient record has not been modified, or has been handled
            if (AppVM.Patient.RecordState == TOperationType.Add ||
		        AppVM.Patient.RecordState == TOperationType.View ||
                SuccessfullyHandledLastPatient(true))
            {
                TAppLog.LogMessage("ucPatientInfo.ctrlPatientList_OnPatientSelected", "Call LoadSelectedPatient()...", "JALTENIX.Log.txt");
                LoadPatientRecord(true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A double click on a patient opens the session history panel for the current patient.
        /// </summary>
        private void ctrlPatientList_OnPatientDoubleClicked(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.ViewHistory);
            e.Handled = true;
        }

        #endregion
        #region Patient handling...

        /// <summary>
        /// Charts and the fitting session are cleared before AppVM.Patient may change, so the
        /// charts start empty before the new data arrives. With GetPatientFromList, the list's
        /// current selection becomes AppVM.Patient. If the list panel or its selection is missing,
        /// the current patient stays and is reloaded.
        /// </summary>
        private void LoadPatientRecord(bool GetPatientFromList = false)
        {
            TAppLog.LogMessage("ucPatientInfo.LoadPatientRecord", "Call ClearAudiograms() and ClearFittingSession()...", "JALTENIX.Log.txt");
            ClearAudiograms();
            ResetFittingSession();

            if (GetPatientFromList)
            {
                TAppLog.LogMessage("ucPatientInfo.LoadPatientRecord", "Load Patient record, then Call LoadPatientAudiometry()...", "JALTENIX.Log.txt");
                if ((_pnlPatientList != null) && (((ucPatientList)_pnlPatientList.MainControl).CurPatientSelected != null))
                {
                    AppVM.Patient = ((ucPatientList)_pnlPatientList.MainControl).CurPatientSelected;
                }
            }

            // Audiometry is loaded for whatever AppVM.Patient is now, and then copied into the
            // charts.
            LoadPatientAudiometry();

            TAppLog.LogMessage("ucPatientInfo.LoadPatientRecord", "Call ReloadChartAudiograms()...", "JALTENIX.Log.txt");
            ReloadChartAudiograms();
        }
        
        /// <summary>
        /// Reads the latest audiometry for the patient's RecID into AppVM.Audiometry. The combo box
        /// index is the integer value of UserExperienceLevel, so its items must follow the enum
        /// order. Example: an enum value of 2 selects the third item.
        /// </summary>
        private void LoadPatientAudiometry()
        {
            if (AppVM.Patient != null)
            {
                AppVM.Audiometry.LoadFromDatabaseCurAudiometry(AppVM.Patient.RecID);
                cbxUserExperienceLevel.SelectedIndex = (int) AppVM.FittingViewModel.Fitting.UserExperienceLevel; //need to move to tab change
            }
        }

        /// <summary>
        /// All four arrays go to the binaural chart first, and each single-ear chart then takes its
        /// side from the binaural chart, so all three show the same values. Unlike
        /// UpdateChartAudiogram, it does not call LoadAudiogramAllTypes. A null Audiometry leaves
        /// the charts as they are.
        /// </summary>
        private void ReloadChartAudiograms()
        {
            TAppLog.LogMessage("ucPatientInfo.ReloadChartAudiograms", "Start.", "JALTENIX.Log.txt");

            if (AppVM.Audiometry != null)
            {
                chartAudiogramBinaural.AudiogramLeft = AppVM.Audiometry.AirConductionAudiogram[0].StimulusUninterpolated;
                chartAudiogramBinaural.AudiogramRight = AppVM.Audiometry.AirConductionAudiogram[1].StimulusUninterpolated;
                chartAudiogramBinaural.AudiogramBCLeft = AppVM.Audiometry.BoneConductionAudiogram[0].StimulusUninterpolated;
                chartAudiogramBinaural.AudiogramBCRight = AppVM.Audiometry.BoneConductionAudiogram[1].StimulusUninterpolated;

                chartAudiogramLeft.AudiogramLeft = chartAudiogramBinaural.AudiogramLeft;
                chartAudiogramRight.AudiogramRight = chartAudiogramBinaural.AudiogramRight;
                chartAudiogramLeft.AudiogramBCLeft = chartAudiogramBinaural.AudiogramBCLeft;
                chartAudiogramRight.AudiogramBCRight = chartAudiogramBinaural.AudiogramBCRight;
            }

            TAppLog.LogMessage("ucPatientInfo.ReloadChartAudiograms", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Deletes without asking, so callers confirm first where needed, as the Delete action
        /// does. The record panel is closed before the database delete. The patient is removed from
        /// the list only after the delete call, because both steps use AppVM.Patient.
        /// </summary>
        private void DeleteSelectedPatient()
        {
            GenericClosePanel(_pnlPatientRecord);

            AppVM.Patient.DeleteFromDatabase();

            ClearAudiograms();
            AppVM.PatientList.Remove(AppVM.Patient);

            if ((_pnlPatientList != null) && (_pnlPatientList.IsOpen)) ((ucPatientList)_pnlPatientList.MainControl).Refresh();

            // An empty list leaves a blank TPatient as current instead of opening a new record;
            // otherwise SelectValidPatient shows the list.
            if (AppVM.PatientList.Count < 1)
            {
                AppVM.Patient = new TPatient();
            }
            else
            {
                SelectValidPatient();
            }
        }

        #endregion
        #region Event handling...

        /// <summary>
        /// When the view model creates a patient, anything shown for the previous one is cleared.
        /// An open record panel also drops the required-field errors of the earlier record.
        /// </summary>
        private void AppVM_OnPatientCreated(object sender, EventArgs e)
        {
            ClearAudiograms();
            ResetFittingSession();

            //reset error messages
            if (_pnlPatientRecord != null)
            {
                if (_pnlPatientRecord.IsOpen)
                {
                    ((ezFIT.Patient.Controls.ucPatientContact)_pnlPatientRecord.MainControl).ResetRequiredFieldErrors();
                }
            }
        }

        /// <summary>
        /// Reloads the current patient's audiometry when the view model reports an update.
        /// </summary>
        private void AppVM_OnPatientUpdated(object sender, EventArgs e)
        {
            LoadPatientAudiometry();
        }           

        /// <summary>
        /// This method is for saving Patient Record to the database.
        /// The patient information for saving to the database is pulled from both the AppVM.Patient.xxxx and from the data context of control interfaces.
        /// It is important to consider when the data context is updated from the form vs when it is updated from the control (set binding to TwoWay).
        /// </summary>
        public bool SavePatient()
        {
            TAppLog.LogMessage("ucPatientInfo.SavePatient", "Start.", "JALTENIX.Log.txt");

            bool WriteOperationSuccessful = false;

            if ((_pnlPatientRecord != null) && (_pnlPatientRecord.IsOpen)) //shift focus to panel so focus can lost and set patient binding when update save button is clicked 
            {
                _pnlPatientRecord.btnCloseX.Focus();
            }            

            // The state is taken before AppVM.SavePatient runs, so the Edit test below uses the
            // state the record had when the save began.
            TOperationType RecordState = AppVM.Patient.RecordState;

            // Only new or edited records are written, and a record that fails IsAllowedToSave
            // leaves the result false with nothing written. Example: RecordState Edit with all
            // required fields set writes the record, re-sorts PatientList and, if the list panel
            // is open, reselects and refreshes it. RecordState Add writes without re-sorting.
            if ((RecordState == TOperationType.Add) || (RecordState == TOperationType.Edit))
            {
                if (AppVM.IsAllowedToSave()) //non Comlete Patient entities are not allowed for saving
                {
                    TAppLog.LogMessage("ucPatientInfo.SavePatient", "Calling AppVM.SavePatient()...", "JALTENIX.Log.txt");
                    WriteOperationSuccessful = AppVM.SavePatient(false);

                    if ((WriteOperationSuccessful) && (RecordState == TOperationType.Edit))
                    {
                        AppVM.PatientList.Sort();
                        
                        if ((_pnlPatientList != null) && (_pnlPatientList.IsOpen))
                        {
                            ((ucPatientList)_pnlPatientList.MainControl).CurPatientSelected = AppVM.Patient;
                            ((ucPatientList)_pnlPatientList.MainControl).Refresh();
                        }
                    }
                }
            }
            else // no record changes to current patient have been made
            {
                WriteOperationSuccessful = true;
            }

            TAppLog.LogMessage("ucPatientInfo.SavePatient", "End.", "JALTENIX.Log.txt");

            // True means either a successful write or that there was nothing to write.
            return WriteOperationSuccessful;
        }

        #endregion
        #region Features on user control...

        /// <summary>
        /// Clears both sides on all three charts.
        /// </summary>
        private void ClearAudiograms()
        {
            chartAudiogramBinaural.ClearAudiogram(TAudiogramSide.Both);
            chartAudiogramLeft.ClearAudiogram(TAudiogramSide.Both);
            chartAudiogramRight.ClearAudiogram(TAudiogramSide.Both);
        }

        private void ResetFittingSession()
        {
            AppVM.FittingViewModel.ResetFittingSession();
        }

        /// <summary>
        /// 
        /// This method does pretty much everything on the Patient tab.
        /// 
        /// </summary>
        /// <param name="ActionType"></param>
        public void PerformRequestedOperation(TPatientInfoAction ActionType)
        {
            // The first pass only brings the right tab forward: contact and list actions use the
            // contact tab, and EditAudiogram uses the audiological tab. Save and Delete leave the
            // tab as it is.
            switch (ActionType)
            {
                case TPatientInfoAction.Add:
                case TPatientInfoAction.EditContact:
                case TPatientInfoAction.EditInsurance:
                case TPatientInfoAction.EditNotes:
                case TPatientInfoAction.ViewContact:
                case TPatientInfoAction.ViewHistory:
                case TPatientInfoAction.ViewSearch:
                    if (tcPatient.SelectedItem != tabPatientContactInfo) tcPatient.SelectedItem = tabPatientContactInfo;
                    break;
                case TPatientInfoAction.EditAudiogram:
                    if (tcPatient.SelectedItem != tabPatientAudiologicalData) tcPatient.SelectedItem = tabPatientAudiologicalData;
                    break;
                default:
                    break;
            }

            // The second pass does the work. Several cases call this method again. Some return
            // early when the record panel is still open after the other panels were asked to
            // close, so no other panel is shown over an open record.
            switch (ActionType)
            {
                // Add closes the other panels, lets the view model create the patient, opens the
                // record panel through EditContact, and only then marks the record Add.
                // EditContact calls Add when AppVM.Patient is null, so CreatePatient must leave a
                // patient in place, or the two cases would call each other without end.
                case TPatientInfoAction.Add:
                    CloseAllOpenPanelsExcept(_pnlPatientRecord);
                    AppVM.CreatePatient();
                    PerformRequestedOperation(TPatientInfoAction.EditContact);
                    AppVM.Patient.RecordState = TOperationType.Add;
                    break;
                case TPatientInfoAction.EditContact:
                    if (AppVM.Patient == null) 
                    {
                        PerformRequestedOperation(TPatientInfoAction.Add);
                    } 
                    else 
                    {
                        CloseAllOpenPanelsExcept(_pnlPatientRecord);
                        DisplayOrClosePanel(_pnlPatientRecord, CreatePatientRecordPanel, true);
                        ((ezFIT.Patient.Controls.ucPatientContact)_pnlPatientRecord.MainControl).SetFocusToMissingPatientRecordFields();
                    }
                    break;
                case TPatientInfoAction.ViewContact: 
                {
                    CloseAllOpenPanels();
                    break; 
                }
                // Save uses the same save-or-abandon path as leaving a patient. The notice is
                // shown only when that path returns true.
                case TPatientInfoAction.Save:    
                {
                    if (SuccessfullyHandledLastPatient(true))
                    {
                        msgUserNotification.SendUserNotification(
                            Localization.Resources.rsPatientRecordWasSavedSuccessfully
                            , Localization.Resources.rsSavePatient
                            , MessageBoxImage.Asterisk
                            , 5.0
                            , VerticalAlignment.Center);
                    }

                    break;
                }
                // Delete asks once, and only Yes removes the patient from the database and the
                // list.
                case TPatientInfoAction.Delete:
                {
                    if (MessageBox.Show(Localization.Resources.rsDeleteCurrentPatient
                        , Localization.Resources.rsDeletePatient
                        , MessageBoxButton.YesNo
                        , MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        DeleteSelectedPatient();
                    }
                   
                    break; 
                }
                // ViewSearch leaves an open list alone and shows it if it is closed. NeverClose
                // means pressing search again never hides it.
                case TPatientInfoAction.ViewSearch: 
                {
                    CloseAllOpenPanelsExcept(_pnlPatientList);
                    if (_pnlPatientRecord != null && _pnlPatientRecord.IsOpen) return;
                    DisplayOrClosePanel(_pnlPatientList, CreatePatientListPanel, true);              
                    break; 
                }
                case TPatientInfoAction.EditAudiogram: 
                {
                    tcPatient.SelectedItem = tabPatientAudiologicalData;
                    break;
                }
                // The insurance and notes panels toggle: NeverClose is false, so a second request
                // while the panel is open closes it.
                case TPatientInfoAction.EditInsurance: 
                {
                    CloseAllOpenPanelsExcept(_pnlPatientInsurance);
                    if (_pnlPatientRecord != null && _pnlPatientRecord.IsOpen) return;
                    DisplayOrClosePanel(_pnlPatientInsurance, CreatePatientInsurancePanel);
                    break; 
                }
                case TPatientInfoAction.EditNotes: 
                {
                    CloseAllOpenPanelsExcept(_pnlPatientNotes);
                    if (_pnlPatientRecord != null && _pnlPatientRecord.IsOpen) return;
                    DisplayOrClosePanel(_pnlPatientNotes, CreatePatientNotesPanel);
                    break; 
                }
                // The busy indicator is raised only around creating the session list panel. The
                // finally block clears it on every exit from the try, including the early return
                // when the record panel stays open.
                case TPatientInfoAction.ViewHistory:
                {
                    try
                    {
                        CloseAllOpenPanelsExcept(_pnlSessionList);

                        if (_pnlPatientRecord != null && _pnlPatientRecord.IsOpen)
                        {
                            return;
                        }

                        if (DataContext != null)
                        {
                            ((TAppViewModel)DataContext).FittingViewModel.SetBusyIndicator(true);
                        }

                        DisplayOrClosePanel(_pnlSessionList, CreatePanelSessionList);
                    }
                    finally
                    {
                        if (DataContext != null)
                        {
                            ((TAppViewModel)DataContext).FittingViewModel.SetBusyIndicator(false);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Called by the host to open the tab. The list is shown first, and an empty list then goes
        /// straight to the record panel for a new patient.
        /// </summary>
        public void Startup()
        {
            PerformRequestedOperation(TPatientInfoAction.ViewSearch);

            if (this.AppVM.PatientList.Count < 1) // if list is empty, default to adding new patient
            {
                PerformRequestedOperation(TPatientInfoAction.Add);
            }

        }

        #endregion
        #region Review session handling...
        /// <summary>
        /// ucPatientInfo_OnReviewSessionLoaded is bubbled up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucPatientInfo_OnReviewSessionLoaded(object sender, EventArgs e)
        {
            OnReviewSessionLoadedEvent();
        }

        #endregion      
        #region User control dimension handling...

        /// <summary>
        /// Only a real change in height or width re-evaluates which contact fields fit.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged || e.WidthChanged)
            {
                TAppLog.LogMessage("ucPatientInfo.UserControl_SizeChanged", "Start.", "JALTENIX.Log.txt");
                AdjustPatientRecordDimensions();
                TAppLog.LogMessage("ucPatientInfo.UserControl_SizeChanged", "End.", "JALTENIX.Log.txt");
            }
        }
        
        /// <summary>
        /// All three charts resize together whenever the audiogram border changes size.
        /// </summary>
        private void brdAudiogram_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustAudiogramChartDimensions();
        }

        private void AdjustAudiogramChartDimensions()
        {
            TAppLog.LogMessage("ucPatientInfo.AdjustAudiogramChartDimensions", "Start.", "JALTENIX.Log.txt");

            chartAudiogramBinaural.AdjustAudiogramChartDimensions(false);
            chartAudiogramRight.AdjustAudiogramChartDimensions(false);
            chartAudiogramLeft.AdjustAudiogramChartDimensions(false);
            
            TAppLog.LogMessage("ucPatientInfo.AdjustAudiogramChartDimensions", "End.", "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Below 300 device-independent units of height, the email and address parts are collapsed;
        /// at 300 or more they are shown. Example: an ActualHeight of 280 hides the email, address
        /// header, address and map button, and 320 shows them.
        /// </summary>
        private void AdjustPatientRecordDimensions()
        {
            if (brdPatientData.ActualHeight < 300)
            {
                pnlEmail.Visibility = Visibility.Collapsed;
                txtAddressHeader.Visibility = Visibility.Collapsed;
                pnlAddress.Visibility = Visibility.Collapsed;
                btnAddressMapIt.Visibility = Visibility.Collapsed;
            }
            else
            {
                pnlEmail.Visibility = Visibility.Visible;
                txtAddressHeader.Visibility = Visibility.Visible;
                pnlAddress.Visibility = Visibility.Visible;
                btnAddressMapIt.Visibility = Visibility.Visible;
            }
        }

        #endregion
        #region Audiogram input and output...

        public void CopyBinauralAudiogramToClipboard()
        {
            CopyAudiogramToClipboard(TSide.Both);
        }

        /// <summary>
        /// Renders the chosen chart to a bitmap file in the temp folder and puts that image on the
        /// clipboard. The file name carries the side: TSide.Left gives audiogram-Left.bmp. Any side
        /// other than Left or Right, such as Both, renders the binaural chart.
        /// </summary>
        public void CopyAudiogramToClipboard(TSide aSide)
        {
            //0. Choose temp filepath
            string filepath = Path.Combine(TFileUtils.GetSpecialFolder("{tmp}"), String.Format("audiogram-{0}.bmp", aSide));

            //1. Save a bitmap of the requested audiogram
            switch (aSide)
            {
                case TSide.Left:
                    chartAudiogramLeft.chartAudiogram.SaveBitmap(filepath, 450, 450, OxyPlot.OxyColors.White);
                    break;
                case TSide.Right:
                    chartAudiogramRight.chartAudiogram.SaveBitmap(filepath, 450, 450, OxyPlot.OxyColors.White);
                    break;
                default:
                    chartAudiogramBinaural.chartAudiogram.SaveBitmap(filepath, 450, 450, OxyPlot.OxyColors.White);
                    break;
            }

            //2. Copy the bitmap to the clipboard
            using (var CopiedAudiogram = DrawingImage.FromFile(filepath))
            {
                // Image.FromFile keeps the file open until the image is disposed, and the using
                // block releases it so the file is not left locked.
                WindowsClipboard.SetImage(CopiedAudiogram);
            }
        }

        /// <summary>
        /// The side comes from the sender's name: a name containing "Right" maps to 1 and any other
        /// name to 0, so chartAudiogramRight gives 1 and chartAudiogramLeft gives 0. Masking and
        /// UCL of that side are reset while bone conduction is kept, and then all charts are
        /// refreshed from the view model.
        /// </summary>
        private void chartAudiogramMonaural_OnInternalAudiogramUpdate(object sender, EventArgs e)
        {
            string controlName = ((ucAudiogram)sender).Name;
            int AudiometrySide = (controlName.Contains("Right")) ? 1 : 0;

            UpdateViewModelAudiogram(AudiometrySide, true, false, true);
            ReloadChartAudiograms();
        }

        /// <summary>
        /// An edit on the binaural chart writes both sides back, with the same resets as a
        /// single-ear edit, and then refreshes all charts.
        /// </summary>
        private void chartAudiogramBinaural_OnInternalAudiogramUpdate(object sender, EventArgs e)
        {
            UpdateViewModelAudiogram(0, true, false, true);
            UpdateViewModelAudiogram(1, true, false, true);
            ReloadChartAudiograms();
        }

        private void chartAudiogramBinaural_OnMouseClickEvent(object sender, EventArgs e)
        {
            // The Binaural chart is just a display. Switch to Left/Right tab with the editable audiogram when it is clicked.
            PerformRequestedOperation(TPatientInfoAction.EditAudiogram);
        }

        /// <summary>
        /// Coordinates transfer of data between ChartAudiogram control and AppVM.Audiometry.AirConductionAudiogram.
        /// </summary>
        /// <param name="aSide">Indicates Left = 0, Right = 1.</param>
        private void UpdateViewModelAudiogram(int aSide, bool ResetMasking = true, bool ResetBoneConduction = false, bool ResetUCL = true)
        {
            // Does nothing until the control has loaded, or when no audiometry is present. The
            // values come from the single-ear charts: left from chartAudiogramLeft, right from
            // chartAudiogramRight. SetAudiometryChanged is called before any value is written.
            if (IsUserControlLoaded)
            {
                if (AppViewModel.Audiometry != null)
                {
                    
                    AppViewModel.SetAudiometryChanged();
                    switch (aSide)
                    {
                        case 0:                   
                            AppViewModel.Audiometry.AirConductionAudiogram[aSide].StimulusUninterpolated = chartAudiogramLeft.AudiogramLeft;
                            AppViewModel.Audiometry.BoneConductionAudiogram[aSide].StimulusUninterpolated = chartAudiogramLeft.AudiogramBCLeft;
                            break;
                        case 1:
                            AppViewModel.Audiometry.AirConductionAudiogram[aSide].StimulusUninterpolated = chartAudiogramRight.AudiogramRight;
                            AppViewModel.Audiometry.BoneConductionAudiogram[aSide].StimulusUninterpolated = chartAudiogramRight.AudiogramBCRight;
                            break;
                    }

                    /// Reset masking data if directed to do so
                    if (ResetMasking)
                    {
                        // Each reset puts a new ten-entry array filled with -11 in place of the
                        // old values. Masking and UCL are reset by default, bone conduction only
                        // on request. An aSide of 0 resets the left entries, and 1 the right.
                        AppViewModel.Audiometry.AirConductionAudiogram[aSide].MaskingUninterpolated = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
                    }

                    /// Reset Bone Conduction data if directed to do so
                    if (ResetBoneConduction)
                    {
                        AppViewModel.Audiometry.BoneConductionAudiogram[aSide].StimulusUninterpolated = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
                        AppViewModel.Audiometry.BoneConductionAudiogram[aSide].MaskingUninterpolated = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
                    }

                    /// Reset UCL data if directed to do so
                    if (ResetUCL)
                    {
                        AppViewModel.Audiometry.UncomfortableLevel[aSide].StimulusUninterpolated = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
                        AppViewModel.Audiometry.UncomfortableLevel[aSide].MaskingUninterpolated = new int[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
                    }
                }
            }
        }

        /// <summary>
        /// Clears one ear on screen and in the database at once. A sender name containing "Right"
        /// clears the right chart, the right half of the binaural chart and all stored right
        /// audiograms; any other name does the same for the left. There is no confirmation step
        /// here.
        /// </summary>
        private void btnClearAudiogram_Click(object sender, RoutedEventArgs e)
        {
            string controlName = ((Button)sender).Name;
            switch (controlName.Contains("Right") ? (int)TAudiogramSide.Right : (int)TAudiogramSide.Left)
            {
                case (int)TAudiogramSide.Left:
                    chartAudiogramLeft.ClearAudiogram(TAudiogramSide.Both);
                    chartAudiogramBinaural.ClearAudiogram(TAudiogramSide.Left);
                    AppVM.Audiometry.DeleteAudiogramAllFromDatabase(TSide.Left);
                    break;
                case (int)TAudiogramSide.Right:
                    chartAudiogramRight.ClearAudiogram(TAudiogramSide.Both);
                    chartAudiogramBinaural.ClearAudiogram(TAudiogramSide.Right);
                    AppVM.Audiometry.DeleteAudiogramAllFromDatabase(TSide.Right);
                    break;
            }
        }

        /// <summary>
        /// Copies one ear's air and bone values onto the other ear. A sender name containing
        /// "Right" copies right onto left, and any other name copies left onto right. After the
        /// target chart is loaded, UpdateChartAudiogram reassigns that side from AppVM.Audiometry.
        /// The binaural chart then takes all four arrays from the single-ear charts, and the
        /// audiometry is flagged as changed.
        /// </summary>
        private void btnCopyAudiogram_Click(object sender, RoutedEventArgs e)
        {
            string controlName = ((Button)sender).Name;
            switch (controlName.Contains("Right") ? (int)TAudiogramSide.Right : (int)TAudiogramSide.Left)
            {
                case (int)TAudiogramSide.Left:
                    chartAudiogramRight.SetAudiogramValues(chartAudiogramLeft.AudiogramLeft, (int)TAudiogramSide.Right, TAudiogramContentType.AirConduction);
                    chartAudiogramRight.SetAudiogramValues(chartAudiogramLeft.AudiogramBCLeft, (int)TAudiogramSide.Right, TAudiogramContentType.BoneConduction);
                    chartAudiogramRight.LoadAudiogramAllTypes(TAudiogramSide.Right);
                    UpdateChartAudiogram(TAudiogramSide.Right);
                    break;
                case (int)TAudiogramSide.Right:
                    chartAudiogramLeft.SetAudiogramValues(chartAudiogramRight.AudiogramRight, (int)TAudiogramSide.Left, TAudiogramContentType.AirConduction);
                    chartAudiogramLeft.SetAudiogramValues(chartAudiogramRight.AudiogramBCRight, (int)TAudiogramSide.Left, TAudiogramContentType.BoneConduction);
                    chartAudiogramLeft.LoadAudiogramAllTypes(TAudiogramSide.Left);
                    UpdateChartAudiogram(TAudiogramSide.Left);
                    break;
            }

            chartAudiogramBinaural.AudiogramLeft = chartAudiogramLeft.AudiogramLeft;
            chartAudiogramBinaural.AudiogramRight = chartAudiogramRight.AudiogramRight;
            chartAudiogramBinaural.AudiogramBCLeft = chartAudiogramLeft.AudiogramBCLeft;
            chartAudiogramBinaural.AudiogramBCRight = chartAudiogramRight.AudiogramBCRight;

            chartAudiogramBinaural.LoadAudiogramAllTypes(TAudiogramSide.Both);
            AppVM.SetAudiometryChanged();
           }

        /// <summary>
        /// Coordinates transfer of data between AppVM.Audiometry.AirConductionAudiogram and ChartAudiogram controls.
        /// </summary>
        /// <param name="TargetSide">Indicates 0 = Left, 1 = Right.</param>
        private void UpdateChartAudiogram(TAudiogramSide TargetSide)
        {
            // Casting the side to int yields the index into the audiometry arrays. A value that
            // matches neither case below, such as Both, changes nothing.
            int AudiometrySide = (int)TargetSide;

            if (AppVM.Audiometry != null)
            {
                // Each side sets the single-ear chart and the matching half of the binaural chart,
                // then asks both to load the new values, so the two charts stay in step.
                switch (TargetSide)
                {
                    case TAudiogramSide.Left:
                        chartAudiogramLeft.AudiogramLeft = AppVM.Audiometry.AirConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramLeft.AudiogramBCLeft = AppVM.Audiometry.BoneConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramBinaural.AudiogramLeft = AppVM.Audiometry.AirConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramBinaural.AudiogramBCLeft = AppVM.Audiometry.BoneConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramLeft.LoadAudiogramAllTypes(TAudiogramSide.Left);
                        chartAudiogramBinaural.LoadAudiogramAllTypes(TAudiogramSide.Left);


                        break;
                    case TAudiogramSide.Right:
                        chartAudiogramRight.AudiogramRight = AppVM.Audiometry.AirConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramRight.AudiogramBCRight = AppVM.Audiometry.BoneConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramBinaural.AudiogramRight = AppVM.Audiometry.AirConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramBinaural.AudiogramBCRight = AppVM.Audiometry.BoneConductionAudiogram[AudiometrySide].StimulusUninterpolated;
                        chartAudiogramRight.LoadAudiogramAllTypes(TAudiogramSide.Right);
                        chartAudiogramBinaural.LoadAudiogramAllTypes(TAudiogramSide.Right);


                        break;
                }
            }
        }


        /// <summary>
        /// Speech shadow applies to the single-ear charts only; the binaural chart is unaffected.
        /// </summary>
        private void chkEnableSpeechShadow_Checked(object sender, RoutedEventArgs e)
        {
            chartAudiogramLeft.IsSpeechShadowEnabled = true;
            chartAudiogramRight.IsSpeechShadowEnabled = true;
        }

        private void chkEnableSpeechShadow_Unchecked(object sender, RoutedEventArgs e)
        {
            chartAudiogramLeft.IsSpeechShadowEnabled = false;
            chartAudiogramRight.IsSpeechShadowEnabled = false;
        }

        /// <summary>
        /// List position plus one gives the content type: index 0 becomes value 1 and index 1
        /// becomes value 2. With no selection, the index is -1 and the type becomes 0. Ticking the
        /// bone conduction box raises its Checked handler when the box was unticked.
        /// </summary>
        private void lstAudiogramContentTypeForMouseInput_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            chartAudiogramLeft.ContentTypeForMouseInput = (TAudiogramContentType) (lstAudiogramContentTypeForMouseInput.SelectedIndex + 1);
            chartAudiogramRight.ContentTypeForMouseInput = (TAudiogramContentType)(lstAudiogramContentTypeForMouseInput.SelectedIndex + 1);

            if (lstAudiogramContentTypeForMouseInput.SelectedIndex == 1) // Automaticaly enable bone conduction data entry if the user selects the correct mouse entry mode.
            {
                chkEnableBoneConduction.IsChecked = true;
            }
        }
        
        /// <summary>
        /// Bone conduction editing is switched on the single-ear charts only. The binaural chart
        /// keeps the setting made in Loaded.
        /// </summary>
        private void chkEnableBoneConduction_Checked(object sender, RoutedEventArgs e)
        {
            chartAudiogramLeft.IsBoneConductionEnabled = true;
            chartAudiogramRight.IsBoneConductionEnabled = true;
        }

        private void chkEnableBoneConduction_Unchecked(object sender, RoutedEventArgs e)
        {
            chartAudiogramLeft.IsBoneConductionEnabled = false;
            chartAudiogramRight.IsBoneConductionEnabled = false;
        }

        #endregion
        #region Panel button handling...

        /// <summary>
        /// The record button always shows the record panel and never hides it. The audiometry,
        /// speech test and impedance buttons below toggle their panels.
        /// </summary>
        private void btnPatientRecord_Click(object sender, RoutedEventArgs e)
        {
            CloseAllOpenPanelsExcept(_pnlPatientRecord);
            DisplayOrClosePanel(_pnlPatientRecord, CreatePatientRecordPanel, true);
        }
        private void btnAudiometryInput_Click(object sender, RoutedEventArgs e)
        {
            CloseAllOpenPanelsExcept(_pnlAudiogramInput);
            DisplayOrClosePanel(_pnlAudiogramInput, CreatePatientAudiometryPanel);
        }

        private void btnSpeechTests_Click(object sender, RoutedEventArgs e)
        {
            CloseAllOpenPanelsExcept(_pnlSpeechTests);
            DisplayOrClosePanel(_pnlSpeechTests, CreatePatientSpeechTestsPanel);
        }

        private void btnImpedance_Click(object sender, RoutedEventArgs e)
        {
            CloseAllOpenPanelsExcept(_pnlImpedanceTests);
            DisplayOrClosePanel(_pnlImpedanceTests, CreatePanelImpedanceTests);
        }

        #region Checks if user control has a Adjustments panel and opens / closes...

        /// <summary>
        /// Shows or hides a panel. A null or closed panel leads to CreateFunction, which builds a
        /// fresh panel and hosted control and stores it in its field; the aPanel argument itself is
        /// never replaced here. An open panel is closed unless NeverClose is set, in which case
        /// nothing happens. Example: a second click on the notes button closes the notes panel, and
        /// a third builds a new one.
        /// </summary>
        public void DisplayOrClosePanel(TAdjustmentsPanel aPanel, Action CreateFunction, bool NeverClose = false)
        {
            if (aPanel != null)
            {
                if (aPanel.IsOpen)
                {
                    if (!NeverClose)
                    {
                        aPanel.ClosePanel();
                        aPanel.Close();
                    }
                }
                else
                {
                    aPanel.Close();
                    CreateFunction();
                }
            }
            else
            {
                CreateFunction();
            }
        }

        #endregion
        #region Create panels in ucPatientInfo...

        private void CreatePatientListPanel()
        {
            _pnlPatientList = new TAdjustmentsPanel(
                grdPatientContactInfo
                , new ucPatientList { DataContext = AppVM }
                , Localization.Resources.rsPatientList 
                , 0, 1, 4, 1);

            // The list panel has no close button. It closes only through
            // ctrlPatientList_ClosePanel, because CloseAllOpenPanelsExcept leaves it out.
            _pnlPatientList.btnCloseX.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds a new record panel each time it is shown, with a ucPatientContact bound to AppVM.
        /// OnCanClosePanel lets OnCanClosePanelPatientRecord decide whether the panel may close,
        /// and OnClosePanel updates the list afterwards.
        /// </summary>
        private void CreatePatientRecordPanel()
        {
            _pnlPatientRecord = new TAdjustmentsPanel(
                grdPatientContactInfo
                , new ezFIT.Patient.Controls.ucPatientContact { DataContext = AppVM }
                , Localization.Resources.rsPatient
                , 0, 1, 4, 1);

            _pnlPatientRecord.OnClosePanel -= new TAdjustmentsPanel.OnClosePanelHandler(OnClosePanelPatientRecord); //avoid duplicate events (just in case)
            _pnlPatientRecord.OnClosePanel += new TAdjustmentsPanel.OnClosePanelHandler(OnClosePanelPatientRecord);

            _pnlPatientRecord.OnCanClosePanel -= new TAdjustmentsPanel.OnCanClosePanelHandler(OnCanClosePanelPatientRecord); //avoid duplicate events (just in case)
            _pnlPatientRecord.OnCanClosePanel += new TAdjustmentsPanel.OnCanClosePanelHandler(OnCanClosePanelPatientRecord);

        }

        /// <summary>
        /// Closing the insurance panel triggers a save of the patient through
        /// OnClosePanelInsurance.
        /// </summary>
        private void CreatePatientInsurancePanel()
        {
            _pnlPatientInsurance = new TAdjustmentsPanel(
                grdPatientContactInfo
                , new ezFIT.Patient.Controls.ucInsurance { DataContext = AppVM }
                , Localization.Resources.rsInsurance
                , 0, 1, 4, 1); 

            _pnlPatientInsurance.OnClosePanel -= new TAdjustmentsPanel.OnClosePanelHandler(OnClosePanelInsurance); //avoid duplicate events (just in case)
            _pnlPatientInsurance.OnClosePanel += new TAdjustmentsPanel.OnClosePanelHandler(OnClosePanelInsurance);


        }

        /// <summary>
        /// Notes panel. Unlike the record and insurance panels, it gets no close handlers here.
        /// </summary>
        private void CreatePatientNotesPanel()
        {
            _pnlPatientNotes = new TAdjustmentsPanel(
                grdPatientContactInfo
                , new ezFIT.Patient.Controls.ucPatientNotes { DataContext = AppVM }
                , Localization.Resources.rsNotes
                , 0, 1, 4, 1); 
        }

        /// <summary>
        /// Import is turned off for the session list shown in this tab.
        /// </summary>
        private void CreatePanelSessionList()
        {
            _pnlSessionList = new TAdjustmentsPanel(
                grdPatientContactInfo
                , new ezFIT.Fitting.Controls.ucSessionList { DataContext = AppVM, ShowImport = false }
                , Localization.Resources.rsHistory
                , 0, 1, 4, 1);

            // A reviewed session is handed on to this control's host.
            ((ucSessionList)_pnlSessionList.MainControl).OnReviewSessionLoaded += ucPatientInfo_OnReviewSessionLoaded;
        }
          
        /// <summary>
        /// Refreshes both sides of the charts from AppVM.Audiometry and, if the history panel is
        /// open, its session list as well.
        /// </summary>
        private void OnSwitchedPatient(object sender, EventArgs e)
        {
            UpdateChartAudiogram(TAudiogramSide.Left);
            UpdateChartAudiogram(TAudiogramSide.Right);

            if ((_pnlSessionList != null) && (_pnlSessionList.IsOpen))
            {
                ((ucSessionList)_pnlSessionList.MainControl).Refresh();
            }
        }

        /// <summary>
        /// The audiometry, speech and impedance panels sit in grdAudiogram instead of the contact
        /// grid. Edits made in the audiometry input panel reach the charts through
        /// ucPatientInfo_OnChangedAudiogramData.
        /// </summary>
        private void CreatePatientAudiometryPanel()
        {
            _pnlAudiogramInput = new TAdjustmentsPanel(
                grdAudiogram
                , new ezFIT.Patient.Controls.ucAudiogramInput { DataContext = AppVM }
                , Localization.Resources.rsAudiogram
                , 0, 1, 4, 1);

            ((ucAudiogramInput)_pnlAudiogramInput.MainControl).OnChangedAudiogramData -= ucPatientInfo_OnChangedAudiogramData; //ensure no duplicate events
            ((ucAudiogramInput)_pnlAudiogramInput.MainControl).OnChangedAudiogramData += ucPatientInfo_OnChangedAudiogramData;
        }

        private void CreatePatientSpeechTestsPanel()
        {
            _pnlSpeechTests = new TAdjustmentsPanel(
                grdAudiogram
                , new ezFIT.Patient.Controls.ucSpeechTests { DataContext = AppVM }
                , String.Format("{0} / {1}", Localization.Resources.rsSpeechTests, Localization.Resources.rsRealEar)
                , 0, 1, 4, 1);
        }

        private void CreatePanelImpedanceTests()
        {
            _pnlImpedanceTests = new TAdjustmentsPanel(
                grdAudiogram
                , new ezFIT.Patient.Controls.ucImpedance { DataContext = AppVM }
                , String.Format("{0} ({1})", Localization.Resources.rsImpedanceTests, Localization.Resources.rsMiddleEarAssessment)
                , 0, 1, 4, 1);
        }

        /// <summary>
        /// Changes from the input panel are pulled from AppVM.Audiometry into both sides of the
        /// charts.
        /// </summary>
        private void ucPatientInfo_OnChangedAudiogramData(object sender, EventArgs e)
        {
            UpdateChartAudiogram(TAudiogramSide.Left);
            UpdateChartAudiogram(TAudiogramSide.Right);
        }

        #endregion
        #region Close panels in ucPatientInfo...

        /// <summary>
        /// Passing null excepts no panel.
        /// </summary>
        private void CloseAllOpenPanels()
        {
            CloseAllOpenPanelsExcept(null);
        }

        /// <summary>
        /// Covers seven panel fields; the patient list panel is not among them. A field that is
        /// null, or the panel named in the argument, is skipped.
        /// </summary>
        private void CloseAllOpenPanelsExcept(TAdjustmentsPanel aPanelToExcept)
        {
            if ((_pnlPatientRecord       != null) && (_pnlPatientRecord       != aPanelToExcept))  { GenericClosePanel(_pnlPatientRecord); }
            if ((_pnlPatientInsurance    != null) && (_pnlPatientInsurance    != aPanelToExcept))  { GenericClosePanel(_pnlPatientInsurance); }
            if ((_pnlPatientNotes        != null) && (_pnlPatientNotes        != aPanelToExcept))  { GenericClosePanel(_pnlPatientNotes); }
            if ((_pnlSessionList         != null) && (_pnlSessionList         != aPanelToExcept))  { GenericClosePanel(_pnlSessionList); }
            if ((_pnlAudiogramInput      != null) && (_pnlAudiogramInput      != aPanelToExcept))  { GenericClosePanel(_pnlAudiogramInput); }
            if ((_pnlSpeechTests          != null) && (_pnlSpeechTests          != aPanelToExcept))  { GenericClosePanel(_pnlSpeechTests); }
            if ((_pnlImpedanceTests      != null) && (_pnlImpedanceTests      != aPanelToExcept))  { GenericClosePanel(_pnlImpedanceTests); }
        }

        #endregion

        #endregion
        #region Contact info maps, emails and photo handling...

        private void btnAddressMapIt_Click(object sender, RoutedEventArgs e)
        {
            GetMap();
        }

        /// <summary>
        /// The full address is handed to TSystemUtils.GetMap with the Google provider. A false
        /// result brings up a notice asking for a valid address.
        /// </summary>
        private void GetMap()
        {
            TAppLog.LogMessage("ucPatientInfo.GetMap", String.Format("Getting address {0}, using Provider {1}...", AppViewModel.Patient.ContactInfo.Address.FullAddress, TMapProvider.Google), "JALTENIX.Log.txt");

            if (!TSystemUtils.GetMap(AppViewModel.Patient.ContactInfo.Address.FullAddress, TMapProvider.Google))
            {
                msgUserNotification.SendUserNotification(
                            Localization.Resources.rsThereIsNoAddressAvailableForPatient + "\n" +
                            Localization.Resources.rsEnterAValidAddressToSeeMap
                            , Localization.Resources.rsGetMap
                            , MessageBoxImage.Exclamation
                            , 5.0
                            , VerticalAlignment.Center);
            }
        }

        /// <summary>
        /// The stored email is only checked for being non-blank. The address actually passed on is
        /// the text shown in txtEmail.
        /// </summary>
        private void txtEmail_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            if (AppViewModel.Patient != null) 
            {
                if (AppViewModel.Patient.ContactInfo.Email.Trim() != String.Empty)
                {
                    GetEmail(txtEmail.Text);
                }
            }
        }

        private static void GetEmail(string TargetEmailAddress) 
        {
            TAppLog.LogMessage("ucPatientInfo.GetEmail", String.Format("Getting e-mail address {0}...", TargetEmailAddress), "JALTENIX.Log.txt");
            TSystemUtils.LaunchEmailClient(TargetEmailAddress);
        }

        /// <summary>
        /// Shows the photo window modally, with its size pinned to 500 by 200. Afterwards the
        /// ucPhoto is read as the second child of the window's grid, matching the order in
        /// CreatePhotoEditWindow. Only the action "actLoadPhoto" copies its image to
        /// imgPatientPhoto; any other action leaves the displayed photo unchanged.
        /// </summary>
        private void imgPatientPhoto_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            var photoUC = CreatePhotoEditWindow();
            photoUC.MinWidth = 500;
            photoUC.MinHeight = 200;
            photoUC.MaxWidth = 500;
            photoUC.MaxHeight = 200;
            photoUC.ShowDialog();

            if ( ((((photoUC.Content as Grid).Children[1]) as Controls.ucPhoto).SelectedAction) == "actLoadPhoto")
            {
               this.imgPatientPhoto.Source = (((photoUC.Content as Grid).Children[1]) as Controls.ucPhoto).imgPhoto.Source;                
            }            
        }

        /// <summary>
        /// Builds, without showing it, a borderless window around a new ucPhoto. The Border keeps
        /// the control's designed size while the control itself is set to auto size, and the window
        /// sizes itself to that grid content. The order of children matters, because
        /// imgPatientPhoto_MouseLeftButtonUp expects the ucPhoto at index 1.
        /// </summary>
        public Window CreatePhotoEditWindow()
        {
            Controls.ucPhoto photoUC = new Controls.ucPhoto();

            //Create a Border with Height/Width of control
            var photoBorder = new Border();
            photoBorder.Height = photoUC.Height;
            photoBorder.Width = photoUC.Width;

            //Let the window size to the control.
            photoUC.Height = double.NaN;
            photoUC.Width = double.NaN;


            //Wrap the border in a Grid and add to window
            var grid = new Grid();
            grid.Children.Add(photoBorder);
            grid.Children.Add(photoUC);
            var photoWin = new Window();
            photoWin.Content = grid;
            photoWin.SizeToContent = SizeToContent.WidthAndHeight;
            photoWin.Title = "Photo Selection";
            photoWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            photoWin.WindowStyle = WindowStyle.None;

            return photoWin;

        }



        #endregion
        #region User control standard event handling...


        /// <summary>
        /// Toolbar buttons; each one only forwards its action to PerformRequestedOperation.
        /// </summary>
        private void btnPatientEdit_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.EditContact);
        }

        private void btnPatientDelete_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.Delete);
        }
        
        private void btnPatientAdd_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.Add);
        }

        private void btnPatientSearch_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.ViewSearch);
        }
   
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.Save);
        }

        private void btnAudiogramEdit_Click(object sender, RoutedEventArgs e)
        {
            PerformRequestedOperation(TPatientInfoAction.EditAudiogram);
        }
       
        #endregion
    }
}
