using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Tools
{
	/// <summary>
	/// Interaction logic for winWebBrowser.xaml
	/// </summary>
	public partial class winWebBrowser : Window
	{
        /// <summary>
        /// User specified URL
        /// </summary>
        public string URL
		{
			// Reads and writes the hosted ucWebBrowser's URL directly; this window keeps no copy
			// of its own.
			get { return WebBrowser.URL; }
			set { WebBrowser.URL = value; }
		}

		public winWebBrowser()
		{
			this.InitializeComponent();			
		}
	}
}
