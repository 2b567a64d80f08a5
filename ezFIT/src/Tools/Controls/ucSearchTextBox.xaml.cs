/*
 * Wraps an inner text box and re-raises each of its text changes as a bubbling routed event, so
 * ancestor elements can react to search input; Text reads and writes the inner box directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ezFIT.Tools.Controls
{    
    public partial class ucSearchTextBox : UserControl
    {
        public static readonly RoutedEvent OnTextChangedEvent = EventManager.RegisterRoutedEvent("OnTextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucSearchTextBox));
        public event RoutedEventHandler OnTextChanged
        {
            add { AddHandler(OnTextChangedEvent, value); }
            remove { RemoveHandler(OnTextChangedEvent, value); }
        }
        public void RaiseOnTextChangedEvent() 
        { 
            RaiseEvent(new RoutedEventArgs(OnTextChangedEvent)); 
        }

        public ucSearchTextBox()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return txtSearchBox.Text; }
            set { txtSearchBox.Text = value; }
        }

        /// <summary>
        /// Also fires when Text is set from code, since that changes the inner box.
        /// </summary>
        private void txtSearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            RaiseOnTextChangedEvent();
        }
    }
}
