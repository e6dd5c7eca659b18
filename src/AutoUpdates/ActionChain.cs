/*
 * Runs async steps as a linked chain that walks backwards through registration order. Each
 * registered step points at the one registered just before it, so with A, B and C registered, a
 * run started at C executes C, B, A. A step that throws calls its own failure callback, the chain
 * stops there and the run reports false. The registry is emptied after every run, so steps must be
 * registered again before the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class ActionChain : IActionChain
    {
        private readonly List<ChainedAction> _actions;

        public ActionChain()
        {
            _actions = new List<ChainedAction>();
        }

        public void Register(string actionName, Func<Task> action, Action exceptionHandler)
        {
            var previousAction = _actions.Any() ? _actions.Last() : null;
            var chainedAction = new ChainedAction(actionName, action, exceptionHandler, previousAction);
            _actions.Add(chainedAction);
        }

        public async Task<bool> Run(string startActionName)
        {
            var success = false;
            // A null or empty name starts at the last registered step and so covers all of them. A
            // name with no match leaves action null, so the loop never runs and Run returns false,
            // as it also does when nothing is registered. With duplicate names the earliest
            // registered match is used.
            var action = string.IsNullOrEmpty(startActionName) ? _actions.LastOrDefault() : _actions.FirstOrDefault(a => a.ActionName == startActionName);
            while (action != null)
            {
                try
                {
                    action = await action.RunChainedAction();
                    success = true;
                }
                catch (Exception)
                {
                    success = false;
                    break;
                }
            }
            // Reached on success and failure alike, because the failing path breaks out of the
            // loop rather than returning.
            _actions.Clear();
            return success;
        }
    }

    class ChainedAction
    {
        private readonly Func<Task> _action;
        private readonly Action _exceptionHandler;

        public ChainedAction NextAction { get; private set; }

        public string ActionName { get; private set; }

        public ChainedAction(string actionName, Func<Task> action, Action exceptionHandler, ChainedAction nextAction)
        {
            ActionName = actionName;
            _action = action;
            // A null handler becomes a no-op so RunChainedAction can call it unconditionally
            // before rethrowing.
            _exceptionHandler = exceptionHandler ?? (() => { });
            NextAction = nextAction;
        }

        /// <summary>
        /// Returns the step registered before this one, or null at the first registered step, which
        /// ends the loop in Run.
        /// </summary>
        public async Task<ChainedAction> RunChainedAction()
        {
            try
            {
                await _action.Invoke();
                return NextAction;
            }
            catch (Exception)
            {
                _exceptionHandler.Invoke();
                throw;
            }
        }
    }
}
