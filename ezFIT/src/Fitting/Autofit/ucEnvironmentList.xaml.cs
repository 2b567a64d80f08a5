/*
 * Wraps a list of available environments and exposes its selected item. It raises
 * OnChangedSelection only on the first selection change, and raises OnClose on every selection
 * change and on every left mouse button release over the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ezFIT.Fitting.Autofit
{
    /// <summary>
    /// Interaction logic for ucEnvironmentList.xaml
    /// </summary>
    public partial class ucEnvironmentList : UserControl
    {
        #region public properties
        public object SelectedItem
        {
            get { return lstAvailableEnvironments.SelectedItem; }
            set { lstAvailableEnvironments.SelectedItem = value; }
        }

        #endregion
        #region public events
        public delegate void OnChangedSelectionHandler(object sender, EventArgs e);
        public event OnChangedSelectionHandler OnChangedSelection;
        protected void ChangedSelectionEvent()
        {
            if (OnChangedSelection != null)
            {
                OnChangedSelection(this, new EventArgs());
            }
        }

        public delegate void OnCloseHandler(object sender, EventArgs e);
        public event OnCloseHandler OnClose;
        protected void CloseEvent()
        {
            if (OnClose != null)
            {
                OnClose(this, new EventArgs());
            }
        }

        #endregion
        #region variables

        /// <summary>
        /// Set after the first selection change and never cleared here, so OnChangedSelection fires
        /// at most once per control instance. A change made through SelectedItem also counts as
        /// that first change.
        /// </summary>
        private bool _IsDoneChanging = false;
        #endregion

        #region Controller
        public ucEnvironmentList()
        {
            InitializeComponent();
        }
        #endregion

        private void lstAvailableEnvironments_Loaded(object sender, RoutedEventArgs e)
        {
            lstAvailableEnvironments.Focus();
        }

        private void lstAvailableEnvironments_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(!_IsDoneChanging)
            {
                ChangedSelectionEvent();
                _IsDoneChanging = true;
            }
            // OnClose follows every selection change, whether or not OnChangedSelection was
            // raised.
            CloseEvent();
        }

        /// <summary>
        /// Releasing the button on the item that is already selected changes nothing, so this
        /// handler is what still lets such a click close the list.
        /// </summary>
        private void lstAvailableEnvironments_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CloseEvent();
        }
    }
}
