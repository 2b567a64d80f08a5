// Stand-in for Xceed.Wpf.Toolkit.Wizard of the Extended WPF Toolkit (not served here): a plain WPF
// ItemsControl of WizardPage items that shows one page at a time, under its title and description,
// with Back, Next, Finish and Cancel buttons (the template in Themes/Generic.xaml). The first page
// becomes current when the wizard is initialized. It raises PageChanged whenever the current page
// changes and Finish on the Finish button; Finish and Cancel then close the window holding it.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A wizard: a sequence of <see cref="WizardPage"/> items.
    /// </summary>
    public class Wizard : ItemsControl
    {
        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(WizardPage), typeof(Wizard), new PropertyMetadata(null, OnCurrentPageChanged));

        public static readonly RoutedEvent PageChangedEvent = EventManager.RegisterRoutedEvent("PageChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

        public static readonly RoutedEvent FinishEvent = EventManager.RegisterRoutedEvent("Finish", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

        private Button _BackButton;
        private Button _NextButton;
        private Button _FinishButton;

        static Wizard()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(typeof(Wizard)));
        }

        /// <summary>
        /// The page shown.
        /// </summary>
        public WizardPage CurrentPage
        {
            get { return (WizardPage)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        /// <summary>
        /// Raised when the current page changes.
        /// </summary>
        public event RoutedEventHandler PageChanged
        {
            add { AddHandler(PageChangedEvent, value); }
            remove { RemoveHandler(PageChangedEvent, value); }
        }

        /// <summary>
        /// Raised by the Finish button, before the window closes.
        /// </summary>
        public event RoutedEventHandler Finish
        {
            add { AddHandler(FinishEvent, value); }
            remove { RemoveHandler(FinishEvent, value); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (CurrentPage == null && Items.Count > 0)
            {
                CurrentPage = Items[0] as WizardPage;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _BackButton = GetTemplateChild("PART_BackButton") as Button;
            _NextButton = GetTemplateChild("PART_NextButton") as Button;
            _FinishButton = GetTemplateChild("PART_FinishButton") as Button;
            Button cancelButton = GetTemplateChild("PART_CancelButton") as Button;

            _BackButton.Click += (s, e) => MoveBy(-1);
            _NextButton.Click += (s, e) => MoveBy(1);
            _FinishButton.Click += (s, e) =>
            {
                RaiseEvent(new RoutedEventArgs(FinishEvent, this));
                CloseWindow();
            };
            cancelButton.Click += (s, e) => CloseWindow();
            UpdateButtons();
        }

        private static void OnCurrentPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wizard wizard = (Wizard)d;
            wizard.UpdateButtons();
            wizard.RaiseEvent(new RoutedEventArgs(PageChangedEvent, wizard));
        }

        /// <summary>
        /// Makes the page the given number of places before or after the current one current.
        /// </summary>
        private void MoveBy(int offset)
        {
            int index = Items.IndexOf(CurrentPage) + offset;
            if (index >= 0 && index < Items.Count)
            {
                CurrentPage = Items[index] as WizardPage;
            }
        }

        /// <summary>
        /// Back needs a page before, Next one after; Finish needs CanFinish or the last page.
        /// </summary>
        private void UpdateButtons()
        {
            if (_BackButton == null)
            {
                return;
            }

            int index = Items.IndexOf(CurrentPage);
            _BackButton.IsEnabled = index > 0;
            _NextButton.IsEnabled = index >= 0 && index < Items.Count - 1;
            _FinishButton.IsEnabled = CurrentPage != null && (CurrentPage.CanFinish || index == Items.Count - 1);
        }

        private void CloseWindow()
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }
    }
}
