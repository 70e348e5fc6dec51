namespace Chuletas.Translator
{
    /// <summary>
    /// Kind of text sent to a translator; Google receives the name in lower case as its format.
    /// </summary>
    public enum ContentType
    {
        Text,
        Html
    }

    public delegate void TranslationCompleteEventHandler(Translation translation);

    public delegate void DetectionCompleteEventHandler(Detection detection);
}
