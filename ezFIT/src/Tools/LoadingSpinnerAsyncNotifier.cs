using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace ezFIT.Tools
{
    /// <summary>
    /// Extension class to add a spinner "loading" animation to the target controls.
    /// Simple extension class to add a spinner "loading" animation to the target controls.  Useful for UI elements that are waiting on an asynchronous process that provides no progress indication (such as a WCF service call).  Simply add this to any grid, canvas, etc when a process is started and remove it when the process has ended.
    /// </summary>
    public class LoadingSpinnerAsyncNotifier
    {
        /// <summary>
        /// This is the trigger property that turns this extension on or off depending 
        /// on its value.
        /// </summary>
        public static readonly DependencyProperty TriggerProperty =
            DependencyProperty.RegisterAttached("Trigger", typeof(bool), typeof(LoadingSpinnerAsyncNotifier),
            new PropertyMetadata(false, TriggerCallback));


        /// <summary>
        /// This property represents the text you want to show as spinner text
        /// in the animation.
        /// </summary>
        public static readonly DependencyProperty SpinnerTextProperty =
            DependencyProperty.RegisterAttached("SpinnerText", typeof(string), typeof(LoadingSpinnerAsyncNotifier));

        /// <summary>
        /// This property represents a "member" that gonna be injected into the 
        /// target control.
        /// </summary>
        static readonly DependencyProperty SpinnerProperty =
            DependencyProperty.RegisterAttached("Spinner", typeof(Grid), typeof(LoadingSpinnerAsyncNotifier));
                   

        /// <summary>
        /// This is the setter to be called when to convert the target control into
        /// a controll with a "loading" animation. 
        /// Call this from XAML like below. This is attached property and will be easier when
        /// binding.
        /// <code>SetTrigger="True"</code>  will start the trigger and turn on the animation.
        /// <code>SetTrigger="False"</code> will turn off the animation.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="trigger"></param>
        public static void SetTrigger(DependencyObject d, bool trigger)
        {
            d.SetValue(TriggerProperty, trigger);
        }


        /// <summary>
        /// This is the setter to be called when spinner element needs to display a text
        /// just below the animation. 
        /// Call this from XAML like below.
        /// <code>SpinnerText="Loading Resources ..."</code> sets the text shown with the animation.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="text"></param>
        public static void SetSpinnerText(DependencyObject d, string text)
        {
            d.SetValue(SpinnerTextProperty, text);
        }

        /// <summary>
        /// This is the callback defined for the animation behavior.  When the trigger
        /// changes, the spinner object is built with the "LoadingSpinner" style and
        /// shown or hidden according to the trigger value.
        /// The spinner object is associated with the host object by "injecting" in to 
        /// the target object.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void TriggerCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only Grid hosts are handled; on any other element the trigger is ignored.
            Grid target = d as Grid;

            if (target == null)
                return;

            // The caption is read only when the trigger changes, so setting SpinnerText later has
            // no effect until the next switch.
            string spinnerText = (string)target.GetValue(LoadingSpinnerAsyncNotifier.SpinnerTextProperty);

            bool trigger = (bool)target.GetValue(LoadingSpinnerAsyncNotifier.TriggerProperty);

            // First, see if we've attached our spinner to the target already ...
            Grid spinner = target.GetValue(LoadingSpinnerAsyncNotifier.SpinnerProperty) as Grid;

            // One overlay per host, kept in the private Spinner property and reused on every later
            // switch.
            if (spinner == null)
            {
                spinner = new Grid();
                target.SetValue(LoadingSpinnerAsyncNotifier.SpinnerProperty, spinner);
                if (target.ColumnDefinitions.Count > 0)
                {
                    // The overlay spans every column so it covers the whole host. For example,
                    // with 3 columns it spans 3, starting at column 0.
                    Grid.SetColumnSpan(spinner, target.ColumnDefinitions.Count); // hack, but probably the most likely scenario...?
                }
                if (target.RowDefinitions.Count > 0)
                {
                    Grid.SetRowSpan(spinner, target.RowDefinitions.Count); // hack, but probably the most likely scenario...?
                }
            }

            // The content is rebuilt on each switch so the current caption is used.
            spinner.Children.Clear();
          
            // this is probably changeable 
            spinner.Background = new SolidColorBrush(Colors.DarkGray) { Opacity = 0.5 };

            // Now add our elements to the target                        
            ContentControl loadingHolder = new ContentControl()
                                            {
                                                Content = new TextBlock { Text = spinnerText }
                                            };
            try
            {
                // FindResource searches up the element tree and throws if the key is missing. The
                // caption then shows as plain, unstyled text after the message box.
                loadingHolder.Style = ((Style)target.FindResource("LoadingSpinner"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("LoadingSpinnerAsyncNotifier.TriggerCallback(): Resource not found. Exception: {0}", ex.Message));
                loadingHolder.Style = null;
            }

            spinner.Children.Add(loadingHolder);
            // The overlay is added only once. As the last child, it draws above the host's earlier
            // children at the same ZIndex.
            if(!target.Children.Contains(spinner))
                target.Children.Add(spinner);
          
            // Hidden keeps the overlay in the tree and layout but stops it drawing and taking
            // clicks, so the panel below responds again.
            spinner.Visibility = trigger ? Visibility.Visible : Visibility.Hidden;
   
         }  // end method.
             
    } // end class
} // end ns
