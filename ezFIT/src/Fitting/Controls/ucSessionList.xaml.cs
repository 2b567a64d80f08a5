using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Database;
using JALTENIX.App.ViewModel;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucSessionList.xaml: the current patient's saved fitting sessions,
    /// newest first, with the products of each ear. Import and Review load the selected session
    /// (the newest when none is selected) into simulated instruments. DataContext is the
    /// TAppViewModel.
    /// </summary>
    public partial class ucSessionList : UserControl
    {
        public delegate void OnSessionImportedHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised after Import has loaded a session into the instruments.
        /// </summary>
        public event OnSessionImportedHandler OnSessionImported;

        /// <summary>
        /// Raised after Review has loaded a session into the instruments.
        /// </summary>
        public event EventHandler OnReviewSessionLoaded;

        public ucSessionList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows or hides the Import button.
        /// </summary>
        public bool ShowImport
        {
            get { return btnImport.Visibility == Visibility.Visible; }
            set { btnImport.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Shows or hides the Review button.
        /// </summary>
        public bool ShowReview
        {
            get { return btnReview.Visibility == Visibility.Visible; }
            set { btnReview.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        private TAppViewModel AppVM { get { return DataContext as TAppViewModel; } }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Reads the current patient's sessions again.
        /// </summary>
        public void Refresh()
        {
            lstSessions.ItemsSource = null;
            if (AppVM == null || AppVM.Patient == null)
                return;

            FbCommand lQuery = new FbCommand(
                "SELECT s.FitSessionRecID, l.ProductName AS LeftProduct, r.ProductName AS RightProduct " +
                "FROM FittingSession s " +
                "LEFT JOIN InstrumentParams l ON l.FitSessionRecID = s.FitSessionRecID AND l.EarSide = 0 " +
                "LEFT JOIN InstrumentParams r ON r.FitSessionRecID = s.FitSessionRecID AND r.EarSide = 1 " +
                "WHERE s.PatientRecID = @PatientRecID ORDER BY s.FitSessionRecID DESC");
            lQuery.Parameters.Add("@PatientRecID", AppVM.Patient.RecID);
            DataTable lSessions = new TEzDatabase5().QueryDataTable(lQuery);
            if (lSessions != null)
                lstSessions.ItemsSource = lSessions.DefaultView;
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            if (LoadSelectedSession())
                OnSessionImported?.Invoke(this, EventArgs.Empty);
        }

        private void btnReview_Click(object sender, RoutedEventArgs e)
        {
            if (LoadSelectedSession())
                OnReviewSessionLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the selected session, or the newest, with the patient's audiograms and simulates
        /// its products with its parameters. False when the patient has no session.
        /// </summary>
        private bool LoadSelectedSession()
        {
            if (AppVM == null || AppVM.Patient == null)
                return false;

            DataRowView lSelected = lstSessions.SelectedItem as DataRowView;
            int lFitSessionRecID = (lSelected == null) ? -1 : Convert.ToInt32(lSelected["FITSESSIONRECID"]);

            if (!AppVM.FittingViewModel.Fitting.LoadFittingSession(AppVM.Patient.RecID, lFitSessionRecID))
                return false;

            AppVM.SetCurrentSessionAudiogram();
            AppVM.FittingViewModel.cmdSimulateInstrument(true);
            return true;
        }
    }
}
