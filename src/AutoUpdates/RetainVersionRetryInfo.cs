/*
 * Holds a version string together with a status flag and an attempt count.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class RetainVersionRetryInfo
    {
        public bool Status { get; set; }
        public int AttemptCount { get; set; }
        public string Version { get; set; }
    }
}
