/*
 * Checks the inactivity chain against a settable clock rather than real time. An ActivityTracker
 * records when the last input message came, a TimeoutDetector compares the clock with that time
 * plus the configured threshold, and an ActivityMonitor raises Inactivity on a tick. Ticks are
 * driven by hand through a subclass, so no timer runs. The configuration section is also read from
 * literal XML to check what out-of-range attributes come back as.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using VALNEVIK.Huxley.Application.ActivityMonitor;
using VALNEVIK.Huxley.Application.Configuration;
using VALNEVIK.Huxley.UI.Controllers.Helpers;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class ActivityMonitorTests
    {
        private sealed class Clock : IDateTimeProvider
        {
            /// <summary>
            /// Starts at a fixed moment. Tests make time pass only by moving Now forward, so every
            /// reading is exact.
            /// </summary>
            public DateTime Now = new DateTime(2024, 1, 1, 9, 0, 0);
            public DateTime GetCurrentDateTime() => Now;
        }

        private sealed class SectionFromXml : ActivityMonitorConfiguration
        {
            public SectionFromXml(string xml)
            {
                DeserializeSection(XmlReader.Create(new StringReader(xml)));
            }
        }

        private sealed class TickableMonitor : ActivityMonitor.ActivityMonitor
        {
            public TickableMonitor(IActivityMonitorConfiguration c, ITimeoutDetector d, IActivityTracker t) : base(c, d, t) { }
            /// <summary>
            /// Calls the monitor's timer handler directly, so a test decides exactly when a check
            /// happens.
            /// </summary>
            public void Tick() => CheckForInactivity(this, EventArgs.Empty);
        }

        /// <summary>
        /// A message with no window and no parameters. Only its message code differs between the
        /// tests.
        /// </summary>
        private static Message Input(int msg) => Message.Create(IntPtr.Zero, msg, IntPtr.Zero, IntPtr.Zero);

        [Fact]
        public void TimedOutAtTheThresholdAndNotBeforeAndActivityResetsIt()
        {
            var config = ActivityMonitorConfiguration.Configuration;
            var clock = new Clock();
            var tracker = new ActivityTracker(clock);
            var detector = new TimeoutDetector(config, tracker, clock);

            // With a threshold of T seconds, the clock now stands 1 ms short of 9:00:00 plus T,
            // which must not count as timed out. The next step reaches exactly T, which must.
            clock.Now = clock.Now.AddSeconds(config.TimeOutThresholdInSeconds).AddMilliseconds(-1);
            Assert.False(detector.IsTimedOut());
            clock.Now = clock.Now.AddMilliseconds(1);
            Assert.True(detector.IsTimedOut());

            var keyDown = Input(0x100);
            // False means the tracker lets the key-down message go on to its window. The message
            // still counts as activity, which clears the timeout.
            Assert.False(tracker.PreFilterMessage(ref keyDown));
            Assert.False(detector.IsTimedOut());
        }

        [Fact]
        public void MouseMovementIsNotActivity()
        {
            var clock = new Clock();
            var tracker = new ActivityTracker(clock);
            var started = tracker.LastActivityTime;
            clock.Now = clock.Now.AddMinutes(5);

            // The clock has moved five minutes, so the last activity time would change if this
            // message counted.
            var mouseMove = Input(0x200);
            tracker.PreFilterMessage(ref mouseMove);

            Assert.Equal(started, tracker.LastActivityTime);
        }

        [Theory]
        [InlineData("timerInterval=\"5000\" timeOutThresholdInSeconds=\"1\"", 5000, 1)]
        [InlineData("timerInterval=\"999\" timeOutThresholdInSeconds=\"1801\"", 1000, 1800)]
        public void OutOfRangeSettingsFallBackToDefaults(string attributes, int interval, int threshold)
        {
            var section = new SectionFromXml("<activityMonitor " + attributes + " />");

            Assert.Equal(interval, section.TimerInterval);
            Assert.Equal(threshold, section.TimeOutThresholdInSeconds);
        }

        [Fact]
        public void MonitorRaisesInactivityOnATickOnlyWhileTimedOutAndStartResetsTheIdleTime()
        {
            var config = ActivityMonitorConfiguration.Configuration;
            var clock = new Clock();
            var tracker = new ActivityTracker(clock);
            var raised = 0;
            using (var monitor = new TickableMonitor(config, new TimeoutDetector(config, tracker, clock), tracker))
            {
                monitor.Inactivity += (s, e) => raised++;
                clock.Now = clock.Now.AddSeconds(config.TimeOutThresholdInSeconds);
                monitor.Tick();
                monitor.Tick();
                // Nothing resets the idle time between the two ticks, so each of them raises the
                // event.
                Assert.Equal(2, raised);

                // The test expects Start to set the idle time back, so the tick right after it,
                // with the clock unchanged, raises nothing.
                monitor.Start();
                monitor.Tick();
                monitor.Stop();
                Assert.Equal(2, raised);
            }
        }
    }
}
