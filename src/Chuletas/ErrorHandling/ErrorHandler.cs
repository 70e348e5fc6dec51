/*
 * Routes unhandled exceptions from UI threads and the app domain into a modal report dialog, and
 * posts reports to a tracker URL as an HTTP form upload. Start stores the URL and an optional
 * context callback in static fields and subscribes both handlers. HandleException runs the
 * callback, then shows an ErrorReport owned by the first open form when there is one. SendReport,
 * called from that dialog, reads the stored URL, so Start must run first.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Chuletas.ErrorHandling
{
    /// <summary>
    /// Adds the caller's own context (open window, editor) to a report before it is shown.
    /// </summary>
    internal delegate void AddContextInfoCallback(ErrorInfo errorInfo);

    internal static class ErrorHandler
    {
        static string _trackerUrl;
        static AddContextInfoCallback _contextInfoCallback;

        public static void Start(string trackerUrl, AddContextInfoCallback callback = null)
        {
            _trackerUrl = trackerUrl;
            _contextInfoCallback = callback;

            // Exceptions from Windows Forms threads are reported as non-fatal; app-domain ones are
            // fatal only when the runtime says the process is terminating.
            Application.ThreadException += (sender, e) => HandleException(new ErrorInfo(e.Exception, false));
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => HandleException(new ErrorInfo(e.ExceptionObject as Exception, e.IsTerminating));
        }

        static void HandleException(ErrorInfo errorInfo)
        {
            // A failing context callback is ignored so the report is still shown.
            try
            {
                if (_contextInfoCallback != null)
                    _contextInfoCallback(errorInfo);
            }
            catch { }

            using (ErrorReport report = new ErrorReport())
            {
                report.Load(errorInfo);
                Form mainForm = null;
                // With no open form the indexer throws; mainForm stays null and the dialog opens
                // without an owner.
                try { mainForm = Application.OpenForms[0]; }
                catch { }
                if (mainForm != null)
                    report.ShowDialog(mainForm);
                else
                    report.ShowDialog();
            }
        }

        internal static void SendReport(ErrorInfo errorInfo)
        {
            // The signature joins product name, version and the exception's full text, so the same
            // error in the same build gives the same errorID: SHA-1's 20 bytes become 40 hex
            // characters.
            var signature = Application.ProductName + Application.ProductVersion + errorInfo.Exception;
            var sha = SHA1.Create();
            var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(signature));
            var sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));

            // Only WebException is caught here; any other failure reaches the caller.
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    var values = new NameValueCollection
                    {
                        { "program", Application.ProductName + " " + Application.ProductVersion },
                        { "error", (errorInfo.Exception.GetType().Name) },
                        { "errorID", sb.ToString().ToLower() },
                        { "text", errorInfo.GenerateReport() }
                    };

                    client.UploadValues(_trackerUrl, values);
                }
            }
            catch (WebException) { } // informe no enviado
        }
    }
}
