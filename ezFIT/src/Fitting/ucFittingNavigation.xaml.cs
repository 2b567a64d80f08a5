/*
 * Holds the fitting step buttons and tells the page around it which one was clicked. Every button
 * wired to btnSelected_Click first stores itself and then raises ButtonSelected, a routed event
 * that bubbles to ancestors. Those ancestors read SelectedButton to learn the choice, which is why
 * the button is stored before the event is raised. The two SetButtonFocus overloads let the host
 * move focus to a step button from code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.App.ViewModel;

namespace ezFIT.Fitting {
    // Addition of custom event handler
    public partial class ucFittingNavigation : UserControl {

        #region Members

        // New Custom Event (Routed)
        public static readonly RoutedEvent ButtonSelectedEvent = EventManager.RegisterRoutedEvent("ButtonSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucFittingNavigation));

        // store selected button
        private Button m_SelectedButton = null;
        #endregion

        #region Properties

        // New Event (.NET standard wrapper)
        public event RoutedEventHandler ButtonSelected {
            // Handlers live in the element's routed event store, not in a delegate field, so
            // handlers added through this wrapper and through AddHandler are reached alike.
            add { AddHandler(ButtonSelectedEvent, value); }
            remove { RemoveHandler(ButtonSelectedEvent, value); }
        }

        /// <summary>
        /// Null until the first click; after that it holds the last button clicked.
        /// </summary>
        public Button SelectedButton {
            get {
                return m_SelectedButton;
            }
        }
        #endregion

        public ucFittingNavigation() {
            InitializeComponent();
        }

        private void btnSelected_Click( object sender, RoutedEventArgs e ) {
            TAppLog.LogMessage( "ucFittingNavigation.btnSelected_Click", "Start.", TAppLog.DEFAULT_LOG_FILENAME );
            TAppLog.LogMessage( "ucFittingNavigation.btnSelected_Click", String.Format( "Selected button {0}.", ((Button)sender).Name ), TAppLog.DEFAULT_LOG_FILENAME );

            // store the reference to the button
            m_SelectedButton = (Button)sender;

            // Raise the Event Passing them as RAOUTED EVENT (The event that allows to popagate upward)
            RaiseEvent( new RoutedEventArgs( ButtonSelectedEvent ) );
            TAppLog.LogMessage( "ucFittingNavigation.btnSelected_Click", "End.", TAppLog.DEFAULT_LOG_FILENAME );
        }

        /// <summary>
        /// Sets logical focus inside pnlRoot's focus scope and then keyboard focus, so the button
        /// is both the remembered focused element and the one receiving keys.
        /// </summary>
        public void SetButtonFocus(Button btn) {
            TAppLog.LogMessage( "ucFittingNavigation.SetButtonFocus", "Start.", TAppLog.DEFAULT_LOG_FILENAME );
            TAppLog.LogMessage( "ucFittingNavigation.SetButtonFocus", String.Format( "Selected button : {0}.", btn.Name ), TAppLog.DEFAULT_LOG_FILENAME );

            // focus can have the keyboard or the logic focus
            FocusManager.SetFocusedElement( this.pnlRoot, btn );

            // keyboard focus
            Keyboard.Focus( btn );

            TAppLog.LogMessage( "ucFittingNavigation.SetButtonFocus", "End.", TAppLog.DEFAULT_LOG_FILENAME );
        }

        /// <summary>
        /// Only the four step button names below are recognised, and any other name, null included,
        /// is ignored. Unlike the Button overload, this one sets logical focus only and leaves
        /// keyboard focus where it is.
        /// </summary>
        public void SetButtonFocus(string btnname ) {
            TAppLog.LogMessage( "ucMain.SelectSideButton", "Start.", TAppLog.DEFAULT_LOG_FILENAME );
            TAppLog.LogMessage( "ucMain.SelectSideButton", String.Format( "Side Button selected: {0}.", btnname ), TAppLog.DEFAULT_LOG_FILENAME );

            // focus can have the keyboard or the logic focus
            switch (btnname) {
                case "btnInstrumentSetup":
                    FocusManager.SetFocusedElement( this.pnlRoot, btnInstrumentSetup );
                    break;
                case "btnInitialFit": 
                    FocusManager.SetFocusedElement( this.pnlRoot, btnInitialFit );
                    break;
                case "btnQuickAdjustments":
                    FocusManager.SetFocusedElement( this.pnlRoot, btnQuickAdjustments );
                    break;
                case "btnFineAdjustments":
                    FocusManager.SetFocusedElement( this.pnlRoot, btnFineAdjustments );
                    break;                 
                default:
                    break;
            }

            TAppLog.LogMessage( "ucFittingNavigation.SelectSideButton", "End.", TAppLog.DEFAULT_LOG_FILENAME );
        }
    }
}
