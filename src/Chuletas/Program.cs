/*
 * Sets up visual styles and the global error handler, then hands startup to
 * SingleInstanceApplicationManager. If that start fails with CantStartSingleInstanceException or
 * UnauthorizedAccessException, the program shows the manager's error message and returns instead
 * of crashing.
 */
using System;
using System.Windows.Forms;
using Chuletas.ErrorHandling;
using Microsoft.VisualBasic.ApplicationServices;

namespace Chuletas
{
    static class Program
    {
        public const string ProgramName = "Chuletas";

        // The Compiled text version 
        public const string Version = "6.1.0.16";
        // Readable version
        public const string VersionName = "6.1";
        public const string BugTracker = "http://notes-app.example/bugs.php";
  
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // WinForms only accepts this call before the first window is created, so it has to run
            // ahead of any startup code that might open a form.
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before the try block so that failures inside
            // SingleInstanceApplicationManager.Start already reach it, along with the bug tracker
            // address and the manager's callback.
            ErrorHandler.Start(Program.BugTracker, SingleInstanceApplicationManager.AddInfoUncaughtException);
            try
            {
                SingleInstanceApplicationManager.Start(args);
            }
            catch (CantStartSingleInstanceException)
            {
                SingleInstanceApplicationManager.ShowCantStartRunningInstanceError();
            }
            catch (System.UnauthorizedAccessException)
            {
                // An access failure is shown to the user with the same message as a refused
                // single-instance start.
                SingleInstanceApplicationManager.ShowCantStartRunningInstanceError();
            }
        }
    }
}
