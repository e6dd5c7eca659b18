/*
 * Opens an address with whatever program the shell picks for it, and logs a failure as a warning
 * instead of throwing it to the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Utilities.Win32
{
    public static class Win32Wrapper
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>Opens the address in the user's web browser; a failure is logged.</summary>
        public static void LaunchWebBrowser(string url)
        {
            Logger.Information("Web browser: opening {0}", url);
            try
            {
                // UseShellExecute lets the shell choose the program for the address, and the
                // returned Process, null when no new process starts, is disposed at once because
                // nothing waits on it.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true })?.Dispose();
            }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is System.IO.FileNotFoundException)
            {
                // Only these three exception types are caught, and any other exception still
                // reaches the caller.
                Logger.WarningException("The web browser could not be opened for " + url, ex);
            }
        }
    }
}
