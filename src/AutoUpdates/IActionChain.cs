/*
 * Registers named async steps with failure callbacks and runs them from a chosen step, reporting
 * success.
 */
using System;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IActionChain
    {
        void Register(string actionName, Func<Task> action, Action exceptionHandler);
        Task<bool> Run(string startActionName);
    }
}
