/*
 * Grades a document's title, text, course, subject and language, producing one
 * DocumentSectionQualityReport per section and a DocumentQualityReport for all of them. Checks run
 * in a fixed order and stop at the first failure, so each report names a single error. Strict mode
 * runs the word-list, letter and spelling tests through QualityTest and SpellChecker, while
 * non-strict mode only checks that a value is present. If no language was set, the tests take it
 * from the first document analysed and keep it until it is changed.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Html;

namespace Chuletas
{
    internal class QualityAnalyzer
    {
        private const RegexOptions regexSettings = RegexOptions.Compiled | RegexOptions.CultureInvariant;

        /// <summary>
        /// Holds the word-list tests and their language; after a failed DoTest, LastMatch supplies
        /// the detail for the report.
        /// </summary>
        private readonly QualityTest _tests;

        public QualityAnalyzer()
        {
            _tests = new QualityTest();
        }
        
        public string Language
        {
            get
            {
                return _tests.Language;
            }
            set
            {
                _tests.Language = value;
            }
        }

        public DocumentQualityReport AnalyzeDocument(Document document, bool strict = true)
        {
            List<DocumentSectionQualityReport> reportSections = new List<DocumentSectionQualityReport>();
            // One report per DocumentSection value, in enum order; a value with no case in the
            // AnalyzeSection switches throws ArgumentOutOfRangeException.
            foreach (DocumentSection ds in System.Enum.GetValues(typeof(DocumentSection)))
            {
                reportSections.Add(AnalyzeSection(document, ds, strict));
            }
            return new DocumentQualityReport(reportSections.ToArray());
        }

        public DocumentSectionQualityReport AnalyzeSection(Document document, DocumentSection section, bool strict = true)
        {
            switch (section)
            {
                case DocumentSection.Title:
                    return AnalyzeSection(document, section, document.Title, strict);
                case DocumentSection.Text:
                    // Text is judged on the document's FullText, not on a single section.
                    return AnalyzeSection(document, section, document.FullText, strict);
                case DocumentSection.Course:
                    return AnalyzeSection(document, section, document.Course, strict);
                case DocumentSection.Subject:
                    return AnalyzeSection(document, section, document.Subject, strict);
                case DocumentSection.Language:
                    return AnalyzeSection(document, section, document.Language, strict);
                default:
                    throw new System.ArgumentOutOfRangeException("section");
            }
        }

        public DocumentSectionQualityReport AnalyzeSection(Document document, DocumentSection section, object sectionValue, bool strict = true)
        {
            // Only fills an unset language, so after the first document the analyzer keeps that
            // language even for documents in another one.
            if (Language == null && document.Language != null)
            {
                Language = document.Language.Value;
            }
            switch (section)
            {
                case DocumentSection.Title:
                    if (strict)
                    {
                        return AnalyzeTitle(document, sectionValue as string);
                    }
                    // Non-strict title and text checks only need a non-blank value; text that is
                    // only whitespace counts as Empty.
                    return new DocumentSectionQualityReport(section, (sectionValue == null || (sectionValue.ToString().Trim() == string.Empty) ? ErrorType.Empty : ErrorType.None));
                case DocumentSection.Text:
                    if (strict && sectionValue != null)
                    {
                        // Tags are stripped and the text lowercased before AnalyzeText, whose
                        // letter checks match lowercase a-z only.
                        return AnalyzeText(HtmlUtilities.RemoveTags(sectionValue.ToString()).ToLower(), DocumentSection.Text);
                    }
                    return new DocumentSectionQualityReport(section, (sectionValue == null || (sectionValue.ToString().Trim() == string.Empty) ? ErrorType.Empty : ErrorType.None));
                case DocumentSection.Course:
                    // Course, subject and language only need to be set; strict mode adds nothing
                    // for them.
                    return new DocumentSectionQualityReport(section, sectionValue != null ? ErrorType.None : ErrorType.Empty);
                case DocumentSection.Subject:
                    return new DocumentSectionQualityReport(section, sectionValue != null ? ErrorType.None : ErrorType.Empty);
                case DocumentSection.Language:
                    return new DocumentSectionQualityReport(section, sectionValue != null ? ErrorType.None : ErrorType.Empty);
                default:
                    throw new System.ArgumentOutOfRangeException("section");
            }
        }

        private DocumentSectionQualityReport AnalyzeTitle(Document document, string title)
        {
            // Title tests run on a trimmed, lowercased copy with tags and diacritics removed, e.g.
            // " Álgebra " becomes "algebra"; reports that quote the title use the original string.
            string cleanTitle = string.IsNullOrEmpty(title) ? null : RemoveDiacritics(HtmlUtilities.RemoveTags(title).Trim().ToLower());

            if (string.IsNullOrEmpty(cleanTitle))
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.Empty);

            // Fewer than four characters after cleaning, e.g. "mat", is TooShort.
            if (cleanTitle.Length < 4)
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.TooShort);

            if (!_tests.DoTest(TestType.BadSet, cleanTitle))
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.BadSet, title);

            if (!_tests.DoTest(TestType.BadTitleWords, cleanTitle))
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.BadDescription, _tests.LastMatch);

            if (!_tests.DoTest(TestType.BadTitles, cleanTitle))
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.BadDescription, title);

            double number;
            // A title that parses as a number in the current culture, such as "123", or that fails
            // the Numbers test, is rejected.
            if (double.TryParse(cleanTitle, out number) || !_tests.DoTest(TestType.Numbers, cleanTitle))
            {
                return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.Number);
            }

            SpellChecker spell = SpellChecker.Load(_tests.Language);

            // Check for typos
            if (spell != null)
            {
                // Spell checking uses the original title, not the cleaned copy, and is skipped
                // when SpellChecker.Load returns null.
                var words = Regex.Matches(title, @"\b\w+\b", regexSettings);

                var wrongWords = new List<string>();

                foreach (Match word in words)
                {
                    if (!spell.Spell(word.Value))
                        wrongWords.Add(word.Value);
                }
                // A Typo is reported when at least half the words, rounded away from zero, are
                // misspelled: with 3 words the threshold is round(1.5) = 2, and with 4 words it is
                // also 2.
                if (wrongWords.Count >= System.Math.Round(words.Count / 2.0, 0, System.MidpointRounding.AwayFromZero))
                {
                    string suggestions = string.Empty;
                    foreach (string wrong in wrongWords)
                    {
                        // Each misspelled word gets its own line listing the checker's
                        // suggestions.
                        suggestions += string.Format("\r\n{0}: {1}", wrong, string.Join(", ", spell.Suggest(wrong).ToArray()));
                    }
                    return new DocumentSectionQualityReport(DocumentSection.Title, ErrorType.Typo, suggestions);
                }
            }

            // Titles reuse the text checks with a stricter consonant limit of 5 instead of the
            // default 8.
            return AnalyzeText(cleanTitle, DocumentSection.Title, 5);
        }

        /// <summary>
        /// Checks run in this order: empty, no letters, insults, blacklist, repeated letters,
        /// consonant runs. The first failure wins, and any matched text becomes the report message.
        /// </summary>
        private DocumentSectionQualityReport AnalyzeText(string text, DocumentSection section, int maxConsonants = 8)
        {
            if (string.IsNullOrEmpty(text))
                return new DocumentSectionQualityReport(section, ErrorType.Empty);

            // Text with no a-z letter, such as digits or symbols only, is reported as letterless.
            if (!Regex.IsMatch(text, "[a-z]", regexSettings))
                return new DocumentSectionQualityReport(section, ErrorType.Letterless);

            // Check for inappropriate words
            if (!_tests.DoTest(TestType.Insults, text))
                return new DocumentSectionQualityReport(section, ErrorType.Insult, _tests.LastMatch);

            if (!_tests.DoTest(TestType.BlackList, text))
                return new DocumentSectionQualityReport(section, ErrorType.BlackList, _tests.LastMatch);

            // Check for repeated letters
            if (!_tests.DoTest(TestType.RepeatedLetters, text))
                return new DocumentSectionQualityReport(section, ErrorType.RepeatedLetters, _tests.LastMatch);

            // Check for words with not enough vowels
            var match = Regex.Match(text, @"[a-z-[aeiouy]]{" + maxConsonants + ",}", regexSettings);
            // [a-z-[aeiouy]] is .NET class subtraction, meaning lowercase consonants with y
            // counted as a vowel; a run like "schtrk" (six consonants) fails the title limit of 5
            // but passes the default 8, and accented letters fall outside a-z so they break a run.
            if (match.Success)
                return new DocumentSectionQualityReport(section, ErrorType.TooManyConsonants, match.Value);

            return new DocumentSectionQualityReport(section, ErrorType.None);
        }

        // Sacar las tildes y otros diacríticos (p.e., para convertir á en a)
        private static string RemoveDiacritics(string text)
        {
            string normalized;
            try
            {
                // FormD splits each accented letter into its base letter followed by separate
                // marks, which the loop below filters out.
                normalized = text.Normalize(NormalizationForm.FormD);
            }
            catch
            {
                // If it's not supported (i.e. using Mono?)
                // WARNING: There are many other diacritics with all sorts of characters, not only vowels and tilde
                normalized = text.Replace('á', 'a').Replace('é', 'e').Replace('í', 'i').Replace('ó', 'o').Replace('ú', 'u');
            }
            StringBuilder retVal = new StringBuilder();

            // Filter non-spacing marks
            for (int i = 0; i < normalized.Length; i++)
            {
                char ch = normalized[i];
                // An 'n' followed by char 771 is written as 'ñ'; every other character is kept
                // only if it is not a non-spacing mark.
                if (ch == 'n' && i < normalized.Length - 1 && normalized[i + 1] == (char)771)
                    retVal.Append('ñ');
                else if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                    retVal.Append(ch);
            }
            return retVal.ToString();
        }
    }
}
