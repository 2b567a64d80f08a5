/*
 * Switches the embedded instrument selection list between advanced, simple and simulate views. The
 * DisplayMode setter and both buttons route through SetDisplayMode, which stores the mode, sets
 * the list's simple-list and simulate flags, then refreshes the list.
 */
using System.Windows;
using System.Windows.Controls;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using OxyPlot;
using OxyPlot.Wpf;
using OxyPlot.Series;
using JALTENIX.Patient.PatientInfo;


namespace ezFIT.Products
{
    /// <summary>
    /// Interaction logic for ucProducts.xaml
    /// </summary>
    public partial class ucProducts : UserControl
    {
        
        /// <summary>
        /// Setting applies the mode at once, so the list refreshes on every assignment, even an
        /// unchanged one.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get { return _DisplayMode; }
            set
            { 
                SetDisplayMode( value );
            }
        }

        /// <summary>
        /// No SetDisplayMode runs at construction, so the selection screen keeps its own flags
        /// until a mode is set.
        /// </summary>
        DisplayMode _DisplayMode = DisplayMode.DisplayAdvanced;

        public ucProducts()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            tabLifestyleMatrix.Visibility = Visibility.Collapsed;

        }

        private void btnSimpleDisplay_Click(object sender, RoutedEventArgs e)
        {
            SetDisplayMode( DisplayMode.DisplaySimple);
        }

        private void btnFullDisplay_Click(object sender, RoutedEventArgs e)
        {

            SetDisplayMode(DisplayMode.DisplayAdvanced);
        }

        void SetDisplayMode(DisplayMode NewMode )
        {
            _DisplayMode = NewMode;
            // Cleared first so a mode no case matches leaves simulation off while the simple-list
            // flag stays unchanged.
            InstrumentSelectionScreen.IsSimulateMode = false;

            switch (NewMode)
            {
                case DisplayMode.DisplayAdvanced:
                    InstrumentSelectionScreen.IsDisplaySimpleList = false;
                    InstrumentSelectionScreen.IsSimulateMode = false;
                    break;
                case DisplayMode.Simulate:
                    InstrumentSelectionScreen.IsDisplaySimpleList = true ;
                    InstrumentSelectionScreen.IsSimulateMode = true;
                    break;
                case DisplayMode.DisplaySimple:
                    InstrumentSelectionScreen.IsDisplaySimpleList = true ;
                    InstrumentSelectionScreen.IsSimulateMode = false;
                    break;
            }

            // Runs for every mode, including one no case matches.
            InstrumentSelectionScreen.RefreshList();

        }
    }
}
