using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Patient.PatientInfo;
using ezFIT.Tools.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ezFIT.Patient
{
    public partial class ucPatientList : UserControl
    {
        /// <summary>
        /// These events bubble and carry no patient, so handlers read CurPatientSelected from this
        /// control.
        /// </summary>
        public static readonly RoutedEvent PatientSelectedEvent = 
            EventManager.RegisterRoutedEvent("PatientSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPatientList));
        public static readonly RoutedEvent PatientDoubleClickedEvent = 
            EventManager.RegisterRoutedEvent("PatientDoubleClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPatientList));       
        public static readonly RoutedEvent ClosePanelEvent = 
            EventManager.RegisterRoutedEvent("ClosePanel", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPatientList));

        /// <summary>
        /// This throws if DataContext is null or is not a TAppViewModel.
        /// </summary>
        public TPatientList PatientList { get { return ((TAppViewModel)DataContext).PatientList; } }
        public TPatient CurPatientSelected 
        { 
            get
            {
                // This returns null when nothing is selected.
                return (TPatient)lstPatientsFiltered.SelectedItem;
            }
            set
            {
                lstPatientsFiltered.SelectedItem = value;                
            }
        }

        public event RoutedEventHandler ClosePanel
        {
            add { AddHandler(ClosePanelEvent, value); }
            remove { RemoveHandler(ClosePanelEvent, value); }
        }

        public ucPatientList()
        {
            InitializeComponent();

            ctrlSearchPatient.txtSearchBox.LabelText = JALTENIX.App.Localization.Resources.rsSearchPatient; 
        }

        /// <summary>
        /// Fires when the user control gains a new (valid) DataContext
        /// </summary>      
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                BindPatientListFiltered();
            }           
        }

        /// <summary>
        /// Fires when the selected item in the list of patients changes
        /// </summary>       
        private void lstPatients_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // PatientSelected is raised when the selection moves to a different item, is cleared,
            // or is made from nothing. Any other combination of removed and added items shows a
            // message box instead.
            if (e.RemovedItems.Count == 1 && e.AddedItems.Count == 1 && ((TPatient)e.RemovedItems[0] != (TPatient)e.AddedItems[0]))
            {                
                RaiseEvent(new RoutedEventArgs(PatientSelectedEvent));
            }
            else if (e.RemovedItems.Count == 1 && e.AddedItems.Count == 0)
            {               
                RaiseEvent(new RoutedEventArgs(PatientSelectedEvent));
            }
            else if (e.RemovedItems.Count == 0 && e.AddedItems.Count == 1)
            {                
                RaiseEvent(new RoutedEventArgs(PatientSelectedEvent));
            }
            else
            {
                MessageBox.Show("unknown selection logic");
            }
        }

        /// <summary>
        /// Fires when the Add button is clicked
        /// </summary>       
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The new patient is created and selected before ClosePanel is raised, so the hosting
            // page finds it as CurPatientSelected.
            AddPatient();

            //Close the panel, and go to the Patient page
            this.RaiseEvent(new RoutedEventArgs(ClosePanelEvent));            
        }

        /// <summary>
        /// Fires when the Trash button is clicked
        /// </summary>        
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {            
            // This event is declared on ucPatientInfo but raised from here, so it bubbles up to
            // this control's ancestors.
            RaiseEvent(new RoutedEventArgs(ucPatientInfo.DeleteCurrentPatientEvent));            
        }

        /// <summary>
        /// Adds a new Patient to the database
        /// </summary>
        private void AddPatient()
        {
            if (DataContext != null)
            {
                ((TAppViewModel)DataContext).CreatePatient();
                CurPatientSelected = ((TAppViewModel)DataContext).Patient;
            }
        }

        /// <summary>
        /// Fires when the pencil is clicked, tells the page to show the patient info panel
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {            
            RaiseEvent(new RoutedEventArgs(PatientSelectedEvent));
        }

        private void cbxSearchCriteria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the criteria reruns the search with the current text.
            SearchPatient(ctrlSearchPatient.Text);
        }

        private void btnClearSearchbox_Click(object sender, RoutedEventArgs e)
        {
            SearchPatient(ctrlSearchPatient.Text);
        }

        private void ctrlSearchPatient_OnTextChanged(object sender, RoutedEventArgs e)
        {
            SearchPatient(ctrlSearchPatient.Text);
        }

        /// <summary>
        /// Introduced to expose to the MainWindow the ability to search
        /// the patient listing given a search term.
        /// </summary>
        public void SearchPatient(string aSearchKeywords)
        {
            if (DataContext != null)
            {                
                UpdateFilteredList(aSearchKeywords);

                // If nothing matches, the current selection is left as it is and no event is
                // raised.
                if (lstPatientsFiltered.Items.Count > 0)
                {
                    lstPatientsFiltered.SelectedIndex = 0;
                    CurPatientSelected = (TPatient)lstPatientsFiltered.SelectedItem;
                    RaiseEvent(new RoutedEventArgs(PatientSelectedEvent));
                }               
            }
        }

        /// <summary>
        /// Updates the filtered list of patients.
        /// </summary>        
        private void UpdateFilteredList(string aSearchKeywords)
        {
            if (DataContext != null)
            {
                ((TAppViewModel)DataContext).PatientList.FilterCriteria = (TPatientSearchCriteria)cbxSearchCriteria.SelectedIndex;
                ((TAppViewModel)DataContext).PatientList.FilterBy = aSearchKeywords;                
                // Rebinding comes after both filter properties are set, so FilteredCollection is
                // read with the new criteria and text together.
                BindPatientListFiltered();
            }
        }

        /// <summary>
        /// Creates and sets up data binding for the FilteredCollection
        /// Property within the PatientList object.
        /// </summary>        
        private void BindPatientListFiltered()
        {            
            if(DataContext != null) 
            {
                // Any other DataContext type leaves ItemsSource unchanged.
                if (DataContext is TAppViewModel)
                {
                    // Create and setup Binding
                    Binding myBinding = new Binding("FilteredCollection");
                    myBinding.Source = ((TAppViewModel)DataContext).PatientList;
                    // The list only reads from PatientList and never writes back to it.
                    myBinding.Mode = BindingMode.OneWay;

                    // Set Binding on ListBox
                    lstPatientsFiltered.SetBinding(ItemsControl.ItemsSourceProperty, myBinding);
                }
            }            
        }

        public void Refresh()
        {
            BindPatientListFiltered();
        }

        private void lstPatientsFiltered_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks within 20 pixels of the list's right edge are ignored so that clicks
            // on the vertical scroll bar don't open a patient. The position is measured relative
            // to the list.
            if (e.GetPosition(lstPatientsFiltered).X < (lstPatientsFiltered.ActualWidth - 20)) //Only capture if scroll bar not clicked
            {
                RaiseEvent(new RoutedEventArgs(PatientDoubleClickedEvent));
            }
        }
    }
}
