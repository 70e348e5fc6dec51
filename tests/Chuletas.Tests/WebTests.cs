/*
 * Exercises the program's web features against the local helper process: the portal search panel,
 * uploads and their retry queue, the update check with its installer download, and the error
 * report. The constructor runs before each test; it starts the helper once and installs the window
 * thread's context. WithWindows runs an action while a timer handles each dialog that opens,
 * skipping forms tagged host. Upload waits for one queue's completion event. Results are checked
 * in what the helper writes under DataFolder: stored portal documents, the installer's note and
 * sent bug reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Chuletas.ErrorHandling;
using Chuletas.Update;
using Chuletas.UI;
using Chuletas.Web;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class WebTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this runs each time; ServicesProgram.Start
        /// returns at once after the first call.
        /// </summary>
        public WebTests()
        {
            ServicesProgram.Start();
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Runs the action while a timer hands every window that opens to the given handler (by default it
        /// closes it); returns the titles of the windows seen.
        /// </summary>
        private static List<string> WithWindows(Action action, Action<Form> handle = null)
        {
            // Titles are kept once each, in the order they are first seen.
            var seen = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied first, because a handler that closes a form
                    // changes the collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.Tag as string == "host")
                            continue;
                        if (!seen.Contains(form.Text))
                            seen.Add(form.Text);
                        (handle ?? Answer)(form);
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>
        /// Presses a dialog's last button (OK, or "No" when it asks), or closes it.
        /// </summary>
        private static void Answer(Form dialog)
        {
            // The last visible button found in depth-first order is pressed; the download window
            // is always closed instead.
            var button = All<Button>(dialog).LastOrDefault(b => b.Visible);
            if (button != null && !(dialog is DownloadProgressWindow))
                button.PerformClick();
            else
                dialog.Close();
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before the ones inside it.
        /// </summary>
        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (var inner in All<T>(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// A new queue is made for each call; the completion arguments come back even on failure,
        /// with the exception in Error.
        /// </summary>
        private static UploadDocumentCompletedEventArgs Upload(Action<UploadQueue> start)
        {
            var queue = new UploadQueue();
            UploadDocumentCompletedEventArgs result = null;
            queue.UploadCompleted += (s, e) => result = e;
            start(queue);
            WaitFor(() => result != null);
            return result;
        }

        private static Document Sheet(string title, string html)
        {
            return new Document(html) { Title = title, Language = WebLanguage.GetByValue("es") };
        }

        private static string Unique(string title)
        {
            // Six hex characters from a new Guid make titles differ between runs, so the portal
            // does not refuse them as duplicates.
            return title + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        /// <summary>
        /// The last value is the number of results; -1 marks the empty query, which never searches.
        /// </summary>
        [Theory]
        [InlineData("termodinámica ENTROPÍA", 1)]
        [InlineData("calor", 2)]
        [InlineData("astronomía", 0)]
        [InlineData("", -1)]
        public void SearchesThePortalFromThePanelAndOpensAResult(string query, int hits)
        {
            // The tag goes into both uploaded texts and into the query, so only this run's
            // documents can match: one for the accented, mixed-case terms, two for calor and none
            // for astronomía.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Upload(q => q.UploadDocument(Sheet(Unique("Termodinámica"), "<p>La entropía y el calor " + tag + "</p>")));
            Upload(q => q.UploadDocument(Sheet(Unique("Motores"), "<p>El calor se vuelve trabajo " + tag + "</p>")));
            var panel = new WebSearch { Dock = DockStyle.Fill };
            Document opened = null;
            panel.OpenDocument += (s, e) => opened = e.Data;
            using (var form = new Form { Tag = "host", Width = 300, Height = 520 })
            {
                var elsewhere = new TextBox();
                form.Controls.Add(panel);
                form.Controls.Add(elsewhere);
                form.Show();
                // Typed as a user does: the focus takes the hint away and the keys go in after the caret;
                // an empty box gets the hint back when the focus leaves.
                var box = All<KryptonCueTextBox>(panel).Single();
                box.Focus();
                box.AppendText(query.Length > 0 ? query + " " + tag : "");
                // The box's inner button starts the search, and the focus then moves to the other
                // text box.
                All<Button>(box).Single().PerformClick();
                elsewhere.Focus();
                Assert.Equal(query.Length == 0, box.IsCueTextShowed);
                // Set from code while the focus is elsewhere: an empty text brings the hint back, a real
                // one is shown in the text colour and not in the hint's grey.
                box.Text = "";
                Assert.True(box.IsCueTextShowed);
                box.Text = query;
                Assert.Equal(query.Length == 0, box.IsCueTextShowed);
                // The hint's grey is 109,109,109; a real query must be drawn in another colour.
                Assert.Equal(query.Length == 0, box.ForeColor.ToArgb() == System.Drawing.Color.FromArgb(109, 109, 109).ToArgb());

                // Results are added to the panel of the single group inside the search panel's
                // first control.
                var results = panel.Controls[0].Controls.OfType<KryptonGroup>().Single().Panel.Controls;
                if (hits < 0)
                {
                    // DoEvents lets pending work run, so an empty result list shows that nothing
                    // was searched, and the loading picture stays hidden.
                    Application.DoEvents();
                    Assert.Empty(results);
                    Assert.False(All<PictureBox>(panel).Single().Visible);
                    return;
                }
                WaitFor(() => results.Count > 0);
                var rows = results.OfType<WebSearchResult>().ToList();
                Assert.Equal(hits, rows.Count);
                if (hits == 0)
                {
                    // No hits gives one message control instead of result rows.
                    Assert.Equal("No hay resultados para la búsqueda especificada", results[0].Text);
                    return;
                }
                // The last wrap label of a row holds the title, which is compared with the opened
                // document's title.
                var first = All<KryptonWrapLabel>(rows[0]).Last().Text;
                var download = All<KryptonLinkLabel>(rows[0]).Single(l => l.Text == "Descargar");
                // OnClick is protected, so reflection calls it to raise the link's Click event as
                // a user's click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(download, new object[] { EventArgs.Empty });
                WaitFor(() => opened != null);
                Assert.Equal(first, opened.Title);
                Assert.Contains(tag, opened.Sections[0]);
                Assert.Equal("es", opened.Language.Value);
            }
        }

        [Fact]
        public void ASearchAnswerThatIsNotXmlShowsTheError()
        {
            // The portal answers a page in maintenance instead of its XML list.
            var port = ServicesProgram.FreePort();
            // A listener on a free port answers one request with an HTML page, and the default
            // proxy is pointed at it for this test only.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            listener.BeginGetContext(r =>
            {
                var context = listener.EndGetContext(r);
                var page = Encoding.UTF8.GetBytes("<html><body>Portal en mantenimiento</body>");
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }, null);
            // The proxy is restored in finally so that later tests reach the helper process again.
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            var panel = new WebSearch { Dock = DockStyle.Fill };
            var form = new Form { Tag = "host" };
            form.Controls.Add(panel);
            form.Show();
            try
            {
                var box = All<KryptonCueTextBox>(panel).Single();
                box.Focus();
                box.AppendText("calor");
                All<Button>(box).Single().PerformClick();
                var results = panel.Controls[0].Controls.OfType<KryptonGroup>().Single().Panel.Controls;
                WaitFor(() => results.Count > 0);
                Assert.StartsWith("Se ha producido un error al realizar la búsqueda", results[0].Text);
                // The error text takes the place of the results, and the loading picture is hidden
                // again.
                Assert.False(All<PictureBox>(panel).Single().Visible);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void UploadsWithTheLoginAndShowsTheReasonOfARefusal()
        {
            LoginData.WebUser = "ana@example.com";
            // The password is stored as its md5 hash; both login values are cleared in finally.
            LoginData.WebPassword = LoginData.md5("secreto");
            try
            {
                var title = Unique("Leyes de Newton");
                var done = Upload(q => q.UploadDocument(Sheet(title, "<p>Inercia, fuerza y acción-reacción</p>")));
                Assert.Null(done.Error);
                var id = done.DocumentUrl.Split('/')[4];
                // The helper keeps each published document as id.xml under portal, where the login
                // sent with it can be read.
                var stored = File.ReadAllText(Path.Combine(ServicesProgram.DataFolder, "portal", id + ".xml"));
                Assert.Contains("<mail>ana@example.com</mail>", stored);
                Assert.Contains("<pass>" + LoginData.md5("secreto") + "</pass>", stored);

                // The portal already holds that title: it says which document has it, and the refused
                // sheet is not taken for published, so a new title goes through.
                var again = Sheet(title.ToUpper(), "<p>Otro texto sobre las leyes</p>");
                // The refused title is the first one upper-cased, so the duplicate check ignores
                // case; the error names the existing title in Metadata and its address in Url.
                var refused = (UploadDocumentException)Upload(q => q.UploadDocument(again)).Error;
                Assert.Equal(ErrorType.DuplicatedDocument, refused.ErrorType);
                Assert.Equal(title, refused.Metadata);
                Assert.Equal(done.DocumentUrl, refused.Url);
                again.Title = Unique("Leyes de Newton, segunda parte");
                Assert.Null(Upload(q => q.UploadDocument(again)).Error);

                // A three-letter title is refused as too short, and no refusal is left waiting in
                // the queue.
                var shortTitle = (UploadDocumentException)Upload(q => q.UploadDocument(Sheet("Ley", "<p>Texto</p>"))).Error;
                Assert.Equal(ErrorType.TooShort, shortTitle.ErrorType);
                Assert.False(UploadQueue.PendingDocuments);
            }
            finally
            {
                LoginData.WebUser = LoginData.WebPassword = "";
            }
        }

        [Fact]
        public void ACompressedSheetLeftAsItIsGoesUpWithItsOriginalText()
        {
            var original = "<p>Lo <b>hago</b> porque es para <i>ti</i>, que también lo sabes</p>";
            var doc = Sheet(Unique("Conjunciones causales"), original);
            // High compression removes porque from the section, yet the stored upload must still
            // hold the original wording.
            using (var compressor = new TextCompressor { Level = CompressionLevel.High, Language = "es" })
                DocumentTextCompression.CompressDocument(doc, compressor);
            Assert.DoesNotContain("porque", doc.Sections[0]);

            var done = Upload(q => q.UploadDocument(doc));
            Assert.Null(done.Error);
            var stored = File.ReadAllText(Path.Combine(ServicesProgram.DataFolder, "portal", done.DocumentUrl.Split('/')[4] + ".xml"));
            Assert.Contains("porque es para", stored);
        }

        [Fact]
        public void AFailedUploadWaitsInTheQueueAndIsSentLater()
        {
            // The queue is emptied so that only this test's document waits in it.
            UploadQueue.Clear();
            var proxy = WebRequest.DefaultWebProxy;
            var title = Unique("Óptica geométrica");
            // A proxy that nothing answers makes the upload fail with a WebException, which leaves
            // the document queued.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                Assert.IsType<WebException>(Upload(q => q.UploadDocument(Sheet(title, "<p>Reflexión y refracción</p>"))).Error);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
            Assert.True(UploadQueue.PendingDocuments);

            // SendPending sends the queued document through the restored proxy and reports it in
            // the completion arguments.
            var sent = Upload(q => q.SendPending());
            Assert.Null(sent.Error);
            Assert.Equal(title, sent.Document.Title);
            Assert.False(UploadQueue.PendingDocuments);
        }

        /// <summary>
        /// Each row writes the release text the helper answers with and lists the expected window
        /// titles in order; only the third row downloads and starts the installer.
        /// </summary>
        [Theory]
        [InlineData("6.1.0.16", new[] { "Chuletas está actualizado" })]
        [InlineData("6.2.0.0", new[] { "Disponible Chuletas 6.2" })]
        [InlineData("6.2.0.0\n6.2", new[] { "Disponible Chuletas 6.2", "Descargando actualización" })]
        [InlineData("", new[] { "Error" })]
        public void ChecksForUpdates(string release, string[] windows)
        {
            File.WriteAllText(Path.Combine(ServicesProgram.DataFolder, "release.txt"), release);
            var installed = Path.Combine(ServicesProgram.DataFolder, "installed.txt");
            // The note is deleted first so that any note found later comes from this run's
            // installer.
            File.Delete(installed);
            var started = DateTime.Now;
            var manager = new UpdateManager();
            // The program's main window: the started installer closes it, once the download window's own
            // loop has ended (under Mono a main window closed inside it leaves the program running).
            var main = new Form { Tag = "host" };
            bool handled = false, closedInsideTheDownload = false;
            // Records whether the main window closes from within a ShowDialog call, which the test
            // requires not to happen.
            main.FormClosing += (s, e) => closedInsideTheDownload = new StackTrace().GetFrames().Any(f => f.GetMethod().Name == "ShowDialog");
            main.Show();
            manager.UpdateCheckCompleted += (s, e) =>
            {
                // HandleUpdateCheck shows its answers with the main window as owner, and the flag
                // marks that it has returned.
                manager.HandleUpdateCheck(main, e, true);
                handled = true;
            };

            var progress = new List<string>();
            var seen = WithWindows(() =>
            {
                manager.CheckUpdateAsync(WebSync.UpdateManifest);
                WaitFor(() => handled);
            }, f =>
            {
                // The download window's status is read at each tick, before Answer closes the
                // window.
                if (f is DownloadProgressWindow)
                    progress.Add(((DownloadProgressWindow)f).StatusText);
                Answer(f);
            });

            // The main window is closed and disposed only when the installer starts.
            Assert.Equal(windows.Length > 1, main.IsDisposed);
            Assert.False(closedInsideTheDownload);
            main.Dispose();
            Assert.Equal(windows, seen);
            Assert.Equal(windows.Length > 1, progress.Any(p => p.StartsWith("Descargados ")));
            // Only the forced update downloads the installer (closing the question answers "no") and starts
            // it: the stand-in installer notes the version it stands in for.
            var setups = new DirectoryInfo(Path.GetTempPath()).GetFiles("*_setup*.exe").Where(f => f.LastWriteTime >= started.AddSeconds(-1)).ToList();
            Assert.Equal(windows.Length > 1 ? 1 : 0, setups.Count);
            if (setups.Count > 0)
            {
                WaitFor(() => File.Exists(installed));
                Assert.Equal("Chuletas 6.2.0.0 installed", File.ReadAllText(installed).Trim());
                setups[0].Delete();
            }
        }

        /// <summary>
        /// Set by the error handler's callback to the last reported error, and reset before each
        /// test.
        /// </summary>
        private static ErrorInfo reported;
        /// <summary>
        /// ErrorHandler.Start runs only once per process, so later tests reuse the same callback.
        /// </summary>
        private static bool errorHandlerStarted;

        private static void StartErrorHandler()
        {
            reported = null;
            if (!errorHandlerStarted)
                ErrorHandler.Start(Program.BugTracker, info =>
                {
                    reported = info;
                    // The added data entry must appear in a sent report, as the last test checks.
                    info.Exception.Data.Add("Documento", "apuntes.cht");
                });
            errorHandlerStarted = true;
        }

        [Fact]
        public void AFatalErrorOnAWorkerThreadIsReportedAndTheReportCloses()
        {
            // The report opens on the failing thread while the UI thread no longer runs (the main window is
            // gone): this thread waits without pumping messages.
            StartErrorHandler();
            // The worker runs as a background thread, so it cannot keep the test process alive if
            // it hangs.
            var worker = new Thread(() =>
            {
                // The timer belongs to this worker thread, so it ticks only while the report's own
                // loop runs here; it then presses the report's single button.
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += (s, e) =>
                {
                    foreach (var report in Application.OpenForms.OfType<ErrorReport>().ToArray())
                    {
                        timer.Stop();
                        All<KryptonButton>(report).Single().PerformClick();
                    }
                };
                timer.Start();
                // HandleException is private, so reflection calls it with the ErrorInfo flag set
                // to true, as in this fatal case.
                typeof(ErrorHandler).GetMethod("HandleException", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new ErrorInfo(new InvalidOperationException("Fallo al publicar"), true) });
            }) { IsBackground = true };
            worker.Start();

            // The report must close, and the thread must end, within ten seconds.
            Assert.True(worker.Join(10000));
            Assert.Equal("Fallo al publicar", reported.Exception.Message);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnUnhandledErrorOpensTheReportAndSendsIt(bool send)
        {
            StartErrorHandler();
            using (var form = new Form { Tag = "host" })
            {
                form.Show();
                var seen = WithWindows(() =>
                {
                    bool thrown = false;
                    // Paint throws only once; the flag keeps later repaints from throwing again.
                    form.Paint += (s, e) =>
                    {
                        if (thrown)
                            return;
                        thrown = true;
                        throw new InvalidOperationException("Fallo de prueba " + send);
                    };
                    form.Invalidate();
                    // The wait ends once the error is reported and only the host form is still
                    // open.
                    WaitFor(() => reported != null && Application.OpenForms.Count == 1);
                }, report =>
                {
                    // The report's check box decides whether the report is sent before its button
                    // closes it.
                    All<KryptonCheckBox>(report).Single().Checked = send;
                    All<KryptonButton>(report).Single().PerformClick();
                });
                Assert.Equal(new[] { "Error" }, seen);
            }

            // The helper files each bug under the lowercase hex SHA-1 (40 characters) of the
            // product name, the version and the exception's text.
            var signature = Application.ProductName + Application.ProductVersion + reported.Exception;
            var id = string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(signature)).Select(b => b.ToString("x2")));
            var folder = Path.Combine(ServicesProgram.DataFolder, "bugs", id);
            Assert.Equal(send, Directory.Exists(folder));
            if (send)
            {
                // 1.html is the first report in that folder and holds the exception and the data
                // entry added by the callback.
                var text = File.ReadAllText(Path.Combine(folder, "1.html"));
                Assert.Contains("InvalidOperationException", text);
                Assert.Contains("Fallo de prueba", text);
                Assert.Contains("apuntes.cht", text);
            }
        }
    }
}
