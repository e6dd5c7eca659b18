using System;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// One speed test against the cloud services: what was sent or fetched, how often, and how fast.
    /// </summary>
    public class SpeedTestResult
    {
        /// <summary>"Download" or "Upload".</summary>
        public string Direction { get; set; }

        public int SizeInBytes { get; set; }

        public int Repetitions { get; set; }

        public TimeSpan Elapsed { get; set; }

        /// <summary>Why the test failed, or null.</summary>
        public string Error { get; set; }

        public double KilobytesPerSecond => Elapsed.TotalSeconds > 0 ? SizeInBytes * (double)Repetitions / 1024 / Elapsed.TotalSeconds : 0;

        public override string ToString()
        {
            return Error == null
                ? $"{Direction} {SizeInBytes} bytes x{Repetitions}: {Elapsed.TotalMilliseconds:0} ms, {KilobytesPerSecond:0.0} KB/s"
                : $"{Direction} {SizeInBytes} bytes x{Repetitions}: failed: {Error}";
        }
    }
}
