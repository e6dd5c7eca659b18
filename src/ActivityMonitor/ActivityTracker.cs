/*
 * Records when the user last gave input. As a message filter it sees queued window messages, and
 * any message whose ID is in InputMessages.UserInputs moves LastActivityTime to the provider's
 * current time.
 */
using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.Controllers.Helpers;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public class ActivityTracker : IActivityTracker, IMessageFilter
    {
        private readonly IDateTimeProvider _dateTimeProvider;

        public DateTime LastActivityTime { get; private set; }

        public ActivityTracker(IDateTimeProvider dateTimeProvider)
        {
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
            LastActivityTime = _dateTimeProvider.GetCurrentDateTime();
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (InputMessages.UserInputs.Contains(m.Msg))
            {
                Reset();
            }

            // Returning false lets every message continue to its control; the filter only
            // observes.
            return false;
        }

        public void Reset()
        {
            LastActivityTime = _dateTimeProvider.GetCurrentDateTime();
        }
    }
}
