using System;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetryAction
    {
        /// <summary>
        /// Runs the block, trying again up to the given number of times when it throws.
        /// </summary>
        void Retry(Action block, int retries = 2);
        Task Retry(Func<Task> block, int retries = 2);
    }
}
