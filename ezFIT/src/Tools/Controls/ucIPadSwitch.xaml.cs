/*
 * A two-state switch built around an inner check box, chkboxMain, with its captions, brushes and
 * checked state exposed as dependency properties so they can be bound or styled. Setting IsChecked
 * runs a change callback that copies the new value onto the inner check box. The two private
 * handlers turn the inner box's Checked and Unchecked notifications into this control's own
 * bubbling routed events, so outer code listens on the switch instead of its parts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ezFIT.Tools.Controls
{
    /// <summary>
    /// Interaction logic for ucIPadSwitch.xaml
    /// </summary>
    public partial class ucIPadSwitch : UserControl
    {
        // Declare the routed Events
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent("Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucIPadSwitch));
        /// <summary>
        /// CLR wrapper that stores handlers in the element's routed-event table, so they can be
        /// attached from code or markup.
        /// </summary>
        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        /// <summary>
        /// Raised from chkbox_Unchecked and bubbles up from this control like CheckedEvent.
        /// </summary>
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent("Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucIPadSwitch));
        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }


        /// <summary>
        /// Defaults to false, not null, so a new switch starts unchecked rather than indeterminate;
        /// every change goes through OnIsCheckedPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(Nullable<bool>), typeof(ucIPadSwitch), new FrameworkPropertyMetadata(false, OnIsCheckedPropertyChanged));
        private static void OnIsCheckedPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucIPadSwitch obj = source as ucIPadSwitch;
            // Writing back the value the property already holds causes no new change, so the
            // callback does not run again.
            obj.IsChecked = (bool?)e.NewValue;
            // Keeps the visible box in step when IsChecked is set from code or a binding, e.g.
            // true checks chkboxMain.
            obj.chkboxMain.IsChecked = obj.IsChecked;
        }

        public Nullable<bool> IsChecked
        {
            get { return (Nullable<bool>)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Caption default for the checked state; LabelFalse below defaults to "False".
        /// </summary>
        public static readonly DependencyProperty LabelTrueProperty = DependencyProperty.Register("LabelTrue", typeof(string), typeof(ucIPadSwitch), new FrameworkPropertyMetadata("True"));
        public string LabelTrue
        {
            get { return (string)GetValue(LabelTrueProperty); }
            set { SetValue(LabelTrueProperty, value); }
        }

        public static readonly DependencyProperty LabelFalseProperty = DependencyProperty.Register("LabelFalse", typeof(string), typeof(ucIPadSwitch), new FrameworkPropertyMetadata("False"));
        public string LabelFalse
        {
            get { return (string)GetValue(LabelFalseProperty); }
            set { SetValue(LabelFalseProperty, value); }
        }

        /// <summary>
        /// A default created in metadata is a single brush shared by every instance that does not
        /// set its own.
        /// </summary>
        public static readonly DependencyProperty BackgroundTrueProperty = DependencyProperty.Register("BackgroundTrue", typeof(Brush), typeof(ucIPadSwitch), new FrameworkPropertyMetadata(new SolidColorBrush() { Color = Colors.White }));
        public Brush BackgroundTrue
        {
            get { return (Brush)GetValue(BackgroundTrueProperty); }
            set { SetValue(BackgroundTrueProperty, value); }
        }

        public static readonly DependencyProperty BackgroundFalseProperty = DependencyProperty.Register("BackgroundFalse", typeof(Brush), typeof(ucIPadSwitch), new FrameworkPropertyMetadata(new SolidColorBrush() { Color = Colors.White }));
        public Brush BackgroundFalse
        {
            get { return (Brush)GetValue(BackgroundFalseProperty); }
            set { SetValue(BackgroundFalseProperty, value); }
        }

        public static readonly DependencyProperty ForegroundTextProperty = DependencyProperty.Register("ForegroundText", typeof(Brush), typeof(ucIPadSwitch), new FrameworkPropertyMetadata(new SolidColorBrush() { Color = Colors.Black }));
        public Brush ForegroundText
        {
            get { return (Brush)GetValue(ForegroundTextProperty); }
            set { SetValue(ForegroundTextProperty, value); }
        }


        public ucIPadSwitch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a fresh CheckedEvent is raised from this control; the inner sender and arguments
        /// are not passed on.
        /// </summary>
        private void chkbox_Checked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ucIPadSwitch.CheckedEvent));
        }

        private void chkbox_Unchecked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ucIPadSwitch.UncheckedEvent));
        }
    }
}
