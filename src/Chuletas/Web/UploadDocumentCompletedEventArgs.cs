namespace Chuletas.Web
{
    using System;

    /// <summary>
    /// EventArgs asociado al final de subida de un documento.
    /// </summary>
    internal class UploadDocumentCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="UploadDocumentCompletedEventArgs"/>.
        /// </summary>
        /// <param name="error">Excepción lanzada durante la subida.</param>
        /// <param name="doc">Documento subido.</param>
        public UploadDocumentCompletedEventArgs(Exception error, Document doc)
        {
            // Error and Document are fixed here. DocumentUrl is the only property that stays
            // settable afterwards, and it starts as null.
            Error = error;
            this.Document = doc;
        }

        /// <summary>
        /// Obtiene la excepción lanzada durante la subida.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Obtiene el documento subido.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// Gets the document url.
        /// </summary>
        /// <value>The document url.</value>
        public string DocumentUrl { get; set; }
    }
}
