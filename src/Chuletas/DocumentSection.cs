namespace Chuletas
{
    /// <summary>
    /// The parts of a document the quality analysis checks, in the order of its report.
    /// </summary>
    internal enum DocumentSection
    {
        Title,
        Text,
        Course,
        Subject,
        Language
    }
}
