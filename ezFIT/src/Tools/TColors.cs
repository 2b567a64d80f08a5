using System.Windows.Media;

namespace ezFIT.Tools
{
    /// <summary>
    /// The side colours of the fitting screen: red for the right ear, blue for the left, as on the
    /// audiogram and the fitting charts.
    /// </summary>
    public static class TColors
    {
        public static readonly Brush FittingColorR = Brushes.Red;
        public static readonly Brush FittingColorL = Brushes.Blue;
    }
}
