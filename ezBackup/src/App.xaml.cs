using JALTENIX.App.Logging;
using System.Windows;

namespace ezBackup
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
