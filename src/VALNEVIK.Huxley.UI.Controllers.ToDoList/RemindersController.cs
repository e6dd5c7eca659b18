using System.Collections.Generic;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Controllers.ToDoList
{
    /// <summary>
    /// The reminders due today for the open company file, read once and kept until cleared.
    /// </summary>
    public static class RemindersController
    {
        private static readonly object SyncRoot = new object();
        private static List<object> _dueReminders;

        /// <summary>
        /// The company file documents keep no recurring transactions or to-do items, so none is
        /// ever due.
        /// </summary>
        public static IEnumerable<object> GetDueReminders(IUIContext context)
        {
            lock (SyncRoot)
            {
                return _dueReminders ?? (_dueReminders = new List<object>());
            }
        }

        public static void ClearDueRemindersCache()
        {
            lock (SyncRoot)
            {
                _dueReminders = null;
            }
        }
    }
}
