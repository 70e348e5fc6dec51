namespace Chuletas
{
    /// <summary>
    /// The groups of quality_test.xml; each name is a group's name attribute.
    /// </summary>
    internal enum TestType
    {
        BadSet,
        BadTitleWords,
        BadTitles,
        Numbers,
        Insults,
        BlackList,
        RepeatedLetters
    }
}
