/*
 * Checks for a newer release, then downloads and launches its setup. CheckUpdateAsync fetches and
 * parses update data on a background worker and raises UpdateCheckCompleted with either the parsed
 * UpdateInformation or the caught exception. A caller then passes those arguments to
 * HandleUpdateCheck, which asks the user or forces the update and calls DoUpdate. DoUpdate
 * downloads the setup through DownloadProgressWindow, whose completion handler starts the file and
 * sets _setupStarted. DoUpdate reads that flag after DownloadFile returns, so open forms are
 * closed only if the handler has run by then.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.Update
{
    /// <summary>
    /// Manages the updates for the application
    /// </summary>
    internal class UpdateManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateManager"/> class.
        /// </summary>
        public UpdateManager()
        {
            // Taken from the running assembly, not from the Version string in Program, so the two
            // can differ.
            CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version;
        }


        #region Properties

        /// <summary>
        /// Gets or sets the current version.
        /// </summary>
        /// <value>The version.</value>
        public Version CurrentVersion { get; set; }

        #endregion


        #region Events

        /// <summary>
        /// Event called when the update check ends
        /// </summary>
        public event EventHandler<UpdateCheckCompletedEventArgs> UpdateCheckCompleted;

        #endregion


        #region Functions

        /// <summary>
        /// Checks the update.
        /// </summary>
        public void CheckUpdateAsync(string url)
        {
            BackgroundWorker worker = new BackgroundWorker();
            // Runs on a pool thread and catches every exception, including a malformed url in new
            // Uri. That means e.Result always holds args with either Information or Error filled
            // in.
            worker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                UpdateCheckCompletedEventArgs args = new UpdateCheckCompletedEventArgs(this);
                try
                {
                    using (WebClient downloader = new WebClient())
                    {
                        downloader.Encoding = System.Text.Encoding.UTF8;
                        string result = downloader.DownloadString(new Uri(url));
                        args.Information = UpdateInformation.Deserialize(result);
                    }
                }
                catch (Exception ex)
                {
                    args.Error = ex;
                }
                e.Result = args;
            });
            // BackgroundWorker raises this on the thread that called RunWorkerAsync when that
            // thread has a WinForms context, so handlers can show dialogs directly.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
                {
                    if (UpdateCheckCompleted!=null)
                        UpdateCheckCompleted(this, (UpdateCheckCompletedEventArgs)e.Result);
                });
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// This function manages the completed update check
        /// </summary>
        /// <param name="e"></param>
        /// <param name="verbose"></param>
        public void HandleUpdateCheck(Form parent, UpdateCheckCompletedEventArgs e, bool verbose)
        {
            switch (e.ResultType)
            {
                case UpdateCheckResult.NewVersionAvailable:
                    // Ask the user for update
                    bool forceUpdate = new Version(e.Information.MinimumVersion) > CurrentVersion;
                    DialogResult res = KryptonMessageBox.Show(
                        forceUpdate ?
                            ml.ml_string(765,"Esta actualización es obligatoria para poder seguir usando la aplicación.\r\nCuando pulses Aceptar, la nueva versión comenzará a descargarse automáticamente.")
                            : ml.ml_string(764, "¿Quieres descargar esta nueva versión?\r\nSi aceptas, el programa se cerrará y \r\nse descargará la nueva versión automáticamente."),
                        String.Format(ml.ml_string(766, "Disponible {0} {1}"), Program.ProgramName, e.Information.VersionName),
                        forceUpdate ? MessageBoxButtons.OK : MessageBoxButtons.YesNo,
                        forceUpdate ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

                    // OK can only come from the forced dialog and Yes from the optional one, so No
                    // skips the update. Cancelling the download is allowed only when the update is
                    // not forced.
                    if (res == DialogResult.OK ||
                        res == DialogResult.Yes)
                        DoUpdate(e.Information, !forceUpdate);
                    break;
                case UpdateCheckResult.CurrentVersionIsUpdated:
                    // When verbose is false, the up-to-date and error results produce no dialog at
                    // all.
                    if (verbose)
                    {
                        KryptonTaskDialog task = new KryptonTaskDialog();
                        task.WindowTitle = String.Format(ml.ml_string(856, "{0} está actualizado"), Program.ProgramName);
                        task.MainInstruction = ml.ml_string(762, "Ya tienes la última versión");
                        task.CommonButtons = TaskDialogButtons.OK;
                        task.Icon = MessageBoxIcon.Asterisk;

                        task.ShowDialog(parent);
                    }
                    break;
                case UpdateCheckResult.Error:
                    if (verbose)
                    {
                        string strError = String.Format(ml.ml_string(761, "Se ha producido un error al buscar las actualizaciones del programa: {0}\r\n\r\nPor favor dirígete a {1} y descarga la nueva versión manualmente."), e.Error.Message, "http://notes-app.example");
                        KryptonMessageBox.Show(parent, strError, ml.ml_string(483,"Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
            }
        }

        /// <summary>
        /// Downloads the setup to a temp file and, once it has been launched, closes every open
        /// form.
        /// </summary>
        private void DoUpdate(UpdateInformation information, bool supportCancelation)
        {
            Random rnd = new Random();
            // The random suffix, a non-negative int, keeps each download from reusing an earlier
            // file name, for example Chuletas_setup12345.exe in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Application.ProductName + "_setup" + rnd.Next() + ".exe");
            DownloadProgressWindow progress = new DownloadProgressWindow();
            progress.SupportCancelation = supportCancelation;
            // Subscribed before DownloadFile starts so the completion is not missed.
            progress.DownloadCompleted += new AsyncCompletedEventHandler(DownloadUpdateCompleted);
            progress.DownloadFile(information.DownloadUrl, path);

            // Once the download window's own loop has ended: under Mono, a main window closed inside
            // another window's loop leaves the program running with no window.
            if (_setupStarted)
                for (int i = 0; i < Application.OpenForms.Count; i++)
                    Application.OpenForms[i].Close();
        }

        /// <summary>
        /// Set only by DownloadUpdateCompleted after Process.Start succeeds, and never reset.
        /// </summary>
        private bool _setupStarted;

        private void DownloadUpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // An error is checked before cancellation. Both are turned into exceptions so that
                // a single catch block shows one failure dialog for every problem.
                if (e.Error != null)
                    throw e.Error;
                if (e.Cancelled)
                    throw new Exception(ml.ml_string(770, "La descarga ha sido cancelada"));

                // Starts whatever e.UserState converts to. If Process.Start throws, the flag stays
                // false and the failure dialog appears instead.
                Process.Start(e.UserState.ToString());
                _setupStarted = true;
            }
            catch (Exception ex)
            {
                // The failure dialog offers a footer link that opens the project site in a
                // browser, so the user can get the release manually.
                KryptonTaskDialog task = new KryptonTaskDialog();
                task.WindowTitle = ml.ml_string(769, "Error al actualizar");
                task.MainInstruction = ml.ml_string(769, "Error al actualizar");
                task.Content = String.Format(ml.ml_string(768, "Se ha producido un error al descargar o instalar la actualización:\r\n{0}"), ex.Message);
                task.FooterHyperlink = ml.ml_string(767, "Descargar manualmente la última versión");
                task.FooterHyperlinkClicked += new EventHandler((a, b) =>
                    {
                        ShellUtils.OpenWebBrowser("http://notes-app.example");
                    });
                task.FooterIcon = MessageBoxIcon.Asterisk;
                // Keeps the dialog from being dismissed other than through its OK button.
                task.AllowDialogClose = false;
                task.CommonButtons = TaskDialogButtons.OK;
                task.Icon = MessageBoxIcon.Exclamation;
                task.ShowDialog((sender as Form));
            }
        }


        #endregion
    }
}
