/*
 * Lists the product specifications that are visible for the current company and permission types,
 * and shows them in a grid and in a detail panel. Both are bound one-way to the same filtered
 * list, rebuilt each time a non-null data context arrives. After binding, the channels header and
 * panel are hidden when the configured country setting names Korea. Buttons print the grid scaled
 * to fit the printer's imageable area, and zoom it by replacing its scale transform.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

using JALTENIX.App.ViewModel;
using JALTENIX.Products.Specifications;
using JALTENIX.App.Tools;

namespace ezFIT.Products
{
    /// <summary>
    /// Interaction logic for ucProductSpecs.xaml
    /// </summary>
    public partial class ucProductSpecs : UserControl
    {
        public ucProductSpecs()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // DataContext is cast to TAppViewModel without a check, so any other non-null context
            // throws here; a null context leaves the existing bindings as they are.
            if (DataContext != null)
            {
                // find all products and remove those not visible
                TProductSpecificationList lSpecs = new TProductSpecificationList(((TAppViewModel)DataContext).FittingViewModel.CustomCompanyInfo.Code, ((TAppViewModel)DataContext).FittingViewModel.PermissionTypeList);
                // Walking backward keeps indices still to be visited from shifting on RemoveAt;
                // with 5 items where items 1 and 3 are hidden, 3 goes first and item 1 stays at
                // index 1.
                for (int i = lSpecs.Count - 1; i >= 0; i--)
                    if (lSpecs[i].IsVisible == false)
                        lSpecs.RemoveAt(i);

                // set datacontext for list and detail panel
                Binding lBinding = new Binding();
                lBinding.Mode = BindingMode.OneWay;
                // The binding source is the list object itself, so the grid and the panel share
                // one filtered instance.
                lBinding.Source = lSpecs;

                // bind both to same data source
                datagridProdList.ClearValue(DataGrid.ItemsSourceProperty); // remove old bindings first
                datagridProdList.SetBinding(DataGrid.ItemsSourceProperty, lBinding);
                // The detail panel receives the same binding as the grid, here as its DataContext.
                pnlProductDetails.ClearValue(StackPanel.DataContextProperty);
                pnlProductDetails.SetBinding(StackPanel.DataContextProperty, lBinding);

                DisplayRevisedGrid();
            }
        }

        private void DisplayRevisedGrid()
        {
            // Matching below is substring-based and case-sensitive, so "KOR" or "PRK" also match
            // when they appear inside a longer value.
            string country = TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT");

            // Hide the Channels for Korea
            if (country.Contains("Korea") || country.Contains("KOR") || country.Contains("PRK"))
            {
                // These are only collapsed; nothing in this control makes them visible again.
                this.hdrChannels.Visibility = Visibility.Collapsed;
                this.pnlChannels.Visibility = Visibility.Collapsed;  
            }
        }

        /// <summary>
        /// Depth-first search that checks each child before descending into it and returns the
        /// first descendant of type childItem, or null when there is none.
        /// </summary>
        private childItem FindVisualChild<childItem>(System.Windows.DependencyObject obj) where childItem : System.Windows.DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                System.Windows.DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = this.FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }

            return null;
        }

        private void btnPrintScreen_Click(object sender, RoutedEventArgs e)
        {
            // Only the grid is printed, with the localized matrix title as the print job
            // description.
            PrintVisualControl(this.datagridProdList, JALTENIX.App.Localization.Resources.rsProductSpecificationsMatrix);
        }

        private void PrintVisualControl(System.Windows.Controls.Control aVisualControl, string aDescription)
        {
            // create PrintDialog object and invoke it
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // ShowDialog returns a nullable bool, so printing happens only on an explicit true,
            // when the user confirms the dialog.
            if (printDialog.ShowDialog() == true)
            {
                // print width and height of printer
                System.Printing.PrintCapabilities lCapabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);

                //get scale of the print wrt to screen of UserControl
                double scale = Math.Min(lCapabilities.PageImageableArea.ExtentWidth / aVisualControl.ActualWidth, lCapabilities.PageImageableArea.ExtentHeight / aVisualControl.ActualHeight);

                //Transform the Visual to scale
                aVisualControl.LayoutTransform = new ScaleTransform(scale, scale);

                // The scale is the smaller of the width and height ratios, so the whole grid fits
                // the page at its own aspect ratio; an 800x1200 grid on a 720x960 area gives
                // min(0.9, 0.8) = 0.8.
                System.Windows.Size lSize = new System.Windows.Size(lCapabilities.PageImageableArea.ExtentWidth, lCapabilities.PageImageableArea.ExtentHeight);
                aVisualControl.Measure(lSize);
                // Measure and Arrange lay the control out again with the new transform at the
                // imageable origin before PrintVisual renders it; afterwards the scale is reset to
                // 1, which drops any zoom set earlier.
                aVisualControl.Arrange(new System.Windows.Rect(new System.Windows.Point(lCapabilities.PageImageableArea.OriginWidth, lCapabilities.PageImageableArea.OriginHeight), lSize));

                // print page
                printDialog.PrintVisual(aVisualControl, aDescription);

                //Transform control back to full size
                aVisualControl.LayoutTransform = new ScaleTransform(1, 1);
            }
        }

        /// <summary>
        /// The new transform replaces the previous one rather than multiplying it, so pressing Zoom
        /// In twice still leaves the grid at 1.2.
        /// </summary>
        private void ZoomVisualControl(System.Windows.Controls.Control aVisualControl, double ZoomScaleX, double ZoomScaleY)
        {
            //Transform the Visual to scale
            aVisualControl.LayoutTransform = new ScaleTransform(ZoomScaleX, ZoomScaleY);
        }

        private void btnZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // 0.8 is an absolute scale, 80% of normal size, not a step down from the current zoom.
            ZoomVisualControl(this.datagridProdList, 0.8, 0.8);
        }

        private void btnZoomIn_Click(object sender, RoutedEventArgs e)
        {
            ZoomVisualControl(this.datagridProdList, 1.2, 1.2);
        }

        private void btnZoomReset_Click(object sender, RoutedEventArgs e)
        {
            ZoomVisualControl(this.datagridProdList, 1.0, 1.0);
        }
    }
}
