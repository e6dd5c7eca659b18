/*
 * Lists the executable paths of running processes that have a given name. The lookup is timed, and
 * the elapsed seconds are logged to the SquirrelSetup logger.
 */
using System.Collections.Generic;
using System.Diagnostics;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class SystemProcess : ISystemProcess
    {
        private const string TimeTakenInSecondsLogMessageFormat = "Time taken for {0}: {1}s";
        private ILogger _logger;

        public SystemProcess ()
        {
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }
        public IEnumerable<string> GetProcessesLocationByName(string processName)
        {
            List<string> processLocations = new List<string>();
            ExecuteAndLogTimeTaken(() => {
                // MainModule can throw for processes this user cannot inspect; those are
                // skipped so the rest of the lookup still completes.
                Process [] processes = Process.GetProcessesByName(processName);
                // The result can hold fewer paths than there are matching processes, is empty when
                // none match, and keeps duplicate paths.
                foreach (Process process in processes)
                {
                    try
                    {
                        processLocations.Add(process.MainModule.FileName);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }, $"{nameof(SystemProcess)}::{nameof(GetProcessesLocationByName)}");
            return processLocations;
        }

        /// <summary>
        /// Times an action and logs, for example, "Time taken for
        /// SystemProcess::GetProcessesLocationByName: 0.25s". If the action throws, the exception
        /// propagates and no time is logged.
        /// </summary>
        private void ExecuteAndLogTimeTaken(System.Action action, string operationName)
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            action();
            watch.Stop();
            _logger?.Information($"{string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds)}");
        }
    }
}
