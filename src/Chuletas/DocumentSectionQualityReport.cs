/*
 * Immutable result of checking one document section: its error kind, an optional detail message
 * such as the offending match, and a Success flag that is true only for ErrorType.None.
 */
namespace Chuletas
{
    internal class DocumentSectionQualityReport
    {
        internal DocumentSectionQualityReport(DocumentSection section, ErrorType errorType, string errorMessage = null)
        {
            Section = section;
            ErrorType = errorType;
            ErrorMessage = errorMessage;
        }

        public DocumentSection Section { get; private set; }

        public ErrorType ErrorType { get; private set; }

        public string ErrorMessage { get; private set; }

        public bool Success { get { return ErrorType == ErrorType.None; } }

        public override string ToString()
        {
            // A missing message prints as empty text.
            return string.Format("Section: {0}\r\nError: {1} - {2}", Section, ErrorType, ErrorMessage);
        }
    }
}
