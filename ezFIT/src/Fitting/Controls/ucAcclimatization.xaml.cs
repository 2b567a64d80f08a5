using System.Windows.Controls;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucAcclimatization.xaml: the user's experience level (new, familiar,
    /// experienced), bound to Fitting.UserExperienceLevel of the TFittingViewModel given as
    /// DataContext.
    /// </summary>
    public partial class ucAcclimatization : UserControl
    {
        public ucAcclimatization()
        {
            InitializeComponent();
        }
    }
}
