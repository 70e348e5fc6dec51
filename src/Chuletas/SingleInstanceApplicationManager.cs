/*
 * Runs the Windows Forms UI as one process per user session. The first launch builds the main
 * window, optionally with a file path from the command line, and runs its message loop. Later
 * launches are routed by the base class to the running instance, which activates its window and
 * loads the passed file. The main window sits in a static field that the startup hooks set and
 * read, and that the exception helper reads to attach diagnostics.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using MultiLang;
using Chuletas.ErrorHandling;
using Chuletas.UI;

namespace Chuletas
{
    internal class SingleInstanceApplicationManager : WindowsFormsApplicationBase 
	{
		private static UI.Main _mainWindow;
        
		protected SingleInstanceApplicationManager() 
			: base() {
            IsSingleInstance = true;
        }
        protected override bool OnStartup(StartupEventArgs e) {
            base.OnStartup(e);
            // Only the first command-line argument is used; with none, the window starts with a
            // null path.
            _mainWindow = e.CommandLine.Count > 0 ? new UI.Main(e.CommandLine[0]) : new UI.Main(null);
            // Application.Run blocks until the main window closes, so OnStartup returns only at
            // shutdown. Returning false tells the base class not to run its own main loop
            // afterwards.
            System.Windows.Forms.Application.Run(_mainWindow);
            return false;
        }
		
        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e) {  
            base.OnStartupNextInstance(e);
            // If the first instance has not stored its window yet, the request cannot be handed
            // on, so an error is shown instead.
            if (_mainWindow != null) {
                _mainWindow.Activate();
                if (e.CommandLine != null
					&& e.CommandLine.Count > 0)
				{
					_mainWindow.LoadFile(e.CommandLine[0]);
				}
            }
			else {
                ShowCantStartRunningInstanceError();
            }
        }
		
        public static void Start(string[] args) {
            var wrapper = new SingleInstanceApplicationManager();
            wrapper.Run(args);
        }
		
		public static void ShowCantStartRunningInstanceError()
		{
			MessageBox.Show(ml.ml_string(891, string.Format(ml.ml_string(894, "Hay otra instancia de la aplicación en ejecución pero ésta no responde. Por favor, vuelva a intentarlo en unos instantes." +
					"\r\nSi el error persiste, por favor ponte en contacto con el desarrollador a través de la dirección: {0}"), "support@notes-app.example")), ml.ml_string(483, "Error"));
		}
		
		/// <summary>
		/// Adds diagnostics to the exception's Data dictionary. Each step has its own try block, so
		/// a failure such as a null window or editor records the caught exception under that key
		/// instead of skipping the remaining steps.
		/// </summary>
		public static void AddInfoUncaughtException(ErrorInfo error)
		{
			try
			{
				error.Exception.Data.Add("MainWindow", _mainWindow.ToString());
			}
			catch(Exception ex)
			{
				error.Exception.Data.Add("MainWindow", ex);
			}
			
			try
			{
				error.Exception.Data.Add("CurrentEditor", _mainWindow.CurrentEditor.ToString());
			}
			catch(Exception ex)
			{
				error.Exception.Data.Add("CurrentEditor", ex);
			}
			
			try
			{
				var docs = _mainWindow.Documents;
				for(int i = 0; i < docs.Length; i++)
				{
					string key = null;
					try
					{
						// Keys are numbered by position, for example "Document0" and "Document1
						// (Current)". If ToString fails, the key is still stored, with a null
						// value.
						key = string.Format("Document{0}{1}", i, docs[i] == _mainWindow.CurrentDocument ? " (Current)" : "");
						error.Exception.Data.Add(key, docs[i].ToString());
					}
					catch
					{
						if (key != null)
							error.Exception.Data.Add(key, null);
					}
				}
			}
			catch(Exception ex)
			{
				error.Exception.Data.Add("Documents", ex);
			}
		}
    }
}
