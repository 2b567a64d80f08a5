using System.Windows;

namespace DBInstaller
{
    /// <summary>
    /// Opens winMain.
    /// </summary>
    public partial class App : Application
    {
    }
}
