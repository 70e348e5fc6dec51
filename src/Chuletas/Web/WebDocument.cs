namespace Chuletas.Web
{
    /// <summary>
    /// Documento web.
    /// </summary>
    internal class WebDocument
    {
        /// <summary>
        /// Obtiene o establece el título del documento.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Obtiene o establece el resumen del documento.
        /// Puede ser nulo.
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Obtiene o establece el identificador del documento.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Obtiene o establece la url del documento.
        /// </summary>
        public string Url { get; set; }
    }
}
