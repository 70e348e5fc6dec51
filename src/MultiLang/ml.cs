namespace MultiLang
{
    /// <summary>
    /// Looks up the interface texts by their id. Spanish is the only language that ships, so each
    /// text is the Spanish one the caller gives.
    /// </summary>
    internal static class ml
    {
        public static string ml_string(int id, string text)
        {
            return text;
        }
    }
}
