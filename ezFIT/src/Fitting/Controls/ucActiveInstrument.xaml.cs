/*
 * Wraps the lstActiveSide list so the host sees its selection as SelectedIndex and learns of each
 * change through a bubbling routed event rather than the list's own SelectionChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Chooses the instrument(s) being fitted, in screen order: 0 = right, 1 = both (linked),
    /// 2 = left. The host reads SelectedIndex when OnSelectionChanged is raised.
    /// </summary>
    public partial class ucActiveInstrument : UserControl
    {
        public static readonly RoutedEvent OnSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "OnSelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucActiveInstrument));
        public event RoutedEventHandler OnSelectionChanged
        {
            add { AddHandler(OnSelectionChangedEvent, value); }
            remove { RemoveHandler(OnSelectionChangedEvent, value); }
        }

        public int SelectedIndex
        {
            get { return lstActiveSide.SelectedIndex; }
            set { lstActiveSide.SelectedIndex = value; }
        }

        public ucActiveInstrument()
        {
            InitializeComponent();
        }

        private void lstActiveSide_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The event carries no index, so handlers read SelectedIndex. Setting SelectedIndex to
            // a new value also lands here and raises the event.
            RaiseEvent(new RoutedEventArgs(OnSelectionChangedEvent));
        }
    }
}
