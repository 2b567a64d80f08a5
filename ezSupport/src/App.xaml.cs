using System.Windows;

namespace ezSupport {
    public partial class App : Application {
    }
}
