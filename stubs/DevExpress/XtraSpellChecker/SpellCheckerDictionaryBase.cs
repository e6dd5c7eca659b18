// Stand-in for DevExpress.XtraSpellChecker.SpellCheckerDictionaryBase: a spelling dictionary of one
// culture, holding the words that it has loaded.
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker
{
    public abstract class SpellCheckerDictionaryBase
    {
        public CultureInfo Culture { get; set; }

        protected HashSet<string> Words { get; } = new HashSet<string>();
    }
}
