// Stand-in for Xceed.Wpf.Toolkit.WizardPage of the Extended WPF Toolkit (not served here): a plain
// WPF ContentControl with the title and description the Wizard shows above it, its page type and
// whether the wizard may finish on it.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A page of a <see cref="Wizard"/>.
    /// </summary>
    public class WizardPage : ContentControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WizardPage), new PropertyMetadata(null));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(WizardPage), new PropertyMetadata(null));

        public static readonly DependencyProperty PageTypeProperty = DependencyProperty.Register("PageType", typeof(WizardPageType), typeof(WizardPage), new PropertyMetadata(WizardPageType.Exterior));

        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register("CanFinish", typeof(bool), typeof(WizardPage), new PropertyMetadata(false));

        /// <summary>
        /// The title shown above the page.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// The text shown under the title.
        /// </summary>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// The kind of page.
        /// </summary>
        public WizardPageType PageType
        {
            get { return (WizardPageType)GetValue(PageTypeProperty); }
            set { SetValue(PageTypeProperty, value); }
        }

        /// <summary>
        /// True when the Finish button is enabled on this page (it is on the last page anyway).
        /// </summary>
        public bool CanFinish
        {
            get { return (bool)GetValue(CanFinishProperty); }
            set { SetValue(CanFinishProperty, value); }
        }
    }
}
