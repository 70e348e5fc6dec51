namespace System.Windows.Forms
{
    /// <summary>
    /// How an image sits in the text: in the line, or floating to one side.
    /// </summary>
    public enum ImagePosition
    {
        Inline,
        FloatLeft,
        FloatRight
    }
}
