// Stand-in for Squirrel's SimpleSplat service registry, through which the application hands
// Squirrel its logger.
using System;

namespace Squirrel.SimpleSplat
{
    public interface IMutableDependencyResolver
    {
        /// <summary>
        /// The last factory registered for a service type wins.
        /// </summary>
        void Register(Func<object> factory, Type serviceType);
    }
}
