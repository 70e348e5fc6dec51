/*
 * Substitutes regex matches in a string with a replacement pattern by editing one StringBuilder;
 * the string overloads only size the builder first.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Chuletas
{
    internal static class TextReplace
    {
        public static string Replace(string source, IEnumerable<Match> matches, string replacement)
        {
            StringBuilder sb = new StringBuilder(source, source.Length + 1024);
            return TextReplace.Replace(sb, matches, replacement).ToString();
        }

        public static string Replace(string source, List<Match> matches, string replacement)
        {
            StringBuilder sb = new StringBuilder(source, source.Length + matches.Count * replacement.Length);
            return TextReplace.Replace(sb, matches, replacement).ToString();
        }

        /// <summary>
        /// Match indexes refer to the unedited text, so offset keeps the running change in length,
        /// and the matches must be in ascending order without overlap. With source "a1b22", pattern
        /// \d+ and replacement "&lt;$0&gt;", "1" becomes "&lt;1&gt;" and offset is 2, so "22" is
        /// found at 3 + 2 = 5.
        /// </summary>
        public static StringBuilder Replace(StringBuilder source, IEnumerable<Match> matches, string replacement)
        {
            int offset = 0;
            foreach (Match m in matches)
            {
                string result = m.Result(replacement);
                source = source.Remove(m.Index + offset, m.Length);
                source = source.Insert(m.Index + offset, result);
                offset += result.Length - m.Length;
            }
            return source;
        }
    }
}
