/*
 * Uploads each document through a new WebSync and keeps a disk queue of failed uploads. A failed
 * document is saved as a file in a folder beside the user's application data and recorded in the
 * shared dictionary. SendPending later reloads those files on a background thread and uploads them
 * again, and a later success deletes the file and its entry. Completion callbacks and the retry
 * thread touch the dictionary only while holding its lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Chuletas.Web
{
    class UploadQueue
    {
        private Dictionary<Document, string> Queue
        {
            get { return _queue; }
        }
        // Made at once, not on first use, so the upload threads share one dictionary and lock on it.
        private Dictionary<Document, string> _queue = new Dictionary<Document, string>();

        private static string QueuePath
        {
            // Application.UserAppDataPath ends in a version folder; taking its parent keeps one
            // queue folder across versions.
            get { return Path.Combine(Path.GetDirectoryName(Application.UserAppDataPath), "UploadQueue"); }
        }

        public event ProgressChangedEventHandler<Document> UploadProgressChanged;
        public event EventHandler<UploadDocumentCompletedEventArgs> UploadCompleted;

        public void UploadDocument(Document doc)
        {
            WebSync up = new WebSync();
            up.UploadProgressChanged += delegate(object sender, ProgressChangedEventArgs<Document> e)
            {
                if (this.UploadProgressChanged != null)
                    this.UploadProgressChanged(sender, e);
            };
            // Completion goes through OnUploadCompleted so the queue is updated before listeners
            // are told.
            up.UploadCompleted += new EventHandler<UploadDocumentCompletedEventArgs>(OnUploadCompleted);
            up.Upload(doc);
        }

        private void OnUploadCompleted(object sender, UploadDocumentCompletedEventArgs e)
        {
            lock (Queue)
            try
            {
                // Only errors other than UploadDocumentException count as failures to retry. No
                // error, or that exception type, is treated as finished and clears any queued
                // copy.
                bool success = !(e.Error != null && !(e.Error is UploadDocumentException));

                if (success)
                {
                    if (Queue.ContainsKey(e.Document))
                    {
                        if (File.Exists(Queue[e.Document]))
                            File.Delete(Queue[e.Document]);

                        Queue.Remove(e.Document);
                    }
                }
                else
                {
                    string filename;
                    if (Queue.ContainsKey(e.Document))
                        filename = Queue[e.Document];
                    else
                    {
                        // A document not yet queued gets a new free file name in the queue folder.
                        // One loaded from the queue keeps its own file, so a repeat failure
                        // overwrites it rather than adding a copy.
                        filename = ShellUtils.FindEmptyPath(QueuePath, "Document", "cht");
                        Queue.Add(e.Document, filename);
                    }
                    
                    if (!Directory.Exists(QueuePath))
                        Directory.CreateDirectory(QueuePath);

                    FormatCht.Save(e.Document, filename);
                }
            }
            catch { }

            // Raised after the lock is released, even when saving or deleting failed, because the
            // catch above swallows those errors.
            if (this.UploadCompleted != null)
                this.UploadCompleted(sender, e);
        }

        public void SendPending()
        {
            if (Directory.Exists(QueuePath))
                ThreadFactory.Create(delegate()
                {
                    int counter = 0;
                    foreach (string file in Directory.GetFiles(QueuePath))
                    {
                        try
                        {
                            Document doc = FormatCht.Load(file);
                            lock (Queue)
                                Queue.Add(doc, file);
                            UploadDocument(doc);
                            counter++;
                            // Stops once 8 uploads have been started in one call; the remaining
                            // files stay on disk for a later call.
                            if (counter > 7)
                                break;
                        }
                        catch
                        {
                            try
                            {
                                // A file that cannot be loaded or queued is deleted so it is not
                                // tried again.
                                File.Delete(file);
                            }
                            catch { }
                        }
                    }

                }, "UploadQueue").Start();
        }

        public static bool PendingDocuments
        {
            get { return Directory.Exists(QueuePath) && Directory.GetFiles(QueuePath).Length > 0; }
        }

        /// <summary>
        /// Borra todos los documentos pendientes de subirse
        /// </summary>
        public static void Clear()
        {
            try
            {
                if (Directory.Exists(QueuePath))
                    Directory.Delete(QueuePath, true);
            }
            catch { }
        }
    }
}
