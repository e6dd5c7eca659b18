using System.Collections.Generic;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Controllers.ToDoList
{
    /// <summary>
    /// The reminders due today for the open company file.
    /// </summary>
    public static class RemindersController
    {
        /// <summary>
        /// The company file documents keep no recurring transactions or to-do items, so none is
        /// ever due.
        /// </summary>
        public static IEnumerable<object> GetDueReminders(IUIContext context)
        {
            return new object[0];
        }

        /// <summary>Nothing is kept, so there is nothing to clear.</summary>
        public static void ClearDueRemindersCache()
        {
        }
    }
}
