// Stand-in for System.Windows.MessageBox of WPF's PresentationFramework (not on Mono): there is no
// display, so the message goes to standard error and the default answer is returned.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None = 0, Error = 16, Hand = 16, Stop = 16, Question = 32, Exclamation = 48, Warning = 48, Asterisk = 64, Information = 64 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) { return Show(messageBoxText, ""); }

        public static MessageBoxResult Show(string messageBoxText, string caption) { return Show(messageBoxText, caption, MessageBoxButton.OK); }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) { return Show(messageBoxText, caption, button, MessageBoxImage.None); }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(messageBoxText, caption, button, icon, MessageBoxResult.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            // Unlike WPF, which shows a modal dialog and returns the button clicked, nothing is
            // displayed here and the icon argument is ignored.
            Console.Error.WriteLine("[{0}] {1}", caption, messageBoxText);
            if (defaultResult != MessageBoxResult.None) return defaultResult;
            // With nobody to answer, a question is declined.
            return (button == MessageBoxButton.YesNo) ? MessageBoxResult.No
                 : (button == MessageBoxButton.YesNoCancel) ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }
    }
}
