/*
 * Abstraction over reading the current date and time, one method.
 */
using System;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    public interface IDateTimeProvider
    {
        DateTime GetCurrentDateTime();
    }
}
