/*
 * Carries user settings forward from a previous version when the current version has no per-user
 * config file yet. Sync asks ExistsLocalUserConfig whether that file exists. It runs the settings
 * upgrade only when the answer compares equal to false, timing and logging the work.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class UserConfigSynchroniser : IUserConfigSynchroniser
    {
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        /// <summary>
        /// Returns true when no upgrade was needed or the upgrade succeeded; returns false only
        /// when the upgrade threw.
        /// </summary>
        public bool Sync()
        {
            var synchronised = true;
            if (ComparisonUtility.IsEqual(ExistsLocalUserConfig(), false))
            {
                var timer = new Stopwatch();
                timer.Start();
                try
                {
                    _logger.Information("Synchronise user.config from previous version");
                    new FormMemoryApplicationSettings().Upgrade();
                }
                catch (System.Exception e)
                {
                    _logger.ErrorException($"Failed to synchronise user.config from previous version", e);
                    synchronised = false;
                }
                timer.Stop();
                _logger.Information($"Finished user.config synchronisation in {timer.ElapsedMilliseconds}ms. ");
            }
            return synchronised;
        }

        /// <summary>
        /// Returns true or false from a file check on the per-user config path, or null when the
        /// configuration cannot be opened. File.Exists returns false for a null path, so a null
        /// FilePath counts as missing. The finally block logs the elapsed time in every case.
        /// </summary>
        private bool? ExistsLocalUserConfig()
        {
            _logger.Information($"Check local user.config existence for current version");
            var timer = new Stopwatch();
            timer.Start();  
            try
            {
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                return File.Exists(config?.FilePath);
            }
            catch (System.Exception e)
            {
                _logger.InformationException($"Can not load user configuration", e);
                return null;
            }
            finally
            {
                timer.Stop();
                _logger.Information($"Finished local user.config existence checking in {timer.ElapsedMilliseconds}ms");
            }
        }
    }
}
