using Chuletas.Properties;
using ComponentFactory.Krypton.Ribbon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Chuletas.UI
{
    static class RecentDocuments
    {
        /// <summary>
        /// Añade una ruta a la lista de recientes
        /// </summary>
        /// <param name="path"></param>
        public static void Add(string path)
        {
            // inicializa la lista si hace falta
            if (Properties.Settings.Default.RecentDocuments == null) Properties.Settings.Default.RecentDocuments = new System.Collections.Specialized.StringCollection();

            // lo añade a la lista de recientes
            if (Properties.Settings.Default.RecentDocuments.Contains(path)) Properties.Settings.Default.RecentDocuments.Remove(path);
            // Newest first. Any earlier copy is removed before inserting, so a path is listed once
            // under exact, case-sensitive string matching.
            Properties.Settings.Default.RecentDocuments.Insert(0, path);
            while (Properties.Settings.Default.RecentDocuments.Count > 15) Properties.Settings.Default.RecentDocuments.RemoveAt(15);
        }

        /// <summary>
        /// Rellena la lista de recientes en la interfaz dependiendo de la lista en settings
        /// </summary>
        /// <param name="appButton"></param>
        /// <param name="loadRecentDocumentHandler"></param>
        public static void Load(RibbonAppButton appButton, LoadRecentDocumentHandler loadRecentDocumentHandler)
        {
            // Cleared first so that calling Load again rebuilds the list instead of appending
            // duplicates.
            appButton.AppButtonRecentDocs.Clear();
            if (Properties.Settings.Default.RecentDocuments != null)
                foreach (string path in Properties.Settings.Default.RecentDocuments)
                {
                    // Only the file name is shown. The full path goes in Tag, which the click
                    // handler reads back.
                    KryptonRibbonRecentDoc recentDoc = new KryptonRibbonRecentDoc() { Text = Path.GetFileName(path), Tag = path };
                    recentDoc.Click += (sender, e) => { loadRecentDocumentHandler((sender as KryptonRibbonRecentDoc).Tag as string); };
                    appButton.AppButtonRecentDocs.Add(recentDoc);
                }
        }
    }
}
