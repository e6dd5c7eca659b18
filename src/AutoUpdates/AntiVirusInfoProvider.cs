/*
 * Queries the local machine's security center through WMI for registered antivirus products and
 * returns them as one block of text. GetAntiVirus sends every call to one shared instance, which
 * is built when the type loads. Each successful query logs how long it took. On failure the error
 * is logged and a fixed message is returned instead of an exception, so a crash report always gets
 * a value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class AntiVirusInfoProvider
    {
        /// <summary>
        /// The machine name is read once, when the shared instance is built through the static
        /// field.
        /// </summary>
        private readonly string _wmiPath = $"\\\\{Environment.MachineName}\\root\\SecurityCenter2";
        private readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        private static readonly AntiVirusInfoProvider _antiVirusInfoProvider = new AntiVirusInfoProvider();

        public static string GetAntiVirus()
        {
            return _antiVirusInfoProvider.GetAntiVirusInfo();
        }

        private string GetAntiVirusInfo()
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                var searcher = new ManagementObjectSearcher(_wmiPath, "SELECT * FROM AntivirusProduct");
                var collection = searcher.Get();
                List<string> antivirusList = new List<string>();
                // Each product adds one line with its displayName and productState; the state
                // value is copied as returned and is not decoded.
                foreach (var item in collection)
                {
                    var antivirusInfo = $"AntiVirus Name: {item["displayName"]}, ProductState: {item["productState"]}";
                    antivirusList.Add(antivirusInfo);
                }
                stopwatch.Stop();
                _logger.Information($"Time taken to collect anti virus information is {stopwatch.ElapsedMilliseconds}ms");
                // Lines are joined with the platform newline, so when no products are found the
                // result is an empty string.
                return string.Join(Environment.NewLine, antivirusList.ToArray());
            }
            catch (Exception ex)
            {
                _logger.ErrorException($"Unable to get anti virus information:", ex);
                return "Unable to retrieve anti virus info due to exception.";
            }
        }
    }
}
