using System.Diagnostics;
using System.Linq;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Process helpers.
    /// </summary>
    public static class ProcessUtils
    {
        /// <summary>
        /// Brings the other running instance of the current program to the front.
        /// </summary>
        public static void SwitchToAlreadyRunningProcess()
        {
            Process aCurrent = Process.GetCurrentProcess();
            Process anOther = Process.GetProcessesByName(aCurrent.ProcessName).FirstOrDefault(p => p.Id != aCurrent.Id);
            if (anOther != null)
                TSystemUtils.BringProcessToFront(anOther.Id);
        }
    }
}
