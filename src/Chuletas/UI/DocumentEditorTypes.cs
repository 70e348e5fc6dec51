using System;
using System.Windows.Forms;

namespace Chuletas.UI
{
    /// <summary>
    /// What the editor is busy with, for the status bar.
    /// </summary>
    internal enum Operation
    {
        None,
        Pasting,
        ProcessingDragDrop
    }

    internal delegate void OperationEventHandler(object sender, EventArgs<Operation> e);

    /// <summary>
    /// How clipboard content is pasted: as it comes, as plain text, or without its font sizes.
    /// </summary>
    internal enum PasteMode
    {
        Normal,
        AsText,
        IgnoreFontSizes
    }

    internal delegate T Get<T>();

    internal delegate void ElementSelectedHandler(object sender, EventArgs<HtmlElement> e);
}
