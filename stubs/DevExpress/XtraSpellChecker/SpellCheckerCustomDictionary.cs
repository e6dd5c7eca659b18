// Stand-in for DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary: the user's own words, one a
// line in a plain text file; a file that does not exist yet is an empty dictionary.
using System.Globalization;
using System.IO;

namespace DevExpress.XtraSpellChecker
{
    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerCustomDictionary(string dictionaryPath, CultureInfo culture)
        {
            Culture = culture;
            if (!File.Exists(dictionaryPath))
            {
                return;
            }

            foreach (var line in File.ReadAllLines(dictionaryPath))
            {
                if (line.Trim().Length > 0)
                {
                    Words.Add(line.Trim());
                }
            }
        }
    }
}
