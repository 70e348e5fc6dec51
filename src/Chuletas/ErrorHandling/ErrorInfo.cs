/*
 * Gathers an exception and its fatal flag and renders them as an HTML fragment for the error
 * report, together with environment, open-window and process details. GenerateReport writes its
 * sections in a fixed order, each in its own try block or through WriteItem, so a failure in one
 * section adds a short notice instead of losing the rest. WriteItem takes the value as a delegate
 * so that evaluating it happens inside its own try; it then escapes the text and uses a pre block
 * when there are line breaks.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Chuletas.ErrorHandling
{
    internal class ErrorInfo
    {
        public ErrorInfo(Exception exception, bool fatalError)
        {
            Exception = exception;
            Fatal = fatalError;
        }

        public Exception Exception { get; private set; }
        public bool Fatal { get; private set; }

        public string GenerateReport()
        {
            // 5000 is only the initial capacity; the builder grows as needed.
            var sb = new StringBuilder(5000);

            try
            {
                // {4} takes the exception's ToString text, with type, message and stack trace; a
                // fatal error shows a red "SI".
                sb.AppendFormat(@"Error en <b>{0}</b>, versión <b>{1}</b>
<br/>Fecha: {2}<br/>
<h2>Información del error</h2>
<p>Error fatal: <b>{3}</b></p>
<b><pre>{4}</pre></b>",
                    Application.ProductName, Application.ProductVersion,
                    DateTime.Now, Fatal ? "<span style='color:red'>SI</span>" : "No",
                    Exception);

                // Each entry of Exception.Data becomes a list item; a null Value throws inside
                // WriteItem, and only that item shows as unavailable.
                if (Exception.Data != null && Exception.Data.Count > 0)
                {
                    sb.AppendLine("<h4>Datos del error</h4><ul>");
                    foreach (DictionaryEntry pair in Exception.Data)
                        sb.Append(WriteItem(pair.Key.ToString(), () => pair.Value.ToString()));
                    sb.AppendLine("</ul>");
                }
            }
            catch { sb.Append("<p>Información de error no disponible</p>"); }

            sb.Append("<h3>Información de contexto</h3><ul>");
            sb.Append(WriteItem("Versión del sistema operativo", () => Environment.OSVersion));
            sb.Append(WriteItem("Versión de .Net Framework", () => Environment.Version));
            sb.Append(WriteItem("Ruta del ejecutable", () => Application.ExecutablePath));
            sb.Append(WriteItem("Fecha creación/mod. ejecutable", () => File.GetCreationTime(Application.ExecutablePath) + " - " + File.GetLastWriteTime(Application.ExecutablePath)));
            sb.Append(WriteItem("Usuario", () => Environment.UserName + " en " + Environment.MachineName));
            sb.Append(WriteItem("Información regional", () => Thread.CurrentThread.CurrentCulture));
            sb.Append(WriteItem("Idioma de la aplicación", () => Thread.CurrentThread.CurrentUICulture));
            sb.Append(WriteItem("Idioma de entrada", () => Application.CurrentInputLanguage.LayoutName + " - " + Application.CurrentInputLanguage.Culture));
            sb.Append(WriteItem("Dominio", () => AppDomain.CurrentDomain));
            sb.Append("</ul>");

            try
            {
                sb.Append("<h3>Ventanas abiertas</h3><p><ul>");
                foreach (Form form in Application.OpenForms)
                    sb.Append(WriteItem(form.Name, () => $"Título: {form.Text}\r\nEstado: {form.WindowState}\r\nVisible: {form.Visible}"));
                sb.Append("</ul>");
            }
            catch { sb.Append("<p>Información de ventanas abiertas no disponible</p>"); }


            try
            {
                var current = Process.GetCurrentProcess();

                // The thread list is built before the section is written and captured by the
                // Subprocesos item, one line per thread.
                string threads = string.Empty;
                foreach (ProcessThread thread in current.Threads)
                {
                    threads += $"- ID: {thread.Id} , Prioridad: {thread.PriorityLevel} , Estado: {thread.ThreadState}\r\n";
                }

                sb.Append("<h3>Información del proceso</h3><ul>");
                sb.Append(WriteItem("Nombre", () => current.ProcessName));
                sb.Append(WriteItem("Tiempo de ejecución", () => DateTime.Now - current.StartTime));
                // Integer division truncates: a working set of 157,286,400 bytes gives 150 MB, and
                // anything under 1 MB gives 0 MB.
                sb.Append(WriteItem("Memoria asignada", () => (Environment.WorkingSet / 1024 / 1024) + " MB"));
                sb.Append(WriteItem("Responde", () => current.Responding));
                sb.Append(WriteItem("Subprocesos", () => threads));
                sb.Append("</ul>");

                try
                {
                    // Any failure reading the process's standard error leaves this section out
                    // silently.
                    var serror = current.StandardError.ReadToEnd();
                    if (!string.IsNullOrEmpty(serror))
                        sb.AppendFormat("<h3>Salida de errores</h3><pre>{0}</pre>", serror);
                }
                catch { }
                current.Dispose();
            }
            catch { sb.Append("<p>Información de proceso no disponible</p>"); }

            return sb.ToString();
        }

        /// <summary>
        /// Returns one li element; value is invoked here so that any exception it throws is caught
        /// and shown next to the item name.
        /// </summary>
        static string WriteItem(string name, Func<object> value)
        {
            try
            {
                // & is replaced first so the entities added afterwards are not escaped again:
                // "a<b" becomes "a&lt;b".
                var result = value().ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

                // Values with line breaks go in a pre block so the breaks survive in HTML, as with
                // the thread list and the open-window details.
                if (result.Contains("\n"))
                    return $"<li><b>{name}</b>: <pre>{result}</pre></li>";
                else
                    return $"<li><b>{name}</b>: {result}</li>";
            }
            catch (Exception ex)
            {
                // A failed value is shown as unavailable, followed by the exception's full text.
                return "<li><b>" + name + "</b>: <i>No disponible</i> (" + ex + ")</li>";
            }
        }
    }
}
