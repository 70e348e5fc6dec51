namespace Chuletas
{
    /// <summary>
    /// How much TextCompressor shortens; each level adds its entries to those of the levels below.
    /// </summary>
    internal enum CompressionLevel
    {
        None,
        Low,
        Normal,
        High
    }
}
