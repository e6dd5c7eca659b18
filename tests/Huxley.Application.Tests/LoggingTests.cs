/*
 * Tests masking of log text and the Sentry reporting path. SensitiveMaskingPipeline.Mask is
 * checked against single lines, and SentryScrubber.ScrubEvent against a hand-built event. The last
 * test runs the program's Sentry setup in a separate application domain whose configuration
 * switches Sentry on. In that domain it logs through NLog and shuts Sentry down, then reads the
 * envelopes that Sentry left in its cache folder. That shows a crash-typed fatal entry becomes one
 * scrubbed event carrying the earlier error, and no other event is produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sentry;
using VALNEVIK.Huxley.Application.Logging;
using VALNEVIK.Huxley.Application.Logging.Masking;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// A DSN on the loopback address; the test inspects what Sentry cached on disk rather than
        /// anything a server received.
        /// </summary>
        private const string UnreachableDsn = "http://public@127.0.0.1:9/1";

        /// <summary>
        /// Rows show what is kept: a session GUID, the Public user folder, a token exception name
        /// and a version number. What is masked: a bearer token, a pwd value inside JSON, a named
        /// user folder, a full file path up to its extension, a phone value and an IP. An email
        /// keeps only the first and last character of its local part.
        /// </summary>
        [Theory]
        [InlineData("LoginSessionId=3f2504e0-4f89-11d3-9a0c-0305e82c3301", "LoginSessionId=3f2504e0-4f89-11d3-9a0c-0305e82c3301")]
        [InlineData("Authorization: Bearer abcdef1234567890xyz", "Authorization: Bearer [Masked]")]
        [InlineData("{\"name\":\"a pwd=x\"}", "{\"name\":\"a pwd=[Masked]\"}")]
        [InlineData(@"C:\Users\Public\Desktop and C:\Users\jsmith\Desktop", @"C:\Users\Public\Desktop and C:\Users\[Masked]\Desktop")]
        [InlineData(@"opening C:\Users\jsmith\Documents\Acme.myox", "opening [Masked].myox")]
        [InlineData("InvalidTokenException: expired", "InvalidTokenException: expired")]
        [InlineData("phone=call-me email=john.smith@example.com", "phone=[Masked] email=j..h@example.com")]
        [InlineData("Version=1.2.3.4 from 10.1.2.3", "Version=1.2.3.4 from [Masked]")]
        public void MaskingRulesKeepWhatIsSafeAndMaskTheRest(string line, string expected)
        {
            Assert.Equal(expected, SensitiveMaskingPipeline.Mask(line));
        }

        [Fact]
        public void ScrubbedEventDropsUserAndServerAndMasksSensitiveExtrasAndContexts()
        {
            // ServerName and the user's email, username and IP identify a person, and the scrub
            // must null them all.
            var evt = new SentryEvent { ServerName = "WS-JSMITH" };
            evt.User = new SentryUser { Email = "john.smith@example.com", Username = "jsmith", IpAddress = "10.1.2.3" };
            evt.SetExtra("password", "hunter2");
            evt.SetExtra("note", "mailed john.smith@example.com");
            // The whole session context is expected to be dropped, while the Company File context
            // survives with only AccountNumber masked.
            evt.Contexts["session"] = new Dictionary<string, object> { ["id"] = "abc" };
            evt.Contexts["Company File"] = new Dictionary<string, object> { ["AccountNumber"] = 12345678, ["name"] = "x" };

            var scrubbed = SentryScrubber.ScrubEvent(evt);

            Assert.Null(scrubbed.ServerName);
            Assert.Null(scrubbed.User.Email);
            Assert.Null(scrubbed.User.Username);
            Assert.Null(scrubbed.User.IpAddress);
            Assert.Equal("[Masked]", scrubbed.Extra["password"]);
            Assert.Equal("mailed j..h@example.com", scrubbed.Extra["note"]);
            Assert.False(scrubbed.Contexts.ContainsKey("session"));
            var companyFile = (IDictionary<string, object>)scrubbed.Contexts["Company File"];
            Assert.Equal("[Masked]", companyFile["AccountNumber"]);
            Assert.Equal("x", companyFile["name"]);
        }

        [Fact]
        public void CrashLogEntryBecomesScrubbedSentryEventWhileAnErrorWithoutLogTypeStaysABreadcrumb()
        {
            // Sentry's switch and DSN come from the app settings, so the run gets its own
            // application domain with a copy of the test configuration that turns Sentry on.
            var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            // Single throws unless each setting key appears exactly once in the current test
            // configuration.
            var xml = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            xml.Descendants("add").Single(a => (string)a.Attribute("key") == "IsSentryEnabled").SetAttributeValue("value", "true");
            xml.Descendants("add").Single(a => (string)a.Attribute("key") == "SentryDsn").SetAttributeValue("value", UnreachableDsn);
            xml.Save(config);
            var domain = AppDomain.CreateDomain("sentry", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });

            try
            {
                // SentryRun derives from MarshalByRefObject, so the call executes inside the new
                // domain and only the string array crosses back.
                var run = (SentryRun)domain.CreateInstanceAndUnwrap(typeof(SentryRun).Assembly.FullName, typeof(SentryRun).FullName);
                // A fresh GUID tags this run's envelopes, so that other entries in the shared
                // cache folder are ignored.
                var marker = Guid.NewGuid().ToString();
                var envelopes = run.LogAndReadCachedEnvelopes(marker);

                var crash = Assert.Single(envelopes, e => e.Contains("crash-" + marker));
                // The exception value in the event has its email reduced and its password masked.
                Assert.Contains("\"value\":\"crash-" + marker + " for j..h@example.com password=[Masked]\"", crash);
                Assert.Contains("\"log_type\":\"GeneralCrashLog\"", crash);
                // The earlier error's message is expected inside the crash envelope, masked as
                // well, rather than as an event of its own.
                Assert.Contains("Sync failed for j..h@example.com " + marker, crash);
                Assert.DoesNotContain("john.smith", crash);
                // Any event envelope without the crash marker would mean the error without
                // log_type was sent as an event.
                Assert.DoesNotContain(envelopes, e => e.Contains("\"type\":\"event\"") && !e.Contains("crash-" + marker));
            }
            finally
            {
                // The domain is unloaded before its configuration file is deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// Runs in the Sentry-enabled domain: starts Sentry as the program does, logs an error and
        /// then a crash, shuts Sentry down and returns the cached envelopes that name the marker.
        /// </summary>
        public class SentryRun : MarshalByRefObject
        {
            public string[] LogAndReadCachedEnvelopes(string marker)
            {
                var logger = LogManager.GetLogger("LoggingTests");
                // Initialize reads the Sentry switch and DSN from this domain's configuration,
                // which the caller rewrote.
                var sentry = SentryIntegration.Initialize();
                try
                {
                    Assert.Contains(NLog.LogManager.Configuration.AllTargets, t => t.Name == "sentry");
                    // This error carries no log_type.
                    logger.ErrorException("Sync failed for john.smith@example.com " + marker, new IOException("disk full " + marker));
                    // The fatal entry carries log_type GeneralCrashLog as an event property, which
                    // separates it from the error above.
                    logger.FatalException(
                        "Unhandled exception",
                        new InvalidOperationException("crash-" + marker + " for john.smith@example.com password=hunter2"),
                        new Dictionary<string, string> { ["log_type"] = CrashLogType.GeneralCrashLog.ToString() });
                }
                finally
                {
                    // Shutdown sits in finally, so Sentry is stopped even when the target check or
                    // the logging throws; the cache is read only after it.
                    SentryIntegration.Shutdown(sentry);
                }

                // The cache is the SentryCache folder under the global local app folder, searched
                // recursively for envelope files.
                var cache = Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global), "SentryCache");
                var envelopes = new List<string>();
                foreach (var file in Directory.GetFiles(cache, "*.envelope", SearchOption.AllDirectories))
                {
                    var text = File.ReadAllText(file);
                    // Only envelopes naming this run's marker are returned and deleted; other
                    // files are left in place.
                    if (text.Contains(marker))
                    {
                        envelopes.Add(text);
                        File.Delete(file);
                    }
                }

                return envelopes.ToArray();
            }
        }
    }
}
