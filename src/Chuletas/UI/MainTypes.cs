using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    /// <summary>
    /// The panels the main window docks; each name is the UniqueName of its dock page.
    /// </summary>
    internal enum DockControls
    {
        Navigation,
        SearchReplace,
        WebSearch,
        Keyword,
        Preview
    }

    internal enum DockPosition
    {
        Hidden,
        Left,
        Right,
        Bottom,
        Floating
    }

    /// <summary>
    /// The window layouts, stored by their number in Settings.LastLayout.
    /// </summary>
    internal enum LayoutType
    {
        Chuletas6,
        TextEditor,
        Chuletas5,
        Chuletator
    }

    internal delegate void LoadRecentDocumentHandler(string path);

    internal delegate void KryptonMenuItemHandler<T>(KryptonContextMenuItem sender, T value);

    internal delegate void MenuItemHandler<T>(ToolStripMenuItem sender, T value);
}
