/*
 * Appends plain-text diagnostic blocks to a log file. Each block starts with a local timestamp
 * line, then a heading, then indented lines built from each result's ToString or from the hop
 * strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Adds the results of the network diagnostics to a log file, each run under its time.
    /// </summary>
    public static class CloudDiagnosticsLogger
    {
        public static void LogSpeedTestResults(string logPath, IEnumerable<SpeedTestResult> results)
        {
            Append(logPath, new[] { "Speed tests" }.Concat(results.Select(result => "  " + result)));
        }

        public static void LogTraceRouteResult(string logPath, TraceRouteResult result)
        {
            var lines = new List<string> { "Route to " + result.Host };
            lines.AddRange(result.Hops.Select(hop => "  " + hop));
            // A failed trace still logs the hops gathered before the failure, followed by the
            // error.
            if (result.Error != null)
            {
                lines.Add("  failed: " + result.Error);
            }

            Append(logPath, lines);
        }

        private static void Append(string logPath, IEnumerable<string> lines)
        {
            // The folder is created first so that appending to a file in a new folder does not
            // fail.
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            File.AppendAllLines(logPath, new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }.Concat(lines));
        }
    }
}
