/*
 * Supplies the local system clock's current date and time.
 */
using System;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }
    }
}
