/*
 * Contract for starting and stopping an idle monitor that raises Inactivity.
 */
using System;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public interface IActivityMonitor
    {
        event EventHandler Inactivity;
        void Start();
        void Stop();
    }
}
