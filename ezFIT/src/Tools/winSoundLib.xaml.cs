using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Tools
{
	/// <summary>
	/// Interaction logic for winSoundLib.xaml
	/// </summary>
	public partial class winSoundLib : Window
	{
		/// <summary>
		/// Only hosts ucSoundLib; all playback and picture logic lives there.
		/// </summary>
		public winSoundLib()
		{
			this.InitializeComponent();
		}
	}
}
