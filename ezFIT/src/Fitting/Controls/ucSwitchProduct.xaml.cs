/*
 * Offers a product choice and, on OK, raises a bubbling SwitchProduct routed event carrying the
 * selected TProductID, so that an ancestor element can perform the switch. Handlers receive
 * SwitchProductRoutedEventArgs, and the event is registered with ucFitting as its owner type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;

namespace ezFIT.Fitting.Controls
{
    public partial class ucSwitchProduct : UserControl
    {
        public class SwitchProductRoutedEventArgs : RoutedEventArgs
        {
            /// <summary>
            /// Set only through the constructor, so handlers read the product exactly as it was
            /// chosen.
            /// </summary>
            public TProductID ProductID { get; private set; }

            public SwitchProductRoutedEventArgs(RoutedEvent aRoutedEvent, TProductID aTargetProductID) : base(aRoutedEvent)
            {
                this.ProductID = aTargetProductID;
            }
        }

        public delegate void SwitchProductRoutedEventHandler(Object sender, SwitchProductRoutedEventArgs e);

        /// <summary>
        /// Bubble routing carries the event from this control up through its ancestors, and
        /// handlers attach by using this field.
        /// </summary>
        public static RoutedEvent SwitchProductEvent = EventManager.RegisterRoutedEvent("SwitchProduct", RoutingStrategy.Bubble, typeof(SwitchProductRoutedEventHandler), typeof(ucFitting));

        public ucSwitchProduct()
        {
            InitializeComponent();
        }

        private void btnOk_Click(Object sender, RoutedEventArgs e)
        {
            // Nothing is raised until a product is chosen.
            if (cbxProduct.SelectedItem is TProductID)
                this.RaiseEvent(new SwitchProductRoutedEventArgs(ucSwitchProduct.SwitchProductEvent, (TProductID)cbxProduct.SelectedItem));
        }
    }
}
