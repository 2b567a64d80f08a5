using System;
using System.Windows.Controls;

namespace ezFIT.Tools
{
    /// <summary>
    /// Interaction logic for ucWebBrowser.xaml: a web page shown inside the application.
    /// </summary>
    public partial class ucWebBrowser : UserControl
    {
        private string _URL = string.Empty;

        public ucWebBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page shown; setting it navigates there. An empty value shows nothing.
        /// </summary>
        public string URL
        {
            get { return _URL; }
            set
            {
                _URL = value ?? string.Empty;
                if (_URL != string.Empty)
                {
                    browser.Navigate(new Uri(_URL, UriKind.RelativeOrAbsolute));
                }
            }
        }
    }
}
