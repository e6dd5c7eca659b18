// Stand-in for Squirrel's SimpleSplat locator: holds the services registered by the application
// (its logger) and hands them to the update stand-in.
using System;
using System.Collections.Concurrent;

namespace Squirrel.SimpleSplat
{
    public static class SquirrelLocator
    {
        private static readonly Resolver CurrentResolver = new Resolver();

        public static IMutableDependencyResolver CurrentMutable => CurrentResolver;

        internal static T GetService<T>() where T : class
        {
            return CurrentResolver.GetService(typeof(T)) as T;
        }

        /// <summary>
        /// Writes to the registered logger, if any.
        /// </summary>
        internal static void Log(LogLevel level, string message)
        {
            GetService<ILogger>()?.Write(message, level);
        }

        private class Resolver : IMutableDependencyResolver
        {
            private readonly ConcurrentDictionary<Type, Func<object>> _factories = new ConcurrentDictionary<Type, Func<object>>();

            public void Register(Func<object> factory, Type serviceType)
            {
                _factories[serviceType] = factory;
            }

            public object GetService(Type serviceType)
            {
                return _factories.TryGetValue(serviceType, out var factory) ? factory() : null;
            }
        }
    }
}
