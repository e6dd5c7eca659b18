// Stand-in for DevExpress.XtraSpellChecker.SharedDictionaryStorage: a component that holds the
// spelling dictionaries that every spell checker of the application shares.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraSpellChecker
{
    public class SharedDictionaryStorage : Component
    {
        public SharedDictionaryStorage(IContainer container)
        {
            container.Add(this);
        }

        public List<SpellCheckerDictionaryBase> Dictionaries { get; } = new List<SpellCheckerDictionaryBase>();
    }
}
