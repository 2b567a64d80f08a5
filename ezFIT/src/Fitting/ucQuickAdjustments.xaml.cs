/*
 * Shows the quick adjustment buttons, reports which one was clicked, and sets their state from the
 * fitting module. Clicks follow a store-then-raise pattern: the button goes into SelectedButton,
 * then a bubbling ButtonSelected routed event travels up to ancestors. The host calls
 * SetButtonVisibility and SetButtonState once a TFittingViewModel is the DataContext. Both do
 * nothing while the DataContext is null.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.App.Types;

namespace ezFIT.Fitting {
    // Addition of custom event handler
    public partial class ucQuickAdjustments : UserControl {

        #region Members

        // New Custom Event (Routed)
        public static readonly RoutedEvent ButtonSelectedEvent = EventManager.RegisterRoutedEvent("ButtonSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucQuickAdjustments));

        // store selected button
        private Button m_SelectedButton = null;
        #endregion

        #region Properties

        // New Event (.NET standard wrapper)
        public event RoutedEventHandler ButtonSelected {
            add { AddHandler(ButtonSelectedEvent, value); }
            remove { RemoveHandler(ButtonSelectedEvent, value); }
        }

        public Button SelectedButton {
            get {
                return m_SelectedButton;
            }
        }
        #endregion

        public ucQuickAdjustments() {
            InitializeComponent();
        }

        /// <summary>
        /// The button is stored before RaiseEvent so that handlers reading SelectedButton see this
        /// click, not the previous one.
        /// </summary>
        private void btnSelected_Click(object sender, RoutedEventArgs e) {
            TAppLog.LogMessage( "ucQuickAdjustments.btnSelected_Click", "Start.", TAppLog.DEFAULT_LOG_FILENAME );
            TAppLog.LogMessage( "ucQuickAdjustments.btnSelected_Click", String.Format( "Selected button {0}.", ((Button)sender).Name ), TAppLog.DEFAULT_LOG_FILENAME );

            // store the reference to the button
            m_SelectedButton = (Button)sender;

            // Raise the Event Passing them as RAOUTED EVENT (The event that allows to popagate upward)
            RaiseEvent( new RoutedEventArgs( ButtonSelectedEvent ) );
            TAppLog.LogMessage( "ucQuickAdjustments.btnSelected_Click", "End.", TAppLog.DEFAULT_LOG_FILENAME );
        }

        /// <summary>
        /// Hides the basic solutions button and gives the solutions button its localized caption.
        /// The DataContext must be a TFittingViewModel or the cast fails.
        /// </summary>
        public void SetButtonVisibility() {
            if (this.DataContext == null) {
                return;
            }

            // Set Button Visibility
            TFittingModule fitting = ((TFittingViewModel)this.DataContext).Fitting;

            btnBasicSolutions.Visibility = Visibility.Collapsed;
            btnSolutions.Content = JALTENIX.App.Localization.Resources.rsSolutions;
        }

        public void SetButtonState() {
            if (this.DataContext == null) {
                return;
            }
            TFittingModule fitting = ((TFittingViewModel)this.DataContext).Fitting;

            // The balance button is enabled only when detection reports Both. Every other result
            // disables it and switches the tooltip to the disabled description.
            switch (fitting.DetectedResults) {
                case TInstrumentDetectedResults.Both:
                    btnBalance.IsEnabled = true;
                    btnBalanceToolTipBodyText.Text = JALTENIX.App.Localization.Resources.rsBalanceDescription;
                    break;
                default:
                    btnBalance.IsEnabled = false;
                    btnBalanceToolTipBodyText.Text = JALTENIX.App.Localization.Resources.rsBalanceDescriptionDisabled;
                    break;
            }
        }
    }
}
