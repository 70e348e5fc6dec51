using System;

namespace Chuletas.UI
{
    internal delegate void DocumentHandler(object sender, EventArgs<Document> e);

    internal delegate void DocumentClosingHandler(object sender, CancelEventArgs<Document> e);

    internal delegate void LoadExternalFileEventHandler(object sender, EventArgs<string> e);
}
