namespace Chuletas
{
    /// <summary>
    /// A summary as HTML and the keywords found for it.
    /// </summary>
    internal class HtmlSummarizationResult
    {
        public string Text { get; set; }

        public string[] Keywords { get; set; }
    }
}
