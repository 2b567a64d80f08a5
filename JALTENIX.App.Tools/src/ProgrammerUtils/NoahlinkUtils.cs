using System.IO;

namespace JALTENIX.App.Tools.ProgrammerUtils
{
    /// <summary>
    /// The Noahlink programming interface's own tools, as installed with its driver.
    /// </summary>
    public static class NoahlinkUtils
    {
        /// <summary>
        /// The properties tool, under Program Files.
        /// </summary>
        private const string NoahlinkPropertiesFileName = @"HIMSA\Noahlink\NoahlinkProperties.exe";

        /// <summary>
        /// Starts the Noahlink properties tool; nothing happens when it is not installed.
        /// </summary>
        public static void LaunchNoahlinkProperties()
        {
            string toolPath = Path.Combine(TFileUtils.GetSpecialFolder("{pf}"), NoahlinkPropertiesFileName);
            if (File.Exists(toolPath))
            {
                TSystemUtils.LaunchExternalApp(toolPath);
            }
        }
    }
}
