namespace Chuletas
{
    /// <summary>
    /// The keywords of a document's text, as the summary service finds them.
    /// </summary>
    internal class HtmlKeywords
    {
        public string Language { get; set; }

        public string[] GetKeywords(string html)
        {
            return new SweSum { Percent = 100, Language = Language }.Summarize(html, null).Keywords;
        }
    }
}
