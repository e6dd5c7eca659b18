using System;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// The screens (form types) that wear the current skin.
    /// </summary>
    public class SkinConfiguration
    {
        public static SkinConfiguration Instance { get; } = new SkinConfiguration();

        public ICollection<Type> Screens { get; } = new HashSet<Type>();
    }
}
