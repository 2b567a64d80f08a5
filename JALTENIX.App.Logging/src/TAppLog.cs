using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

namespace JALTENIX.App.Logging
{
    public class TAppLog
    {
        public const string LOG_FILE_NAME = "JALTENIX.Log.txt";
        public const string LOG_FILENAME = LOG_FILE_NAME;
        public const string DEFAULT_LOG_FILENAME = LOG_FILE_NAME;

        #region LogMessage Functions
        /// <summary>
        /// Interface function for logging data without a time stamp to the log file specified.
        /// </summary>
        /// <param name="data">Data to Log</param>
        /// <param name="LogFilename">Name of the file to optionally log data to.</param>
        public static void LogDataToFile(string data, string LogFilename = "log.txt")
        {
            // The text is written without a time stamp, and the default file name differs from
            // LOG_FILE_NAME. Output still depends on the registry switch or an attached debugger.
            LogMessage(data, false, LogFilename);
        }

        /// <summary>
        /// Checkes the registry to see if logging for the AppLogger is enabled.
        /// </summary>
        /// <returns>true if the registry is setup for logging, false otherwise</returns>
        public static bool IsLoggingEnabled()
        {
            int IsLoggingEnabled = 0;
            using (var myKey = Registry.CurrentUser.OpenSubKey(@"Software\JALTENIX"))
            {
                if (myKey != null)
                {
                    object testValue = myKey.GetValue("IsLoggingEnabled", 0);
                    // Only a DWORD value counts; a string or any other registry type leaves
                    // logging off even if it reads as 1.
                    if (testValue.GetType() == typeof(Int32))
                    {
                        IsLoggingEnabled = Convert.ToInt32(testValue);
                    }
                }
            }

            // Any stored number other than 1, including 0, negatives and 2, means logging is off.
            return (IsLoggingEnabled == 1);
        }

        /// <summary>
        /// Sets the logging enabled value in the registry.
        /// This function allows the developer to optionally set whether logging should be on or off for the current build.
        /// </summary>
        /// <param name="aLoggingState">true will turn logging on, false will turn logging off.</param>
        /// <returns>Returns false if no state was given or the registry entry could not be written.</returns>
        public static bool SetIsLoggingEnabled(bool? aLoggingState)
        {
            try
            {
                // A null state is rejected before the registry is touched, so no key is created.
                if (aLoggingState == null)
                {
                    return false;
                }

                RegistryKey myKey = Registry.CurrentUser.CreateSubKey(@"Software\JALTENIX");
                myKey.SetValue("IsLoggingEnabled", Convert.ToInt32(aLoggingState));

                // The value is read back to confirm the write: it must still be stored as an Int32
                // and equal the requested state. The fallback default is the opposite state, so a
                // missing value reads as a mismatch.
                return (myKey.GetValue("IsLoggingEnabled", !aLoggingState) is Int32) &&
                       (Convert.ToBoolean(myKey.GetValue("IsLoggingEnabled", !aLoggingState)) == aLoggingState);
            }
            catch (Exception exc)
            {
                // Failures are logged to the default file; this message is only written if logging
                // is already enabled or a debugger is attached.
                TAppLog.LogException("JALTENIX.App.Logging.TAppLog.SetIsLoggingEnabled", exc, TAppLog.LOG_FILE_NAME);
                return false;
            }
        }

        /// <summary>
        /// Interface function for logging to the JALTENIX.Log.txt file stored in the user's temp directory.  If IsLoggingEnabled is true
        /// or a debugger is attached this function will log.
        /// </summary>
        /// <param name="message">Message to Log</param>
        public static void LogMessage(String message, bool ShowTimeStamp = true, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            // The registry is read on every call, so toggling the switch takes effect on the next
            // message without a restart.
            if (IsLoggingEnabled() || Debugger.IsAttached)
            {
                string LineToWrite;
                if (ShowTimeStamp)
                {
                    LineToWrite = String.Format("[{0}] {1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), message);
                }
                else
                {
                    LineToWrite = String.Format("{0}", message);
                }

                try
                {
                    using (var stream = new StreamWriter(new FileStream(GetLogFullPath(LogFilename), FileMode.OpenOrCreate)))
                    {
                        // FileMode.OpenOrCreate starts at offset 0, so the position is moved to
                        // the end to append; without it each write would overwrite the start of
                        // the file.
                        stream.BaseStream.Position = stream.BaseStream.Length;
                        stream.WriteLine(LineToWrite);
                    }
                }
                catch (IOException)
                {
                    // Need to wait a bit to allow the file to be disposed and closed.
                    Thread.Sleep(2000);

                    try
                    {
                        using (var stream = new StreamWriter(new FileStream(GetLogFullPath(LogFilename), FileMode.OpenOrCreate)))
                        {
                            stream.BaseStream.Position = stream.BaseStream.Length;
                            stream.WriteLine(LineToWrite);
                        }
                    }
                    catch (Exception exc)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("Exception {0}: {1}. \n\r\n\rMesg={2}, ShowTimeStamp={3}, Logfile={4}", exc.GetType(), exc.Message, message, ShowTimeStamp ? "True" : "False", LogFilename), "Log Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Exception {0}: {1}. \n\r\n\rMesg={2}, ShowTimeStamp={3}, Logfile={4}", exc.GetType(), exc.Message, message, ShowTimeStamp ? "True" : "False", LogFilename), "Log Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Interface function for logging to the log file specified
        /// and adding the path specified
        /// </summary>
        /// <param name="FunctionName">The function name to add to the message.</param>
        /// <param name="message">Message to Log</param>
        /// <param name="LogFilename">Optional log file name.  Will default to JALTENIX.Log.txt</param>
        public static void LogMessage(String FunctionName, String message, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            LogMessage(String.Format("{0}(): {1}", FunctionName, message), true, LogFilename);
        }

        /// <summary>
        /// Overloaded version of the LogMessage function that takes a 
        /// string for the class name and a string for the function name
        /// to write to the log file.
        /// </summary>
        /// <param name="ClassName">Name of the class.</param>
        /// <param name="FunctionName">Name of the function.</param>
        /// <param name="message">Message to log.</param>
        public static void LogMessage(String ClassName, string FunctionName, String message, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            LogMessage(String.Format("{0}.{1}(): {2}", ClassName, FunctionName, message), true, LogFilename);
        }

        /// <summary>
        /// This will log the exception along with the stack trace, and any inner exceptions encountered.
        /// </summary>
        /// <param name="FunctionName">The caller Method name and possibly the class name.</param>
        /// <param name="exc">The exception object that was thrown.</param>
        /// <param name="LogFilename">Optional log file name.  Will default to JALTENIX.Log.txt</param>
        public static void LogException(String FunctionName, Exception exc, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            if (exc == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            sb.Append(String.Empty.PadLeft(100, '-') + "\r\n");
            sb.Append("Exception Type : " + exc.GetType().FullName + "\r\n");
            sb.Append("Exception Mesg : " + exc.Message + "\r\n");
            // TargetSite can be null, for instance when the exception was never thrown, so it is
            // written as an empty string.
            sb.Append("TargetSite.... : " + (exc.TargetSite == null ? "" : exc.TargetSite.ToString()) + "\r\n");
            sb.Append("Stack Trace... : \r\n");
            sb.Append(exc.StackTrace + "\r\n");

            // The chain is walked to the innermost exception, so exc ends up pointing at the last
            // inner exception; each level is written under its own separator line.
            while (exc.InnerException != null)
            {
                sb.Append(String.Empty.PadLeft(100, '-') + "\r\n");
                sb.Append("Inner Exception Type : " + exc.InnerException.GetType().FullName + "\r\n");
                sb.Append("Inner Exception Mesg : " + exc.InnerException.Message + "\r\n");
                sb.Append("TargetSite.......... : " + (exc.InnerException.TargetSite == null ? "" : exc.InnerException.TargetSite.ToString()) + "\r\n");
                sb.Append("Stack Trace......... : \r\n");
                sb.Append(exc.InnerException.StackTrace + "\r\n");
                exc = exc.InnerException;
            }

            // The file name is already resolved to a full path here; GetLogFullPath returns any
            // name containing a backslash unchanged, so LogMessage resolves it again to the same
            // file.
            LogMessage(FunctionName, sb.ToString(), GetLogFullPath(LogFilename));            
        }

        public static void LogException(String FunctionName, String aMessage, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            LogMessage(FunctionName, aMessage, LogFilename);
        }

        /// <summary>
        /// Writes each method of the given stack trace to the log file.
        /// logging of this information must be enabled.
        /// </summary>
        /// <param name="stack">The stack trace to log.</param>
        /// <param name="LogFilename">Optional log file name.  Will default to JALTENIX.Log.txt</param>
        public static void LogStack(StackTrace stack, string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Empty.PadLeft(100, '-') + "\r\n");
            sb.Append(String.Format("Stack Trace [{0}]\r\n", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
            sb.Append(String.Empty.PadLeft(100, '-') + "\r\n");

            for (int i = 0; i < stack.FrameCount; i++)
            {
                // Frames are separated by a bare "\n" rather than "\r\n". A frame whose method has
                // no declaring type, such as a dynamic method, makes DeclaringType null.
                sb.Append(String.Format("{0}.{1}\n", stack.GetFrame(i).GetMethod().DeclaringType.ToString(), stack.GetFrame(i).GetMethod().Name));
            }

            sb.Append(String.Empty.PadLeft(100, '-') + "\r\n");

            LogMessage(sb.ToString(), false, LogFilename);
        }

        /// <summary>
        /// This will write the exception along with the stack trace, and any inner exceptions encountered, to the console.
        /// </summary>
        /// <param name="exc">The exception object that was thrown.</param>
        public static void LogExceptionToConsole(Exception exc)
        {            
            Console.WriteLine("--------- Outer Exception Data ---------");
            WriteExceptionInfoToConsole(exc);

            // Unlike LogException, there is no null check on exc before the loop, so a null
            // argument throws here.
            while (exc.InnerException != null)
            {
                Console.WriteLine("--------- Inner Exception Data ---------");
                WriteExceptionInfoToConsole(exc.InnerException);
                exc = exc.InnerException;
                Console.WriteLine("----------------------------------------");
            }
        }

        public static void WriteExceptionInfoToConsole(Exception exc)
        {
            if (exc != null)
            {
                Console.WriteLine("Exception.. : {0}", exc.GetType().FullName);
                Console.WriteLine("Message.... : {0}", exc.Message);
                Console.WriteLine("Source..... : {0}", exc.Source);
                Console.WriteLine("TargetSite. : {0}", exc.TargetSite);
                Console.WriteLine("StrackTrace : \n{0}", exc.StackTrace);
            }
        }

        /// <summary>
        /// This method will use the default application for the filename to open it.
        /// for instance if the file is .txt file Notepad or some default TXT file opener
        /// will open that file.
        /// </summary>
        public static void Open(string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            string FullPath = GetLogFullPath(LogFilename);
            // A missing file is reported to the user instead of being passed to Process.Start.
            if (System.IO.File.Exists(FullPath))
            {
                // The file opens in whatever application the shell associates with its extension.
                System.Diagnostics.Process.Start(FullPath);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(String.Format("File {0} not found.  Cannot open it", FullPath), "Log File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private static string GetLogFullPath(string LogFilename)
        {
            // Any name containing a backslash is treated as a full path and used as is; a bare
            // name is placed in the user's temp folder, e.g. "log.txt" becomes "%TEMP%\log.txt".
            if (LogFilename.Contains(@"\"))
            {
                return LogFilename;
            }

            return Path.Combine(Path.GetTempPath(), LogFilename);
        }

        /// <summary>
        /// This function will reset (clear) the log of all data.
        /// </summary>
        public static void LogReset(string LogFilename = TAppLog.LOG_FILE_NAME)
        {
            try
            {
                // FileMode.Create truncates an existing file to zero length or creates an empty
                // one; the empty block is enough, since disposing the writer closes the file.
                using (var stream = new StreamWriter(new FileStream(GetLogFullPath(LogFilename), FileMode.Create)))
                {}
            }
            catch
            {
                Thread.Sleep(2000);

                try
                {
                    using (var stream = new StreamWriter(new FileStream(GetLogFullPath(LogFilename), FileMode.Create)))
                    {}
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Exception {0}: {1}. \n\r\n\rLogfile={2}", exc.GetType(), exc.Message, LogFilename), "Log Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// This method gets the name of the calling method, including the name 
        /// of the containing class.  
        /// </summary>
        /// <param name="DisplayFullInfo">Adds line number, source file and the calling method.</param>
        /// <returns>The formatted string for the line of code that called GetMethodName</returns>
        public static string GetMethodName(bool DisplayFullInfo = false)
        {
            StackTrace St = new StackTrace(true);

            // Frame 0 is this method, so frame 1 is the method that called GetMethodName and frame
            // 2 is that method's caller. At least two callers above this method are required, or
            // GetFrame(2) returns null.
            StackFrame Sf = St.GetFrame(1);
            MethodBase M = Sf.GetMethod();
            string DeclaringClass = M.DeclaringType.ToString();
            // The line number is 0 and the file name is null when no symbol information is
            // available; the null check below keeps GetFileName from receiving a null path.
            int LineNumber = Sf.GetFileLineNumber();
            string SourceFile = Sf.GetFileName();
            if (SourceFile != null)
            {
                SourceFile = System.IO.Path.GetFileName(SourceFile);
            }

            StackFrame Sf2 = St.GetFrame(2);
            MethodBase M2 = Sf2.GetMethod();
            string CalledByClass = M2.DeclaringType.ToString();

            if (DisplayFullInfo)
            {
                return String.Format("{0}.{1} [Ln {2}, {3}] (called by {4}.{5})", DeclaringClass, M.Name,
                    LineNumber, SourceFile, CalledByClass, M2.Name);
            }

            return String.Format("{0}.{1}", DeclaringClass, M.Name);
        }

        public static string GetParentMethodName()
        {
            StackTrace St = new StackTrace(true);

            // Frame 2 is the caller of the method that called GetParentMethodName.
            StackFrame Sf2 = St.GetFrame(2);
            MethodBase M2 = Sf2.GetMethod();

            return M2.Name;
        }
        #endregion
    }
}
