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
				double temp;
				int correctWords = 0;
				MatchCollection match = Regex.Matches(HtmlUtilities.RemoveTagsFormat(text), @"\b\w+\b", RegexOptions.Compiled | RegexOptions.CultureInvariant);
				var numericRegex = new Regex(@"\d", RegexOptions.Compiled);
				foreach (Match m in match)
				{
                    if (numericRegex.Match(m.Value).Success && double.TryParse(m.Value, out temp))
                        correctWords++;
                    else if (spellChecker.Spell(m.Value))
						correctWords++;
				}
				quality = 100F / Math.Max(match.Count, 1) * correctWords;
			}
			return quality;
		}
	}
}
