/*
 * Code-behind for an expansion panel whose constructor only loads the XAML-defined content through
 * InitializeComponent; it holds no further logic, state or event handlers.
 */
using JALTENIX.App.ViewModel;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using xceed = Xceed.Wpf.Toolkit;
using JALTENIX.Fitting;
using ezFIT.Tools;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucExpansion.xaml
    /// </summary>
    public partial class ucExpansion : UserControl
    {
        public ucExpansion()
        {
            InitializeComponent();
        }
    }
}
