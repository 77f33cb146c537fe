/*
 * Extension methods that use regular expressions to strip tags and blank lines from a string, or
 * to detect a matching open and close tag pair.
 */
using System.Text.RegularExpressions;

namespace AnalyzerInterface.Utils
{
    public static class StringHelper
    {
        public static string StripHtml(this string source)
        {
            var noHTML = Regex.Replace(source, @"<[^>]*>", string.Empty);
            return Regex.Replace(noHTML, @"^\s*$\n", string.Empty, RegexOptions.Multiline);
        }

        public static bool ContainsHtml(this string input)
        {
            var rx = new Regex(@"<\s*([^ >]+)[^>]*>.*?<\s*/\s*\1\s*>");
            return rx.IsMatch(input);
        }
    }
}
