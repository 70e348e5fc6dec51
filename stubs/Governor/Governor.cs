// Stand-in for the outside System.Governor utility library: the marker attribute and the string
// similarity the program calls. The edit distance comes from the Fastenshtein package.
using System;

namespace System.Governor.Conditions
{
    /// <summary>
    /// Marks a method that changes no state.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    internal sealed class PureAttribute : Attribute
    {
    }
}

namespace System.Governor.Auxiliar
{
    internal static class Levenshtein
    {
        /// <summary>
        /// 1 for equal texts, down to 0 for texts with nothing in common: one less the edit
        /// distance over the length of the longer text.
        /// </summary>
        public static float GetSimilarity(string a, string b)
        {
            a = a ?? string.Empty;
            b = b ?? string.Empty;
            int longer = Math.Max(a.Length, b.Length);
            if (longer == 0)
                return 1f;

            return 1f - (float)Fastenshtein.Levenshtein.Distance(a, b) / longer;
        }
    }
}
