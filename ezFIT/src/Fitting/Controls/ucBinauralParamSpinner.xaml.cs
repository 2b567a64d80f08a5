/*
 * Presents a parameter through txtLeft and txtRight plus up and down buttons, and turns button
 * clicks into bubbling OnClickUp and OnClickDown routed events for a parent to act on. A single
 * click handler serves the buttons and picks the event from the clicked button's Name. The values
 * reach txtLeft and txtRight through their DataContext, which ClearDataBindings or
 * ClearDataBinding detach side by side.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucBinauralParamSpinner.xaml
    /// </summary>
    public partial class ucBinauralParamSpinner : UserControl
    {
        /// <summary>
        /// Carries no side or value, only the routed source, so the handler decides itself what to
        /// increase.
        /// </summary>
        public static readonly RoutedEvent OnClickUpEvent = EventManager.RegisterRoutedEvent(
            "OnClickUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralParamSpinner)
            );
        public event RoutedEventHandler OnClickUp
        {
            add { AddHandler(OnClickUpEvent, value); }
            remove { RemoveHandler(OnClickUpEvent, value); }
        }
        public static readonly RoutedEvent OnClickDownEvent = EventManager.RegisterRoutedEvent(
            "OnClickDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralParamSpinner)
            );
        public event RoutedEventHandler OnClickDown
        {
            add { AddHandler(OnClickDownEvent, value); }
            remove { RemoveHandler(OnClickDownEvent, value); }
        }

        // Params
        private string _ParamName = "Ratio";
        /// <summary>
        /// A plain CLR property rather than a dependency property, so it cannot be the target of a
        /// binding; it starts as "Ratio".
        /// </summary>
        public string ParamName
        {
            get { return this._ParamName; }
            set { this._ParamName = value; }
        }
        
        private Button _SelectedButton = null;

        // Properties
        public Button SelectedButton
        {
            get { return this._SelectedButton; }
        }

        public ucBinauralParamSpinner()
        {
            InitializeComponent();
        }

        
        #region event handling
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            string name = ((Button)sender).Name;
            // "Up" is tested first, so a Name containing both words raises OnClickUp, and one
            // containing neither raises nothing. The cast throws InvalidCastException if the
            // sender is not a Button.
            bool isUp = name.Contains("Up"); 

            bool isDown = name.Contains("Down"); 

            if (isUp)
            {
                RaiseEvent(new RoutedEventArgs(OnClickUpEvent));
            }
            else if (isDown)
            {
                RaiseEvent(new RoutedEventArgs(OnClickDownEvent));
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }
        #endregion

        // Public functions
        public void ClearDataBindings()
        {
            // Clears the left side first, then the right side, each through ClearDataBinding.
            this.ClearDataBinding(TSide.Left);
            this.ClearDataBinding(TSide.Right);
        }
        public void ClearDataBinding(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    {
                        // A local null DataContext stops txtLeft from inheriting the control's
                        // DataContext, so its bindings have no source until a new DataContext is
                        // set on it. TSide values other than Left and Right change nothing.
                        this.txtLeft.DataContext = null;
                        break;
                    }
                case TSide.Right:
                    {
                        this.txtRight.DataContext = null;
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
