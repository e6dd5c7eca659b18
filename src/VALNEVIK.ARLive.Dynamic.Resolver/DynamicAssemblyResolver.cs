using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace VALNEVIK.ARLive.Dynamic.Resolver
{
    /// <summary>
    /// Finds an assembly that the runtime could not: one of that name already loaded, whatever its
    /// version, or else its file in the program's folder.
    /// </summary>
    public class DynamicAssemblyResolver
    {
        public Assembly ResolveEventHandler(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name).Name;
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
            {
                return loaded;
            }

            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
