/*
 * Writes each supported culture's dictionary and affix text from the Dictionary resources into a
 * temporary folder, loads each pair into a DevExpress OpenOffice spell-checker dictionary, and
 * checks that every word the dictionary file lists was loaded.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraSpellChecker;
using VALNEVIK.Huxley.UI.Resources;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The shipped dictionaries, written and loaded as the main window's SetupSharedDictonaryStorage
    /// does for each supported culture that Windows has installed (Mono lists none, so there the
    /// program itself loads none).
    /// </summary>
    public class SpellingDictionaryTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder with a fresh Guid in its name; Dispose deletes it
        /// and its contents.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HuxleyDictionaries" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void EachSupportedCultureShipsADictionaryAndAffixPairThatLoadsTheWordsItsDictionaryLists()
        {
            var cultures = Dictionary.SupportedCultures.Split(',');
            // Both the cultures and their order are fixed, so adding a culture to the resource
            // string fails here until this list names it too.
            Assert.Equal(new[] { "en-AU", "en-NZ" }, cultures);

            foreach (var culture in cultures)
            {
                // Resource and file names use underscores, so "en-AU" writes en_AU.dic and
                // en_AU.aff from the resources en_AU_dic and en_AU_aff.
                var cultureName = culture.Replace('-', '_');
                var dictionaryPath = Write(cultureName + ".dic", cultureName + "_dic");
                var affixPath = Write(cultureName + ".aff", cultureName + "_aff");

                var dictionary = new LoadedDictionary { Culture = new CultureInfo(culture) };
                using (var dictionaryStream = new FileStream(dictionaryPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var affixStream = new FileStream(affixPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    dictionary.LoadFromStream(dictionaryStream, affixStream, null);
                }

                // The first line counts the words; each line after it is a word and its flags.
                var listed = File.ReadAllLines(dictionaryPath).Skip(1).Where(line => line.Length > 0).Select(line => line.Split('/')[0]).ToList();
                // Without this, an empty word list would pass the check below.
                Assert.NotEmpty(listed);
                // Only the text before the first '/' is looked up, so the line "colour/MS" checks
                // "colour".
                Assert.All(listed, word => Assert.True(dictionary.Has(word), $"{culture} lacks {word}"));
            }
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Write(string fileName, string resourceName)
        {
            var path = Path.Combine(_folder, fileName);
            File.WriteAllText(path, Dictionary.ResourceManager.GetString(resourceName));
            return path;
        }

        /// <summary>
        /// Exposes the Words the dictionary loaded, so Has can look a word up.
        /// </summary>
        private class LoadedDictionary : SpellCheckerOpenOfficeDictionary
        {
            public bool Has(string word) => Words.Contains(word);
        }
    }
}
