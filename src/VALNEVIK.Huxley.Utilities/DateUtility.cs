using System;

namespace VALNEVIK.Huxley.Utilities
{
    public static class DateUtility
    {
        /// <summary>Today's date on the user's machine.</summary>
        public static DateTime TodayForClient()
        {
            return DateTime.Today;
        }
    }
}
