// Stand-in for Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid of the Extended WPF Toolkit (not served
// here): a plain WPF Control that holds the SelectedObject given to it; it lists no properties.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    /// <summary>
    /// A grid of the properties of an object.
    /// </summary>
    public class PropertyGrid : Control
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null));

        /// <summary>
        /// The object whose properties are shown.
        /// </summary>
        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }
    }
}
