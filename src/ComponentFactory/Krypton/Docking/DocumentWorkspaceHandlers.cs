using System;

namespace ComponentFactory.Krypton.Docking
{
    internal delegate void SelectedDocumentChangedHandler(object sender, EventArgs<object> e);

    /// <summary>
    /// Cancelling the event keeps the document open.
    /// </summary>
    internal delegate void DocumentClosingHandler(object sender, CancelEventArgs<object> e);

    internal delegate void DocumentClosedHandler(object sender, EventArgs<object> e);
}
