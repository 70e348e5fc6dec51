/*
 * Choices of letter case for text: all upper, all lower, or alternating between them.
 */
namespace Chuletas
{
    internal enum CaseTransformation
    {
        AllUpper,
        AllLower,
        AlternateUpperLower
    }
}
