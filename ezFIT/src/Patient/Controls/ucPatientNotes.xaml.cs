/*
 * Code-behind for a patient notes panel. It focuses the notes box on load, and any text box wired
 * to the focus handler selects its whole text so typing replaces it.
 */
using System.Windows;
using System.Windows.Controls;


namespace ezFIT.Patient.Controls
{
    public partial class ucPatientNotes : UserControl
    {
        public ucPatientNotes()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtPatientProfileNotes.Focus();
        }

        private void txtbox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectionStart = 0;
            ((TextBox)sender).SelectionLength = ((TextBox)sender).Text.Length;
        }

    }
}
