/*
 * Checks the localization layer. Switching the current language changes what Str returns, and an
 * unknown key comes back unchanged. A failed switch leaves the previous language in place. Every
 * key the program's sources pass by literal name exists in each shipped language file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Localization;
using Xunit;

namespace Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void SwitchingLanguageChangesTexts()
        {
            Assert.Equal(new[] { "English", "Russian" }, LocalizationManager.Languages.ToArray());
            try
            {
                LocalizationManager.Language = "Russian";
                Assert.Equal("Удалить", LocalizationManager.Str("DELETE_TEXT"));

                LocalizationManager.Language = "English";
                Assert.Equal("Delete", LocalizationManager.Str("DELETE_TEXT"));
                Assert.Equal("NO_SUCH_KEY", LocalizationManager.Str("NO_SUCH_KEY"));

                // A language with no file throws, and the asserts after it show that English and
                // its texts stay active.
                Assert.Throws<FileNotFoundException>(() => LocalizationManager.Language = "Klingon");
                Assert.Equal("English", LocalizationManager.Language);
                Assert.Equal("Delete", LocalizationManager.Str("DELETE_TEXT"));
            }
            finally
            {
                // Language is shared static state, so it is put back to English even when an
                // assert fails, and later tests never see Russian.
                LocalizationManager.Language = "English";
            }
        }

        [Fact]
        public void EveryLanguageFileHoldsEveryKeyTheProgramUses()
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "Finance.slnx"))) root = root.Parent;
            var used = new[] { "001_DataAnalyze/src", "002_dbcontext/src", "003_Finance/src/Finance", "004_Generic/src" }
                .SelectMany(i => Directory.GetFiles(Path.Combine(root.FullName, i), "*.*", SearchOption.AllDirectories))
                .Where(i => i.EndsWith(".cs") || i.EndsWith(".xaml"))
                .SelectMany(i => Regex.Matches(File.ReadAllText(i), @"(?:Str|EnableItem|DisableItem)\(""(\w+)""\)|DynamicResource (\w+)").Cast<Match>())
                .Select(i => i.Groups[1].Success ? i.Groups[1].Value : i.Groups[2].Value)
                .Distinct().ToList();
            // Guards against a scan that finds nothing, which would let the per-language check
            // pass with an empty list.
            Assert.Contains("ADD_LOAN_TEXT", used);

            foreach (var language in LocalizationManager.Languages)
            {
                var keys = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language + ".xml"))
                    .Root.Elements("String").Select(i => i.Attribute("Key").Value).ToList();
                // Except leaves the used keys a file lacks; extra keys in a file are allowed.
                Assert.Empty(used.Except(keys));
            }
        }
    }
}
