using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Searches of the WPF element tree.
    /// </summary>
    public static class TWpfUtils
    {
        /// <summary>
        /// The nearest element of type T above aChild, or null. Elements outside the visual tree
        /// (such as a Run) are followed through their logical parent.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject aChild) where T : DependencyObject
        {
            DependencyObject current = (aChild == null) ? null : GetParent(aChild);
            while (current != null)
            {
                if (current is T)
                    return (T)current;
                current = GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// The first element of type T below aParent, searched depth first, or null.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject aParent) where T : DependencyObject
        {
            if (aParent == null)
                return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(aParent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(aParent, i);
                if (child is T)
                    return (T)child;

                T descendant = FindVisualChild<T>(child);
                if (descendant != null)
                    return descendant;
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject aChild)
        {
            if (aChild is Visual || aChild is Visual3D)
                return VisualTreeHelper.GetParent(aChild) ?? LogicalTreeHelper.GetParent(aChild);
            return LogicalTreeHelper.GetParent(aChild);
        }
    }
}
