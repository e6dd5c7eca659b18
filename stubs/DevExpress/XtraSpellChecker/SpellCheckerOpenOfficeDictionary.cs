// Stand-in for DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary: loads an OpenOffice
// (Hunspell) dictionary, a .dic word list whose flags name the .aff file's prefix and suffix rules,
// and holds every word and every form that those rules make.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraSpellChecker
{
    public class SpellCheckerOpenOfficeDictionary : SpellCheckerDictionaryBase
    {
        private static readonly char[] Blanks = { ' ', '\t' };

        /// <summary>
        /// The alphabet stream, when given, only serves spelling suggestions, which this stand-in does
        /// not make. The streams are left open for the caller to dispose.
        /// </summary>
        public void LoadFromStream(Stream dictionaryStream, Stream grammarStream, Stream alphabetStream)
        {
            var rules = ReadAffixRules(grammarStream);
            using (var reader = new StreamReader(dictionaryStream, Encoding.UTF8, true, 4096, true))
            {
                // The first line holds the approximate number of words.
                reader.ReadLine();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // An entry is "word/FLAGS", optionally followed by morphological fields.
                    var entry = line.Trim().Split(Blanks)[0];
                    if (entry.Length == 0)
                    {
                        continue;
                    }

                    var slash = entry.IndexOf('/');
                    var word = slash < 0 ? entry : entry.Substring(0, slash);
                    Words.Add(word);
                    if (slash < 0)
                    {
                        continue;
                    }

                    foreach (var flag in entry.Substring(slash + 1))
                    {
                        if (!rules.TryGetValue(flag, out var flagRules))
                        {
                            continue;
                        }

                        foreach (var rule in flagRules)
                        {
                            if (!rule.Condition.IsMatch(word))
                            {
                                continue;
                            }

                            if (rule.Prefix && word.StartsWith(rule.Strip, StringComparison.Ordinal))
                            {
                                Words.Add(rule.Add + word.Substring(rule.Strip.Length));
                            }
                            else if (!rule.Prefix && word.EndsWith(rule.Strip, StringComparison.Ordinal))
                            {
                                Words.Add(word.Substring(0, word.Length - rule.Strip.Length) + rule.Add);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the rule lines "PFX|SFX flag strip add condition" by flag; the header line of each
        /// group ("SFX flag Y count") has fewer fields and is passed over. "0" stands for nothing.
        /// </summary>
        private static Dictionary<char, List<(bool Prefix, string Strip, string Add, Regex Condition)>> ReadAffixRules(Stream grammarStream)
        {
            var rules = new Dictionary<char, List<(bool Prefix, string Strip, string Add, Regex Condition)>>();
            using (var reader = new StreamReader(grammarStream, Encoding.UTF8, true, 4096, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var fields = line.Split(Blanks, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length < 5 || (fields[0] != "PFX" && fields[0] != "SFX"))
                    {
                        continue;
                    }

                    var prefix = fields[0] == "PFX";
                    var strip = fields[2] == "0" ? string.Empty : fields[2];
                    // Text after a slash in the added part names further rules, which are not applied.
                    var add = fields[3].Split('/')[0];
                    add = add == "0" ? string.Empty : add;
                    var condition = new Regex(prefix ? "^" + fields[4] : fields[4] + "$");

                    if (!rules.TryGetValue(fields[1][0], out var flagRules))
                    {
                        rules[fields[1][0]] = flagRules = new List<(bool, string, string, Regex)>();
                    }

                    flagRules.Add((prefix, strip, add, condition));
                }
            }

            return rules;
        }
    }
}
