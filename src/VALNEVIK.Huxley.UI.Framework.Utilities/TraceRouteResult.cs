using System.Collections.Generic;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// The hops on the way to a host, one line each.
    /// </summary>
    public class TraceRouteResult
    {
        public string Host { get; set; }

        public List<string> Hops { get; } = new List<string>();

        public string Error { get; set; }
    }
}
