/*
 * Contract with one method that takes an exception to handle.
 */
using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateExceptionHandler
    {
        void Handle(Exception exception);
    }
}
