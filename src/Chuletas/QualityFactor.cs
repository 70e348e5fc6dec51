/*
 * Scores text as the percentage of its words that pass the document language's spell checker,
 * counting numbers as correct. It returns 0 when no checker is found for that language.
 */
using System;
using System.Html;
using System.Text.RegularExpressions;

namespace Chuletas
{
	class QualityFactor
	{
		public static float Calculate(Document doc, string text)
		{
			var spellChecker = SpellChecker.Load(doc.Language.Value);
			float quality = 0;
			if (spellChecker != null && string.Compare(doc.Language.Value, spellChecker.Language, true) == 0)
			{
				double number;
				int correctWords = 0;
				// Word characters exclude the dot, so "3.5" yields the tokens "3" and "5", each of
				// which parses as a number.
				MatchCollection matches = Regex.Matches(HtmlUtilities.RemoveTagsFormat(text), @"\b\w+\b", RegexOptions.Compiled | RegexOptions.CultureInvariant);
				var numericRegex = new Regex(@"\d", RegexOptions.Compiled);
				foreach (Match m in matches)
				{
                    if (numericRegex.Match(m.Value).Success && double.TryParse(m.Value, out number))
                        correctWords++;
                    else if (spellChecker.Spell(m.Value))
						correctWords++;
				}
				// Max guards empty text: no words gives 100/1·0 = 0, while 8 words with 6 correct
				// gives 12.5·6 = 75.
				quality = 100F / Math.Max(matches.Count, 1) * correctWords;
			}
			return quality;
		}
	}
}
