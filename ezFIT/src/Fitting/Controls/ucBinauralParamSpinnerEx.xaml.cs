using System;
using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// A spinner for one channel parameter of both instruments: a combo box per side (right, left)
    /// between an up and a down button. The buttons only raise OnClickUp or OnClickDown; the host
    /// steps the parameter named by ParamName.
    /// </summary>
    public partial class ucBinauralParamSpinnerEx : UserControl
    {
        public static readonly RoutedEvent OnClickUpEvent = EventManager.RegisterRoutedEvent(
            "OnClickUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralParamSpinnerEx));
        public event RoutedEventHandler OnClickUp
        {
            add { AddHandler(OnClickUpEvent, value); }
            remove { RemoveHandler(OnClickUpEvent, value); }
        }
        public static readonly RoutedEvent OnClickDownEvent = EventManager.RegisterRoutedEvent(
            "OnClickDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralParamSpinnerEx));
        public event RoutedEventHandler OnClickDown
        {
            add { AddHandler(OnClickDownEvent, value); }
            remove { RemoveHandler(OnClickDownEvent, value); }
        }

        /// <summary>
        /// The memory parameter shown, set by TBindingTools.BindControl.
        /// </summary>
        public string ParamName { get; set; }

        public ucBinauralParamSpinnerEx()
        {
            InitializeComponent();
        }

        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(sender == btnUp ? OnClickUpEvent : OnClickDownEvent));
        }
    }
}
