/*
 * Code-behind for an insurance panel. On load it puts the cursor in the physician box. Any text
 * box wired to the focus handler selects all its text, so typing replaces it. It also exposes a
 * bubbling ClosePanel routed event.
 */
using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Patient.Controls
{
    /// <summary>
    /// Interaction logic for ucInsurance.xaml
    /// </summary>
    public partial class ucInsurance : UserControl
    {
        /// <summary>
        /// Bubbling routing lets a ClosePanel raised inside this control reach handlers on any
        /// enclosing element.
        /// </summary>
        public static readonly RoutedEvent ClosePanelEvent = EventManager.RegisterRoutedEvent("ClosePanel", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucInsurance));

        public event RoutedEventHandler ClosePanel
        {
            add { AddHandler(ClosePanelEvent, value); }
            remove { this.RemoveHandler(ClosePanelEvent, value); }
        }

        public ucInsurance()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtPhysician.Focus();
        }

        private void txtbox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectionStart = 0;
            ((TextBox)sender).SelectionLength = ((TextBox)sender).Text.Length;
        }
    }
}
