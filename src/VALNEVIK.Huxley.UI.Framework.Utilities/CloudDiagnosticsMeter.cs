/*
 * Runs network diagnostics against the cloud services for one client application. Both speed tests
 * go through Measure, which times a loop of repeated transfers over one WebClient tagged with the
 * client version and records either the elapsed time or the web error. The trace route pings the
 * host with a rising time-to-live and collects one line per hop. The results come back as objects
 * that CloudDiagnosticsLogger can write.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using VALNEVIK.AR.Common.Configuration;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Measures the connection to the cloud services: download and upload speed against their
    /// diagnostics address, and the route to a host.
    /// </summary>
    public class CloudDiagnosticsMeter
    {
        private const int MaximumHops = 30;
        private const int PingTimeoutMs = 2000;
        private readonly IUIApplication _application;

        public CloudDiagnosticsMeter(IUIApplication application)
        {
            _application = application;
        }

        /// <summary>
        /// Built anew from the configured collaboration services address on every access; nothing
        /// is cached here.
        /// </summary>
        private static string DiagnosticsUrl => CloudClientConfigurationSection.Configuration.CollaborationServicesUrl + "/diagnostics";

        public SpeedTestResult MeasureDownloadSpeed(int sizeInBytes, int repetitions)
        {
            return Measure("Download", sizeInBytes, repetitions, client => client.DownloadData(DiagnosticsUrl + "?size=" + sizeInBytes));
        }

        public SpeedTestResult MeasureUploadSpeed(int sizeInBytes, int repetitions)
        {
            // One zero-filled buffer of the requested size is sent on every repetition.
            var data = new byte[sizeInBytes];
            return Measure("Upload", sizeInBytes, repetitions, client => client.UploadData(DiagnosticsUrl, data));
        }

        /// <summary>Pings the host with a growing time-to-live, one hop at a time.</summary>
        public TraceRouteResult MeasureTraceRoute(string url)
        {
            var result = new TraceRouteResult { Host = new Uri(url).Host };
            try
            {
                using (var ping = new Ping())
                {
                    // Each ttl value lets the packet pass that many routers before it expires, so
                    // the address that replies is the hop at that distance. The loop stops at the
                    // first reply from the host itself, or after 30 hops.
                    for (var ttl = 1; ttl <= MaximumHops; ttl++)
                    {
                        var reply = ping.Send(result.Host, PingTimeoutMs, new byte[32], new PingOptions(ttl, true));
                        // A reply without an address is written with an asterisk, for example "3:
                        // * TimedOut 0 ms".
                        result.Hops.Add($"{ttl}: {reply.Address?.ToString() ?? "*"} {reply.Status} {reply.RoundtripTime} ms");
                        if (reply.Status == IPStatus.Success)
                        {
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex) when (ex is PingException || ex is InvalidOperationException || ex is NotSupportedException)
            {
                result.Error = ex.Message;
            }

            return result;
        }

        private SpeedTestResult Measure(string direction, int sizeInBytes, int repetitions, Action<WebClient> transfer)
        {
            var result = new SpeedTestResult { Direction = direction, SizeInBytes = sizeInBytes, Repetitions = repetitions };
            // The timer starts before the client is created and is read after the catch. For a
            // failed test, Elapsed therefore covers the time up to the failure.
            var stopwatch = Stopwatch.StartNew();
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers.Add("X-Client-Version", _application.Version.ToString());
                    for (var i = 0; i < repetitions; i++)
                    {
                        transfer(client);
                    }
                }
            }
            catch (WebException ex)
            {
                result.Error = ex.Message;
            }

            result.Elapsed = stopwatch.Elapsed;
            return result;
        }
    }
}
