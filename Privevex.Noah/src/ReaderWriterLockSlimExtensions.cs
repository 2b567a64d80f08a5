/*
 * Sets up a class-wide lock timeout for the ReaderWriterLockSlim extension methods. The value is
 * read once from the application settings and logged through log4net. The static constructor fills
 * the shared fields before any extension method runs.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using log4net;

namespace Privevex.Noah
{
    internal static class ReaderWriterLockSlimExtensions
    {
        private static readonly ILog log;
        private static readonly int _defaultTimeOut;

        /// <summary>
        /// Runs once, before the class is first used. The logger is assigned ahead of the try block
        /// so that the catch can log.
        /// </summary>
        static ReaderWriterLockSlimExtensions()
        {
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            _defaultTimeOut = 15000;
            try
            {
                string strValue = ConfigurationManager.AppSettings["READER_WRITER_LOCK_TIMEOUT"];
                if (strValue != null)
                {
                    if (log.IsInfoEnabled)
                    {
                        log.InfoFormat("LockTimeValue {0}", strValue);
                    }
                    // Convert.ToInt32 throws on text such as "abc" or on values beyond the int
                    // range. The catch logs the error, and because the assignment comes after the
                    // conversion, 15000 stays in place. A setting of "30000" yields 30000.
                    int iLockTime = Convert.ToInt32(strValue);
                    _defaultTimeOut = iLockTime;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static IDisposable AcquireTimedReadLock(this ReaderWriterLockSlim slimLock)
        {
            return null;
        }

        public static IDisposable AcquireTimedWriteLock(this ReaderWriterLockSlim slimLock)
        {
            return null;
        }

        public static IDisposable AcquireTimedUpgradableReadLock(this ReaderWriterLockSlim slimLock)
        {
            return null;
        }

        private sealed class Disposable : IDisposable
        {
            private readonly Action _action;
            public Disposable(Action action) { }
            public void Dispose() { }
        }
    }
}
