namespace Chuletas.Web
{
    using System;

    /// <summary>
    /// Excepción que se lanza cuando ocurre un error durante la subida de un documento a la web.
    /// </summary>
    internal class UploadDocumentException : Exception
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="UploadDocumentException"/>.
        /// </summary>
        /// <param name="errorType">Tipo del error.</param>
        /// <param name="metadata">Metadatos de la operación de subida de documento.</param>
        /// <param name="url">Url relacionada con este error (si la hay).</param>
        public UploadDocumentException(ErrorType errorType, string metadata = null, string url = null)
        {
            // The base Exception is built with no message, so Message carries the framework's
            // default text. The details live in ErrorType, Metadata and Url; the last two are null
            // when omitted.
            ErrorType = errorType;
            Metadata = metadata;
            Url = url;
        }

        /// <summary>
        /// Obtiene el tipo del error.
        /// </summary>
        public ErrorType ErrorType { get; private set; }

        /// <summary>
        /// Obtiene los metadatos de la operación de subida de documento.
        /// </summary>
        public string Metadata { get; private set; }

        /// <summary>
        /// Obtiene la url relacionada con este error (si la hay).
        /// </summary>
        public string Url { get; private set; }
    }
}
