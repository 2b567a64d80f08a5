// Stand-in for Xceed.Wpf.Toolkit.WizardPageType of the Extended WPF Toolkit (not served here).
namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The kind of a wizard page: an opening or closing page, or a step.
    /// </summary>
    public enum WizardPageType
    {
        Exterior,
        Interior
    }
}
