namespace Chuletas
{
    /// <summary>
    /// The formats Document.Save writes.
    /// </summary>
    internal enum DocumentFormat
    {
        Cht,
        Word,
        Pdf,
        Html,
        StyledHtml,
        SeparatedImages
    }
}
