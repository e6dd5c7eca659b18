/*
 * Contract exposing the last activity time and a way to reset it.
 */
using System;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public interface IActivityTracker
    {
        DateTime LastActivityTime { get; }
        void Reset();
    }
}
