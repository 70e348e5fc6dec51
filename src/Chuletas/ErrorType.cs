namespace Chuletas
{
    /// <summary>
    /// What the quality analysis found wrong. The numbers are also the status codes the upload
    /// server answers with; 0 means no error.
    /// </summary>
    internal enum ErrorType
    {
        None = 0,
        Empty = 1,
        TooShort = 2,
        BadSet = 3,
        BadDescription = 4,
        Number = 5,
        Typo = 6,
        Insult = 7,
        BlackList = 8,
        RepeatedLetters = 9,
        TooManyConsonants = 10,
        Letterless = 11,
        DuplicatedDocument = 12
    }
}
