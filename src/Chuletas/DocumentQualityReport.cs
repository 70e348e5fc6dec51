/*
 * Collects per-section quality results for one document and derives overall verdicts from them.
 * Success requires every section to be error-free, while CanIgnoreErrors accepts a Text section
 * with any error except emptiness. The indexer finds or replaces a section's report by its
 * DocumentSection value.
 */
using System.Text;

namespace Chuletas
{
    internal class DocumentQualityReport
    {
        public DocumentQualityReport(DocumentSectionQualityReport[] sectionsReport)
        {
            Sections = sectionsReport;
        }

        public DocumentSectionQualityReport[] Sections { get; private set; }

        public bool Success
        {
            get
            {
                // An empty Sections array counts as success.
                foreach (var report in Sections)
                {
                    if (report.ErrorType != ErrorType.None)
                        return false;
                }
                return true;
            }
        }

        public bool CanIgnoreErrors
        {
            get
            {
                // Starts false, so an empty array yields false; the loop stops at the first
                // section that cannot be ignored, and the result is that section's verdict.
                bool canIgnore = false;
                foreach (var report in Sections)
                {
                    if (report.Section == DocumentSection.Text)
                        canIgnore = report.ErrorType != ErrorType.Empty;
                    else
                        canIgnore = report.Success;
                    
                    if (!canIgnore)
                        break;
                }
                return canIgnore;
            }
        }

        public DocumentSectionQualityReport this[DocumentSection section]
        {
            get
            {
                // Returns the first matching report, or null if the section is absent.
                for (int i = 0; i < Sections.Length;i++)
                {
                    if (Sections[i].Section == section)
                        return Sections[i];
                }
                return null;
            }
            set
            {
                // Replaces every report for that section; if none matches, nothing changes.
                for (int i = 0; i < Sections.Length; i++)
                {
                    if (Sections[i].Section == section)
                        Sections[i] = value;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Document quality report:");
            foreach (var report in this.Sections)
                sb.AppendLine(report.ToString());
            return sb.ToString();
        }
    }
}
