/*
 * Changes the letter case of plain text, or of every text node in HTML while its tags and
 * attributes stay as they are. The string overload passes HtmlHelpers.ProcessStringHtml a delegate
 * that runs the document overload, which calls DoTransformation on each node's decoded text.
 */
using System;
using HtmlAgilityPack;


namespace Chuletas
{
    internal static class TextCase
    {
        #region Methods HTML

        public static string DoHtmlTransformation(string html, CaseTransformation transformation)
        {
            return System.Html.HtmlHelpers.ProcessStringHtml(html, delegate(HtmlDocument document)
            {
                TextCase.DoHtmlTransformation(document, transformation);
            });
        }

        public static void DoHtmlTransformation(HtmlDocument document, CaseTransformation transformation)
        {
            // SelectNodes returns null rather than an empty collection when the document has no
            // text nodes, so the check below is needed.
            HtmlNodeCollection colTextNodes = document.DocumentNode.SelectNodes("//text()");
            if (colTextNodes != null)
            {
                foreach (HtmlTextNode tn in colTextNodes)
                {
                    // The text is changed in its decoded form and escaped again, so entity names
                    // keep their case and escaped markup stays text.
                    tn.InnerHtml = System.Windows.Forms.HtmlEditor.EscapeHTML(TextCase.DoTransformation(HtmlEntity.DeEntitize(tn.Text), transformation));
                }
            }
        }

        #endregion

        public static string DoTransformation(string text, CaseTransformation transformation)
        {
            switch (transformation)
            {
                case CaseTransformation.AllUpper:
                    return text.ToUpper();
                case CaseTransformation.AllLower:
                    return text.ToLower();
                // Each character's case is swapped, not alternated by position: "aB1" becomes
                // "Ab1", and characters without case, such as digits, pass through unchanged.
                case CaseTransformation.AlternateUpperLower:
                    char[] charArray = text.ToCharArray();
                    for (int i = 0; i < charArray.Length; i++)
                    {
                        char c = charArray[i];
                        charArray[i] = char.ToUpper(c) == c ? char.ToLower(c) : char.ToUpper(c);
                    }
                    return new string(charArray);
                default:
                    return text;
            }
        }
    }
}
