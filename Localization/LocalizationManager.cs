using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Localization
{
    /// <summary>
    /// Texts of the program by key, read from the language file Languages\NAME.xml beside the
    /// program: a Language element holding String elements with a Key attribute.
    /// </summary>
    public static class LocalizationManager
    {
        private static Dictionary<string, string> Strings = new Dictionary<string, string>();
        private static string language;

        private static string LanguagesPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"); }
        }

        /// <summary>
        /// The text of the key in the current language; a key that the file lacks, or any key before
        /// a language is set, is returned as it is.
        /// </summary>
        public static string Str(string key)
        {
            string text;
            return Strings.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Setting a language with no file, or with a file that is not a language file, throws and
        /// keeps the current texts.
        /// </summary>
        public static string Language
        {
            get { return language; }
            set
            {
                XDocument document = XDocument.Load(Path.Combine(LanguagesPath, value + ".xml"));
                Strings = document.Root.Elements("String").ToDictionary(i => i.Attribute("Key").Value, i => i.Value);
                language = value;

                // Only a running WPF program has resources for {DynamicResource KEY}; elsewhere
                // the WPF assemblies are never touched.
                if (AppDomain.CurrentDomain.GetAssemblies().Any(i => i.GetName().Name == "PresentationFramework"))
                    PutResources();
            }
        }

        public static IEnumerable<string> Languages
        {
            get { return Directory.GetFiles(LanguagesPath, "*.xml").Select(i => Path.GetFileNameWithoutExtension(i)).OrderBy(i => i).ToList(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PutResources()
        {
            var application = System.Windows.Application.Current;
            if (application == null) return;
            foreach (var pair in Strings)
                application.Resources[pair.Key] = pair.Value;
        }
    }
}
