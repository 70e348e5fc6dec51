/*
 * Supplies the named sizes offered for documents: three built-in ones plus user-defined sizes kept
 * in application settings as strings of the form name|width|height|unit, with numbers in the
 * invariant culture. GetItems rebuilds the list from settings, and both static mutators call
 * RegenerateItems after changing the stored entries so the collection reflects the change.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections.Specialized;
using System.Globalization;

namespace Chuletas
{
    internal class DocumentSize : NameCollection<DocumentSize>
    {
        private DocumentSize(string name, SizeF size, SizeUnit unit)
        {
            Name = name;
            Size = size;
            Unit = unit;
        }

        public DocumentSize() { }

        public SizeF Size { get; private set; }

        public SizeUnit Unit { get; private set; }

        protected override DocumentSize[] GetItems()
        {
            List<DocumentSize> items = new List<DocumentSize>{
                new DocumentSize(MultiLang.ml.ml_string(918, "Clásica"), new SizeF(5.5f, 8.5f), SizeUnit.GetByCssName("cm")),
                new DocumentSize(MultiLang.ml.ml_string(531, "Bolígrafo"), new SizeF(7f, 1.5f), SizeUnit.GetByCssName("cm")),
                new DocumentSize(MultiLang.ml.ml_string(935, "Reloj MP4"), new SizeF(128, 128), SizeUnit.GetByCssName("px"))
            };
            // Each stored entry is parsed back; one with too few parts, an unparseable number or
            // any other failure is skipped silently. For example "Card|10.5|6|cm" yields a 10.5 ×
            // 6 cm size.
            if (Chuletas.Properties.Settings.Default.CustomSizes != null)
            {
                foreach (string cs in Chuletas.Properties.Settings.Default.CustomSizes)
                {
                    try
                    {
                        string[] parts = cs.Split('|');
                        items.Add(new DocumentSize(parts[0], new SizeF(float.Parse(parts[1], CultureInfo.InvariantCulture.NumberFormat), float.Parse(parts[2], CultureInfo.InvariantCulture.NumberFormat)),
                            SizeUnit.GetByCssName(parts[3])));
                    }
                    catch { }
                }
            }
            return items.ToArray();
        }

        public static void CreateNewCustomSize(string name, SizeF size, SizeUnit unit)
        {
            if (Chuletas.Properties.Settings.Default.CustomSizes == null)
                Chuletas.Properties.Settings.Default.CustomSizes = new StringCollection();
            // Width and height use the invariant culture so GetItems can parse them back on any
            // locale; Save persists the list immediately.
            Chuletas.Properties.Settings.Default.CustomSizes.Add(string.Format("{0}|{1}|{2}|{3}", name, size.Width.ToString(CultureInfo.InvariantCulture.NumberFormat),
                size.Height.ToString(CultureInfo.InvariantCulture.NumberFormat), unit.CssName));
            Chuletas.Properties.Settings.Default.Save();

            RegenerateItems();
        }

        public static bool DeleteCustomSize(string name)
        {
            if (Chuletas.Properties.Settings.Default.CustomSizes != null)
            {
                foreach (string cs in Chuletas.Properties.Settings.Default.CustomSizes)
                {
                    try
                    {
                        string[] parts = cs.Split('|');
                        // Names match case-insensitively and only the first match is removed;
                        // returning right after Remove stops the foreach from continuing over the
                        // modified collection.
                        if (string.Compare(parts[0], name, true) == 0)
                        {
                            Chuletas.Properties.Settings.Default.CustomSizes.Remove(cs);
                            RegenerateItems();
                            return true;
                        }
                    }
                    catch { }
                }
            }
            // Also reached when no custom sizes are stored at all.
            return false;
        }
    }
}
