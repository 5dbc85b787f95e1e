using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Utilities
{
    public static class LanguageTranslationUtil
    {
        // One row per text, one column per LanguageEnum value in its order.
        private static readonly List<string[]> translations = ReadTable("Translations.tsv");

        /// <summary>
        /// Returns the text in toLanguage, or the text itself when the table doesn't hold it.
        /// </summary>
        public static string TranslateText(string text, int fromLanguage, int toLanguage)
        {
            string[] row = translations.FirstOrDefault(r => r[fromLanguage] == text);
            return row == null ? text : row[toLanguage];
        }

        /// <summary>
        /// Reads a tab-separated table embedded in this library, skipping blank lines.
        /// </summary>
        internal static List<string[]> ReadTable(string resourceName)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd().Split('\n')
                    .Select(line => line.TrimEnd('\r'))
                    .Where(line => line != "")
                    .Select(line => line.Split('\t'))
                    .ToList();
            }
        }
    }
}
