using System;

namespace VALNEVIK.Huxley.UI.Decorators.Exceptions
{
    /// <summary>
    /// A service call that was stopped on purpose by one of its decorators.
    /// </summary>
    public class DecoratorAbortException : Exception
    {
        public DecoratorAbortException(string message, Exception innerDecoratorAbortException)
            : base(message, innerDecoratorAbortException)
        {
        }

        /// <summary>The exception that made the decorator stop the call.</summary>
        public Exception InnerDecoratorAbortException => InnerException;
    }
}
