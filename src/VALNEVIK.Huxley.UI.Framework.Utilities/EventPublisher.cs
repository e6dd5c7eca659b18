using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Carries the client's events; each one published is written to the log.
    /// </summary>
    public class EventPublisher
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void Publish(object clientEvent)
        {
            Logger.Information("Event published: {0}", clientEvent);
        }

        /// <summary>The user logged out of the cloud.</summary>
        public class LogOutEvent
        {
            public LogOutEvent(bool isForced, string source)
            {
                IsForced = isForced;
                Source = source;
            }

            public bool IsForced { get; }

            /// <summary>The member that logged out, for example "CSMDIParent.OnFormClosed".</summary>
            public string Source { get; }

            public override string ToString()
            {
                return $"LogOut(IsForced={IsForced}, Source={Source})";
            }
        }
    }
}
