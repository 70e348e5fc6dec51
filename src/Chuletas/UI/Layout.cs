/*
 * Defines the fixed set of window layouts the application can switch between, each pairing a
 * LayoutType with a display name, whether the cheat-sheet tools and the ribbon are shown, and
 * where the keyword and preview controls dock. GetItems returns four presets, and the two
 * GetByType overloads look a layout up by its enum value or by a raw integer, searching the
 * inherited Available sequence.
 */
using System;
using System.Collections.Generic;
using MultiLang;

namespace Chuletas.UI
{
    internal class Layout : NameCollection<Layout>
    {
        public LayoutType Type { get; private set; }
        public bool ShowCheatSheetTools { get; private set; }
        public bool ShowRibbon { get; private set; }
        public DockPosition KeywordControl { get; private set; }
        public DockPosition PreviewControl { get; private set; }

        /// <summary>
        /// Only the first preset uses a literal name; the others go through ml.ml_string, whose
        /// numeric id picks the translated text and whose second argument is the Spanish fallback.
        /// Chuletas6 docks the preview on the right and hides the keyword control, while Chuletator
        /// is the only preset without the ribbon.
        /// </summary>
        protected override Layout[] GetItems()
        {
            return new[]
                       {
                           new Layout()
                           {
                               Type = LayoutType.Chuletas6, 
                               Name = "Chuletas",
                               ShowCheatSheetTools = true,
                               ShowRibbon = true,
                               KeywordControl = DockPosition.Hidden,
                               PreviewControl = DockPosition.Right
                           },
                           new Layout()
                           {
                               Type = LayoutType.TextEditor, 
                               Name = ml.ml_string(561, "Editor de texto"),
                               ShowCheatSheetTools = false,
                               ShowRibbon = true,
                               KeywordControl = DockPosition.Hidden,
                               PreviewControl = DockPosition.Hidden
                           },
                           new Layout()
                           {
                               Type = LayoutType.Chuletas5, 
                               Name = ml.ml_string(560, "Chuletas 5"),
                               ShowCheatSheetTools = true,
                               ShowRibbon = true,
                               KeywordControl = DockPosition.Floating,
                               PreviewControl = DockPosition.Floating
                           },
                           new Layout()
                           {
                               Type = LayoutType.Chuletator, 
                               Name = ml.ml_string(559, "Chuletator"),
                               ShowCheatSheetTools = true,
                               ShowRibbon = false,
                               KeywordControl = DockPosition.Bottom,
                               PreviewControl = DockPosition.Right
                           },
                       };
        }

        /// <summary>
        /// Checks the integer with Enum.IsDefined before casting, so a number that is not a
        /// LayoutType member returns null instead of being cast to an undefined enum value and
        /// searched for.
        /// </summary>
        public static Layout GetByType(int id)
        {
            if (Enum.IsDefined(typeof(LayoutType), id))
                return GetByType((LayoutType)id);

            return null;
        }

        /// <summary>
        /// Linear search that returns the first layout whose Type matches, or null when no preset
        /// carries that type.
        /// </summary>
        public static Layout GetByType(LayoutType type)
        {
            foreach (Layout layout in Available)
            {
                if (type == layout.Type)
                    return layout;
            }

            return null;
        }
    }
}
