/*
 * Runs each section's HTML through the given compressor in place. Only on the first compression
 * does it store the full text from before and after as metadata, so later compressions keep the
 * earliest original.
 */
namespace Chuletas
{
    static class DocumentTextCompression
    {
        public static void CompressDocument(Document doc, TextCompressor compressor)
        {
            // Guardar los datos anteriores
            string prevAllText = doc.FullText;

            for (int i = 0; i < doc.Sections.Count; i++)
                doc.Sections[i] = compressor.CompressHtml(doc.Sections[i]);

            if (!doc.ContainsMetadata("HtmlBeforeCompression"))
            {
                doc.SetMetaData("HtmlBeforeCompression", prevAllText);
                doc.SetMetaData("TextAfterCompression", doc.FullText);
            }
        }
    }
}
