using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Helpers for putting values into localised messages.
    /// </summary>
    public static class LocalisationUtils
    {
        /// <summary>
        /// The format arguments for an error message: enum values become their display text, other
        /// values stay as they are; no parameters give an empty list.
        /// </summary>
        public static object[] GetLocalisedParameterList(IEnumerable<object> parameters)
        {
            return parameters?.Select(p => p is Enum e ? e.GetLocalisedText() : p).ToArray() ?? new object[0];
        }
    }
}
