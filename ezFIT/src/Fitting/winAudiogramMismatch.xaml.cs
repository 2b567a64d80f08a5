/*
 * Asks the user to pick the audiogram source, either the database or the hearing instrument,
 * stores the choice in AudiogramSource and closes. The caller reads AudiogramSource once the
 * window has returned.
 */
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Forms;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Customization;
using System.Windows.Controls;
using JALTENIX.App.Types;

namespace ezFIT.Fitting {
    /// <summary>
    /// Interaction logic for winAudiogramMismatch.xaml
    /// </summary>
    public partial class winAudiogramMismatch : Window {

        public TAudiogramSource AudiogramSource {
            get;
            set;
        }

        #region Constructor
        public winAudiogramMismatch() {
            InitializeComponent();
            this.AudiogramSource = TAudiogramSource.None;       // No selection
        } 
        #endregion

        #region Event Handling
        private void btnSelectAudiogram_Click(object sender, RoutedEventArgs e) {
            string btnName = ((System.Windows.Controls.Button)sender).Name;

            // "Database" is tested first, so a name holding both words counts as database. A name
            // holding neither word leaves None.
            if (btnName.Contains("Database"))  {
                this.AudiogramSource = TAudiogramSource.Database;     // From database
            }
            else if (btnName.Contains("Instrument")) {
                this.AudiogramSource = TAudiogramSource.Instrument;    // From hearing instrument
            }
            else {
                this.AudiogramSource = TAudiogramSource.None;       // No selection
            }

            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Set on every close, so a modal ShowDialog call returns true even when no button was
            // used. In that case AudiogramSource stays None, which is what tells the cases apart.
            this.DialogResult = true;
        }       
        #endregion
    }
}
