/*
 * Shows a list of solution adjustments where each row has its own apply and undo buttons, and
 * turns a click on one of them into an event for the host. A click handler reads the side from the
 * button's name. It then walks up the visual tree to the row that holds the button and takes that
 * row's index in lstAdjustments. The side, the index and the step type go to subscribers through
 * OnClickedApplyStep or OnClickedUndoStep. The control itself changes no adjustment.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using JALTENIX.App.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Solutions {
    public partial class ucSolutionsAdjustments : UserControl {

        #region Event Handlers

        // 1. Declare the delegate - in name of fuctions to be called indirectly
        public delegate void OnClickedApplyStepHandler(object sender, SolutionsAdjustmentEventArgs e);

        // 2. Declare the event - event calls the subscribed function via delegate
        public event OnClickedApplyStepHandler OnClickedApplyStep;

        // 3. Declare the function to raise the event
        protected void ClickedApplyStepEvent(TSide aSide, int anAdjustmentIndex, TSolutionAdjustmentType anAdjustmentType) {
            // The delegate is copied to a local before the null test, so a subscriber removed
            // between the test and the call cannot leave a null to invoke. With no subscribers the
            // click is simply dropped.
            OnClickedApplyStepHandler handler = OnClickedApplyStep;
            if (handler != null) {
                handler(this, new SolutionsAdjustmentEventArgs(aSide, anAdjustmentIndex, anAdjustmentType));
            }
        }


        // 1. Declare the delegate - in name of fuctions to be called indirectly
        public delegate void OnClickedUndoStepHandler(object sender, SolutionsAdjustmentEventArgs e);

        // 2. Declare the event - event calls the subscribed function via delegate
        public event OnClickedUndoStepHandler OnClickedUndoStep;

        // 3. Declare the function to raise the event
        protected void ClickedUndoStepEvent(TSide aSide, int anAdjustmentIndex, TSolutionAdjustmentType anAdjustmentType) {
            OnClickedUndoStepHandler handler = OnClickedUndoStep;
            if (handler != null) {
                handler(this, new SolutionsAdjustmentEventArgs(aSide, anAdjustmentIndex, anAdjustmentType));
            }
        }

        #endregion

        // constructor
        public ucSolutionsAdjustments() {
            InitializeComponent();
        }

        #region Event Handling
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // Each time the control loads, this removes any binding on ItemsSource and clears the
            // selection so no row shows as chosen.
            BindingOperations.ClearBinding(lstAdjustments, ItemsControl.ItemsSourceProperty);
            lstAdjustments.SelectedIndex = -1;  // no selection
        }
         
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) 
        {
            if (this.DataContext != null) {
                          
            }
        }

        private void btnApplyStep_Click(object sender, RoutedEventArgs e) {            
            // Any button whose name contains "Right" acts on the right side. Every other name acts
            // on the left, including one that names no side.
            TSide side = ((Button)sender).Name.Contains("Right") ? TSide.Right : TSide.Left;
            ClickedApplyStepEvent(side, GetSelectedItemIndex((Button) sender), TSolutionAdjustmentType.ApplyStep);
        }

        private void btnUndoStep_Click(object sender, RoutedEventArgs e) {            
            TSide side = ((Button)sender).Name.Contains("Right") ? TSide.Right : TSide.Left;
            ClickedUndoStepEvent(side, GetSelectedItemIndex((Button)sender), TSolutionAdjustmentType.UndoStep);

        }

        private ListBoxItem GetSelectedItem(Button sender) {
            if (sender != null) {
                return FindAncestor<ListBoxItem>(sender);
            }
            return (null);
        }

        private int GetSelectedItemIndex(Button sender) {
            if (sender != null) {
                // The index comes from the row that holds the clicked button, not from the list's
                // selection, so the button works on a row that is not selected. For example, a
                // click in the third row finds that row's content and IndexOf returns 2. Content
                // not found in Items gives -1.
                ListBoxItem listBoxItem = FindAncestor<ListBoxItem>(sender);
                TFittingSolutionAdjustment solutionAdjustment = (TFittingSolutionAdjustment)listBoxItem.Content;
                return lstAdjustments.Items.IndexOf(solutionAdjustment);
            }
            return (-1);
        } 
 
        #endregion

        #region Utilities
        /// <summary>
        /// Tests the start element before its parents, so an element that already is a T is
        /// returned as it is. The walk ends with null at the root of the visual tree.
        /// </summary>
        public static T FindAncestor<T> (DependencyObject current) where T : DependencyObject
        {
            do
            {
               if (current is T)
              {
                 return (T)current;
                }
                 current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }
        #endregion

    }
}
