using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Application
{
    /// <summary>
    /// This startup class is used by Squirrel.Windows
    /// to find the v4.5.2 bootstrap dll, which it tries (and yes, this DOES throw an exception first)
    /// to start the app. When using the bootstrap dll, we need to restart AR manually after an update.
    /// </summary>
    static class Launcher
    {
        const string AutoRestartArg = "/auto-restart";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the startup thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                var baseArgs = (args ?? new string[0]).ToList();
                // The marker is only for this launcher; it is stripped so Program.Main sees the
                // user's arguments unchanged.
                baseArgs.Remove(AutoRestartArg);
                Program.Main(baseArgs.ToArray());
            }
            catch (TypeInitializationException)
            {
                var launcherArgs = args ?? new string[0];
                // The marker shows this process is already a restart; retrying again could loop
                // forever, so the second failure is rethrown.
                if (!launcherArgs.Contains(AutoRestartArg))
                {
                    // Exception usually due to a bad config file - try to start again
                    // 1. remove the bad config file
                    try
                    {
                        // Both user levels are opened because the roaming and local settings files
                        // are separate, and either may be the corrupt one.
                        foreach (var configUserLevel in new[] { ConfigurationUserLevel.PerUserRoaming, ConfigurationUserLevel.PerUserRoamingAndLocal })
                        {
                            try
                            {
                                // relies on the userconfig file being loaded by constructing a path - ConfigurationManager will throw
                                ConfigurationManager.OpenExeConfiguration(configUserLevel);
                            }
                            catch (ConfigurationException ex)
                            {
                                // TypeInitializationException triggered by error in the user config file
                                if (File.Exists(ex.Filename))
                                    File.Delete(ex.Filename);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // if something goes wrong here, we won't have an infinite loop because 
                        // we don't add the AutoRestartArg
                    }

                    // 2. Attempt to restart the app
                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,
                        string.Join(" ", launcherArgs.ToList().Concat(new[] { AutoRestartArg })));
                    //and now we exit this process, and the newly launched instance takes over
                }
                else
                {
                    // Rethrows keeping the original stack, so the failure surfaces as unhandled.
                    throw;
                }
            }
        }
    }
}
