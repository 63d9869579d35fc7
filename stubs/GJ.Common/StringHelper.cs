// Replacement for the GJ.Common helper library (not served by any registry): only the members this project calls.
using System.Text.RegularExpressions;

namespace GJ.Common
{
    public static class StringHelper
    {
        /// <summary>
        /// HTML to plain text on one line: tags removed, each run of white space made one space.
        /// </summary>
        public static string InputTexts(string html)
        {
            string text = Regex.Replace(html, "<[^>]*>", "");
            return Regex.Replace(text, @"\s+", " ");
        }
    }
}
