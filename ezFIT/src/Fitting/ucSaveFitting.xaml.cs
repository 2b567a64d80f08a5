/*
 * Final step of a fitting: edit the session notes, program the instruments, print a report or
 * leave the application. The notes box is bound two-way to the notes of the current session in the
 * DataContext's view model. Programming and leaving both climb the visual tree to the enclosing
 * ucMain. Programming is done by that ucMain's btnSaveAndProg_Click, and leaving closes the window
 * that holds ucMain. Printing only raises the bubbling ViewReport event for an ancestor to handle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using JALTENIX.Fitting;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Customization;
using JALTENIX.App.Tools;

namespace ezFIT.Fitting {
    /// <summary>
    /// Interaction logic for ucSaveFitting.xaml
    /// </summary>
    public partial class ucSaveFitting : UserControl {
        public static RoutedEvent ViewReportEvent =
                    EventManager.RegisterRoutedEvent("ViewReport", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucSaveFitting));

        #region Constructor
        public ucSaveFitting() {
            InitializeComponent();

            // History and the print-session option are hidden from the start, and the
            // program-and-exit button is hidden again on each load.
            lblHistory.Visibility = Visibility.Collapsed;
            txtHistoryList.Visibility = Visibility.Collapsed;
            chkPrnRptFittingSession.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Event Handling
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            btnProgramAndExit.Visibility = Visibility.Collapsed;
            // Bound again each time the tab shows: a new session is a new object, and a loaded one
            // brings its notes, neither of which the fitting module announces.
            SetSessionNotesDataBinding(txtSessionComment);
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (this.DataContext != null)
                SetSessionNotesDataBinding(txtSessionComment);
        }
        #endregion

        #region Logic
        private static void SetSessionNotesDataBinding(TextBox aTextBox) 
        {
            // The notes of the fitting view model's current session, which the session save stores.
            aTextBox.SetBinding(TextBox.TextProperty, new Binding("Fitting.CurrentFittingSession.Notes") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
        }

        private void btnProgram_Click(object sender, RoutedEventArgs e) {
            FinalizeInstrument(sender, e);
        }
        /// <summary>
        /// Does nothing when there is no DataContext or no ucMain above the clicked element.
        /// </summary>
        private void FinalizeInstrument(object sender, RoutedEventArgs e) {
            if (this.DataContext != null) {
                ucMain ucM = TWpfUtils.FindAncestor<ucMain>(e.OriginalSource as DependencyObject);
                if (ucM!=null)
                    ucM.btnSaveAndProg_Click(sender, e);
            }        
        }
        private void btnProgramAndExit_Click(object sender, RoutedEventArgs e) 
        {
            // Programming runs first, so the save-and-program handler returns before the window
            // closes.
            FinalizeInstrument(sender, e); 
            ExitApp(e);
        }
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            ExitApp(e);
        }
        private static void ExitApp( RoutedEventArgs e )
        {
          // The search starts at the clicked element. If that element is not inside a ucMain, or
          // the ucMain has no Window above it, nothing closes.
          ucMain appRoot = TWpfUtils.FindAncestor<ucMain>( e.OriginalSource as DependencyObject );
          if (appRoot != null )
          {
            Window win = TWpfUtils.FindAncestor<Window>(appRoot);
            if (win != null)
            {
              win.Close();
            }       
          }
        }
        #endregion

        private void btnPrintReport_Click(object sender, RoutedEventArgs e) {
            RaiseEvent(new RoutedEventArgs(ViewReportEvent));
        }

    }
}
