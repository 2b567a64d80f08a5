/*
 * Code-behind for a user control whose constructor only loads its XAML content and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ezFIT.Tools.Controls
{
    /// <summary>
    /// Interaction logic for ucBubblePopup.xaml
    /// </summary>
    public partial class ucBubblePopup : UserControl
    {
        public ucBubblePopup()
        {
            InitializeComponent();
        }
    }
}
