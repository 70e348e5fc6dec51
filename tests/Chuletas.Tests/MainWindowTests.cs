/*
 * Exercises the main editor window through xUnit facts that open Main instances with Open and
 * drive their private fields and handlers by reflection: Get reads a field, and Call picks a
 * method by name and argument types. The constructor installs a Windows Forms synchronization
 * context and resets the shared Properties.Settings, so each fact starts as a returning user with
 * uploads off, layout Chuletas6 and Spanish as the default language. Facts override these settings
 * before they open a window. WithWindows runs an action while a 150 ms timer records and closes
 * every other form, so modal dialogs return and their number can be asserted. SavedCht writes the
 * temporary .cht files the facts open, and each Main opened is disposed with the test instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using Chuletas.Web;
using Microsoft.VisualBasic.ApplicationServices;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so the constructor runs before every fact and
    /// Dispose runs after it; the settings it writes are shared static state that the facts change.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// All reflective lookups here use these flags, which reach only non-public instance
        /// members; the static field of the instance manager needs its own flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public MainWindowTests()
        {
            // Installed on the test thread before any window exists, so anything posted to the
            // current synchronization context goes through this thread's Windows Forms message
            // queue.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // A returning user: the welcome window stays closed.
            Properties.Settings.Default.LastExecution = DateTime.Now.AddDays(-1);
            // The upload facts switch this back on themselves; every other fact saves without
            // publishing.
            Properties.Settings.Default.UploadDocuments = false;
            // The setting stores the LayoutType as its integer value; the layout fact reads it
            // back the same way.
            Properties.Settings.Default.LastLayout = (int)LayoutType.Chuletas6;
            // The settings-window fact checks that accepting that window changes this value to
            // "en".
            Properties.Settings.Default.DefaultLanguage = "es";
        }

        private readonly List<Main> mains = new List<Main>();

        /// <summary>
        /// A main window as the start makes it; closed with the test.
        /// </summary>
        private Main Open(string path)
        {
            // The path goes straight to the constructor, as at start-up; null gives an empty
            // document that counts as saved, as the second fact asserts.
            var main = new Main(path);
            mains.Add(main);
            return main;
        }

        /// <summary>
        /// Every window from Open is disposed here, including those a fact already disposed itself.
        /// </summary>
        public void Dispose()
        {
            foreach (var main in mains)
                main.Dispose();
        }

        private static T Get<T>(Main main, string field)
        {
            // A misspelt field name makes GetField return null, so GetValue throws
            // NullReferenceException; a field of another type throws InvalidCastException.
            return (T)typeof(Main).GetField(field, Private).GetValue(main);
        }

        private static object Call(Main main, string method, params object[] args)
        {
            // Picks exactly one non-public instance method with this name and arity whose
            // parameter types each accept the runtime type of the matching argument under
            // Assignable. A null argument counts as object, which Assignable lets through for any
            // parameter, so Call(main, "bNewDocument_Click", null, EventArgs.Empty) matches
            // (object, EventArgs). Single throws when no overload matches or when more than one
            // does. Boxed values keep their own type: false gives typeof(bool), which a bool
            // parameter accepts.
            return typeof(Main).GetMethods(Private).Single(m => m.Name == method && m.GetParameters().Length == args.Length
                && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a == null ? typeof(object) : a.GetType()), new Assignable())).Invoke(main, args);
        }

        /// <summary>
        /// SequenceEqual passes the element from the parameter sequence first and the argument type
        /// second, so this test is not symmetric.
        /// </summary>
        private class Assignable : IEqualityComparer<Type>
        {
            /// <summary>
            /// object stands for a null argument and matches anything; otherwise the argument type
            /// must be assignable to the parameter type.
            /// </summary>
            public bool Equals(Type parameter, Type argument) { return argument == typeof(object) || parameter.IsAssignableFrom(argument); }
            /// <summary>
            /// SequenceEqual compares the types pairwise with Equals only, so the constant hash has
            /// no effect on the match.
            /// </summary>
            public int GetHashCode(Type t) { return 0; }
        }

        /// <summary>
        /// Runs the action while a timer closes every window other than a main window; returns the windows seen.
        /// </summary>
        private static List<Form> seen;

        /// <summary>
        /// seen is static so an action can poll seen.Count while the timer fills it; each call
        /// starts a new list. A Windows Forms timer ticks on this thread only while a message loop
        /// runs, for example the loop of a modal dialog. A dialog shown with ShowDialog inside the
        /// action is therefore closed on a later tick, and its call returns.
        /// </summary>
        private static List<Form> WithWindows(Action action)
        {
            seen = new List<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    // The snapshot with ToArray is needed because closing a form removes it from
                    // Application.OpenForms during the loop. A form that stays open after Close is
                    // added again on the next tick, so one window can appear several times.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is Main)).ToArray())
                    {
                        seen.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                // The action runs on this thread; leaving the using block disposes the timer and
                // stops further ticks.
                action();
            }
            return seen;
        }

        /// <summary>
        /// Writes the document in Cht format to a randomly named file in the temp folder and
        /// returns its path; the facts reopen it with Main or FormatCht.Load.
        /// </summary>
        private static string SavedCht(string title, string html, string language = "es")
        {
            var doc = new Document(html) { Title = title, Language = WebLanguage.GetByValue(language) };
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cht");
            doc.Save(path, DocumentFormat.Cht);
            return path;
        }

        [Fact]
        public void TheFirstRunShowsTheWelcomeWindowAndThenTheWelcomeDocument()
        {
            // An earliest-possible last run plus ConfigReset marks a first run for the window.
            Properties.Settings.Default.LastExecution = DateTime.MinValue;
            Properties.Settings.Default.ConfigReset = true;
            Main main = null;

            // The Welcome window is closed by the timer; the file passed in is expected to stay
            // unopened.
            var windows = WithWindows(() => main = Open(SavedCht("No se abre", "<p>x</p>")));

            Assert.Single(windows.OfType<Welcome>());
            // The current document must be the bundled welcome document, compared by title after
            // loading the resource with FormatCht.
            Assert.Equal(FormatCht.LoadContent(Properties.Resources.WelcomeDocument).Title, main.CurrentDocument.Title);
            // Only the welcome document is open, which confirms the given path was ignored on a
            // first run.
            Assert.Single(main.Documents);
        }

        [Fact]
        public void LaterRunsOpenTheFileGivenOrAnEmptyDocumentAndASecondLaunchHandsItsFileOver()
        {
            string path = SavedCht("Tema 1", "<p>La célula</p>");

            var opened = Open(path);
            var empty = Open(null);

            Assert.Equal("Tema 1", opened.CurrentDocument.Title);
            Assert.Equal(path, opened.CurrentDocument.Path);
            // Opening a file puts its path at the front of the recent list.
            Assert.Equal(path, Properties.Settings.Default.RecentDocuments[0]);
            Assert.Equal("", empty.CurrentDocument.FullText);
            Assert.True(empty.CurrentDocument.IsSaved);

            // The single-instance manager is reached by name because it is not public; its static
            // _mainWindow is pointed at the empty window to act as the running instance.
            var manager = typeof(Main).Assembly.GetType("Chuletas.SingleInstanceApplicationManager");
            manager.GetField("_mainWindow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, empty);
            // Activator.CreateInstance with true uses a non-public constructor. The second
            // launch's command line carries only the path, and the running window must add that
            // file as a second document and make it current.
            manager.GetMethod("OnStartupNextInstance", Private).Invoke(Activator.CreateInstance(manager, true),
                new object[] { new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { path }), false) });

            Assert.Equal(2, empty.Documents.Length);
            Assert.Equal("Tema 1", empty.CurrentDocument.Title);
        }

        [Fact]
        public void OpeningAFileThatIsNotADocumentShowsTheReasonAndOpensNothing()
        {
            // A .cht file holding plain text that is not a document.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cht");
            File.WriteAllText(path, "no es una chuleta");
            var main = Open(null);

            var windows = WithWindows(() => main.LoadFile(path));

            // One message window, closed by the timer, and the document count stays at the initial
            // empty one.
            Assert.Single(windows);
            Assert.Single(main.Documents);
        }

        [Fact]
        public void NewSaveAndCloseWithTheSavePrompt()
        {
            string path = SavedCht("Tema 2", "<p>Los ríos</p>");
            var main = Open(path);
            var opened = main.CurrentDocument;

            // The new-document button adds a second document and makes it current, leaving the
            // opened one behind.
            Call(main, "bNewDocument_Click", null, EventArgs.Empty);
            Assert.Equal(2, main.Documents.Length);
            Assert.NotSame(opened, main.CurrentDocument);

            opened.Title = "Tema 2, revisado";
            // Saving with false returns true, and reloading the file shows the new title; the
            // saved flag is set again.
            Assert.True((bool)Call(main, "SaveDocument", opened, false));
            Assert.Equal("Tema 2, revisado", FormatCht.Load(path).Title);
            Assert.True(opened.IsSaved);

            // An unsaved document asks before closing; closing the question (Cancel) keeps it open.
            opened.Tags = "geografía";
            bool canClose = true;
            // The timer closes the save question as Cancel, so CheckDocumentSaved returns false
            // and the document stays open.
            var windows = WithWindows(() => canClose = (bool)Call(main, "CheckDocumentSaved", opened));
            Assert.Single(windows);
            Assert.False(canClose);
            // The untouched new document closes without any question; a question here would block,
            // because no timer runs outside WithWindows.
            Assert.True((bool)Call(main, "CheckDocumentSaved", main.CurrentDocument));

            // The recent list in the application menu, and a file dropped on the window.
            Call(main, "AppButtonMenuOpening", null, new CancelEventArgs());
            // The recent entries in the application button show just the file name of the path.
            Assert.Equal(Path.GetFileName(path), Get<ComponentFactory.Krypton.Ribbon.KryptonRibbon>(main, "kryptonRibbon").RibbonAppButton.AppButtonRecentDocs[0].Text);
            var drop = new DataObject();
            drop.SetFileDropList(new System.Collections.Specialized.StringCollection { SavedCht("Tema 7", "<p>Arrastrado</p>") });
            // A file dropped on the window opens as the current document.
            Call(main, "Main_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal("Tema 7", main.CurrentDocument.Title);
        }

        [Fact]
        public void CheckForUpdatesSaysWhenTheProgramIsUpToDate()
        {
            ServicesProgram.Start();
            // release.txt in the services data folder holds the release number for the check to
            // compare.
            File.WriteAllText(Path.Combine(ServicesProgram.DataFolder, "release.txt"), "6.1.0.16");
            var main = Open(null);

            var windows = WithWindows(() =>
            {
                // Passing true asks for a result window even when no update is found; WaitFor
                // keeps the loop pumping until the timer has seen that window, because the answer
                // can arrive later.
                Call(main, "CheckUpdate", true);
                WaitFor(() => seen.Count > 0);
            });

            // Exactly one window is expected, and its text reports the program as up to date.
            Assert.Contains("está actualizado", windows.Single().Text);
        }

        [Fact]
        public void SavingWithAutomaticUploadOnPublishesTheDocument()
        {
            ServicesProgram.Start();
            Properties.Settings.Default.UploadDocuments = true;
            LoginData.WebUser = "luis@example.com";
            LoginData.WebPassword = LoginData.md5("clave");
            // A random suffix keeps the title unique so earlier runs do not interfere with the
            // portal search or the refusal.
            string title = "Resumen de la Revolución Francesa " + Path.GetRandomFileName();
            string path = SavedCht(title, "<p>La Revolución Francesa empezó en 1789 con la toma de la Bastilla.</p>");
            var main = Open(path);
            main.CurrentDocument.Tags = "historia, francia";

            // With UploadDocuments on, saving also starts publishing the document.
            Call(main, "SaveDocument", main.CurrentDocument, false);

            string portal = Path.Combine(ServicesProgram.DataFolder, "portal");
            // The upload is finished once some file in the portal folder holds the title; the
            // folder may not exist yet, hence the Exists check.
            WaitFor(() => Directory.Exists(portal) && Directory.GetFiles(portal).Any(f => File.ReadAllText(f).Contains(title)));

            // Publishing another document under that title by hand: the server refuses and says why (the
            // text of Mono's message box).
            var again = new Document("<p>Otro texto sobre la Revolución Francesa y sus causas.</p>") { Title = title, Language = WebLanguage.GetByValue("es") };
            string message = null;
            WithWindows(() =>
            {
                // A manual upload of a second text under the same title ends in a message box; the
                // text is read from its private msgbox_text field after the timer closes it.
                Call(main, "UploadDocument", again, true);
                WaitFor(() => seen.Count > 0);
                message = (string)seen[0].GetType().GetField("msgbox_text", Private).GetValue(seen[0]);
            });
            Assert.Contains("rechazado", message);
            Assert.Contains(title, message);
        }

        [Fact]
        public void ClosingWhileTheDocumentIsPublishedLetsTheUploadEnd()
        {
            ServicesProgram.Start();
            Properties.Settings.Default.UploadDocuments = true;
            var main = Open(SavedCht("Apuntes guardados al cerrar " + Path.GetRandomFileName(), "<p>La fotosíntesis transforma la luz en energía química.</p>"));
            UploadDocumentCompletedEventArgs done = null;
            // The handler is attached before saving, so the completion of this upload cannot be
            // missed.
            Get<UploadQueue>(main, "_uploadQueue").UploadCompleted += (s, e) => done = e;

            main.Show();
            main.CurrentDocument.Tags = "biología";
            Call(main, "SaveDocument", main.CurrentDocument, false);
            // The window is disposed right after saving; the queued upload must still finish
            // without an error.
            main.Dispose();

            WaitFor(() => done != null);
            Assert.Null(done.Error);
        }

        [Fact]
        public void SectionsCloseWithAQuestionOnlyWhenTheyHaveText()
        {
            var main = Open(null);
            main.CurrentDocument.Sections.AddSection("<p>Con texto</p>");
            main.CurrentDocument.Sections.AddSection("");

            // Both events start with the first value set and carry the section number second; the
            // empty section's event starts cancelled.
            var empty = new CancelEventArgs<int>(true, 2);
            var withText = new CancelEventArgs<int>(false, 1);
            // Closing the empty section asks nothing and clears Cancel; the section with text asks
            // once.
            Assert.Empty(WithWindows(() => Call(main, "_documentWorkspace_SectionClosing", null, empty)));
            Assert.False(empty.Cancel);
            Assert.Single(WithWindows(() => Call(main, "_documentWorkspace_SectionClosing", null, withText)));
        }

        [Fact]
        public void TheInformationTabFollowsTheDocumentAndWritesBack()
        {
            var main = Open(SavedCht("Tema 3", "<p>Las plantas</p>", "en"));

            // The ribbon's information fields show the loaded document's title and language.
            Assert.Equal("Tema 3", Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTitle").Text);
            var language = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox>(main, "docLanguage");
            Assert.Equal("en", ((WebLanguage)language.SelectedItem).Value);

            // Editing the tags box and the language combo writes to the document at once, with no
            // save.
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags").Text = "botánica";
            language.SelectedItem = WebLanguage.GetByValue("es");
            Assert.Equal("botánica", main.CurrentDocument.Tags);
            Assert.Equal("es", main.CurrentDocument.Language.Value);

            // Another document shows its own values.
            Call(main, "bNewDocument_Click", null, EventArgs.Empty);
            // Switching to a new document refills the fields from it, leaving the tags box empty.
            Assert.Equal("", Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags").Text);
        }

        [Fact]
        public void GenerateKeywordsAndDetectLanguageFillTheirFields()
        {
            ServicesProgram.Start();
            // English text stored as Spanish, so that language detection has something to change.
            var main = Open(SavedCht("Tema 4", "<p>The mitochondria produce energy for the cell. The cell uses that energy to grow, " +
                "and the mitochondria divide when the cell needs more energy.</p>", "es"));
            // Keyword generation works on the section being edited, so the first section is chosen
            // first.
            main.CurrentEditor.EditingSection = 0;
            var tags = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags");

            Call(main, "bGenerateKeywords_Click", null, EventArgs.Empty);
            // Keywords arrive later; once "energy" appears, the tags box and the document's tags
            // must hold the same text.
            WaitFor(() => tags.Text.Contains("energy"));
            Assert.Equal(tags.Text, main.CurrentDocument.Tags);

            // Any message shown by the detection is closed by the timer while the language turns
            // to "en".
            WithWindows(() =>
            {
                Call(main, "bDetectLanguage_Click", null, EventArgs.Empty);
                WaitFor(() => main.CurrentDocument.Language.Value == "en");
            });
        }

        [Fact]
        public void ToolsOpenTheirWindowsOnlyAfterTheTextAndLanguageChecks()
        {
            var main = Open(null);

            // No text: a message and no window.
            var windows = WithWindows(() => Call(main, "bCompressText_Click", null, EventArgs.Empty));
            Assert.Single(windows);
            Assert.IsNotType<TextCompression>(windows[0]);

            main.CurrentEditor.BodyHTML = "<p>Un texto para las herramientas del programa.</p>";
            // A missing language blocks the synonym tool in the same way, even though text is
            // present.
            main.CurrentDocument.Language = null;
            Assert.IsNotType<SynonymReplace>(WithWindows(() => Call(main, "bReplaceSynonyms_Click", null, EventArgs.Empty)).Single());

            main.CurrentDocument.Language = WebLanguage.GetByValue("es");
            // With text and a language set, each tool opens its own window.
            Assert.IsType<TextCompression>(WithWindows(() => Call(main, "bCompressText_Click", null, EventArgs.Empty)).Single());
            Assert.IsType<Summarizer>(WithWindows(() => Call(main, "bSummarizer_Click", null, EventArgs.Empty)).Single());
            Assert.IsType<SynonymReplace>(WithWindows(() => Call(main, "bReplaceSynonyms_Click", null, EventArgs.Empty)).Single());

            // The Insert tab's windows and the translator open on the current document.
            var opened = WithWindows(() =>
            {
                // All four windows open on the current document; Distinct is needed because the
                // timer can record one window on several ticks.
                foreach (var handler in new[] { "InsertTable", "InsertChart", "ShowEquationEditor", "ShowTranslator" })
                    Call(main, handler, null, EventArgs.Empty);
                WaitFor(() => seen.Count >= 4);
            });
            Assert.Equal(new[] { typeof(Table), typeof(Chart), typeof(EquationEditor), typeof(UI.Translator) }, opened.Select(f => f.GetType()).Distinct());
            // The keyword panel is a docked page rather than a form; after hiding it, WaitFor
            // pumps until no floating window is left.
            Call(main, "InsertKeyword", null, EventArgs.Empty);
            Assert.True(Get<ComponentFactory.Krypton.Docking.KryptonDockingManager>(main, "kryptonDockingManager").ContainsPage("Keyword"));
            Call(main, "HideDockControl", DockControls.Keyword);
            WaitFor(() => !Application.OpenForms.OfType<ComponentFactory.Krypton.Docking.KryptonFloatingWindow>().Any());
        }
            /// <summary>
            /// PerformClick on a Krypton context menu item is non-public here, so it is invoked by
            /// reflection.
            /// </summary>
            private static void Click(ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem item)
        {
            typeof(ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem).GetMethod("PerformClick", Private).Invoke(item, null);
        }

        private static ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem MenuItem(ComponentFactory.Krypton.Toolkit.KryptonContextMenu menu, string text)
        {
            // Looks only at items inside KryptonContextMenuItems groups; First throws when no item
            // has exactly this text.
            return menu.Items.OfType<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems>().SelectMany(i => i.Items.Cast<object>())
                .OfType<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem>().First(i => i.Text == text);
        }

        [Fact]
        public void PageOptionsReachTheDocumentAndItsSavedFile()
        {
            string path = SavedCht("Tema 5", "<p>Fórmulas</p>");
            var main = Open(path);

            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown>(main, "docWidth").Value = 12;
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown>(main, "docHeight").Value = 20;
            // The cast runs on every zoom item up to the match, so each Tag tried must unbox as
            // float; the spacing lookup compares with Equals and accepts any Tag.
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bZoom").ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => (float)i.Tag == 0.8f).PerformClick();
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bSpacing").ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => 1.5f.Equals(i.Tag)).PerformClick();
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox>(main, "cDoubleSide").Checked = true;
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox>(main, "cContourBox").Checked = false;
            // The saved file shows this box unticked as ShowSectionNumber false.
            Get<ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox>(main, "cShowWatermark").Checked = false;
            // Entry "3" of the print settings submenu sets three sections per page.
            Click(Get<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem>(main, "menuDocumentSectionsPrintSettings").Items.OfType<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems>().Single().Items.Cast<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem>().First(i => i.Text == "3"));
            // Every option above has to reach the document before this save, since the file is
            // then reloaded to check them.
            Call(main, "SaveDocument", main.CurrentDocument, false);

            var saved = FormatCht.Load(path);
            Assert.Equal(new System.Drawing.SizeF(12, 20), saved.Size);
            Assert.Equal(0.8f, saved.Zoom);
            Assert.Equal(1.5f, saved.Spacing);
            Assert.True(saved.DoubleSide);
            Assert.False(saved.ShowSectionNumber);
            Assert.False(saved.ContourBox);
            Assert.Equal(3, saved.SectionsByPage);

            // A preset size comes from the size menu.
            var preset = NameCollection<DocumentSize>.Available[1];
            // Picking a preset by name in the size menu sets its size on the current document.
            Click(MenuItem(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton>(main, "bSize").KryptonContextMenu, preset.Name));
            Assert.Equal(preset.Size, main.CurrentDocument.Size);

            // In a menu of plain numbers the empty entry passes 0.
            int chosen = -1;
            // The values menu gets an extra entry labelled "Ninguno" first, which calls back with
            // the default value 0; the ToolStrip menu and the Krypton menu are checked alike.
            UIHelpers.CreateMenu(new[] { 1, 2 }, null, (item, value) => chosen = value, 0, "Ninguno").Items[0].PerformClick();
            Assert.Equal(0, chosen);
            chosen = -1;
            Click((ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem)UIHelpers.CreateKryptonMenuItems(new[] { 1, 2 }, (item, value) => chosen = value, 0, "Ninguno").Items[0]);
            Assert.Equal(0, chosen);
        }

        [Fact]
        public void ACustomSectionNumberColourSurvivesSwitchingDocuments()
        {
            var hidden = new Document("<p>a</p>") { ShowSectionNumber = false };
            var coloured = new Document("<p>b</p>") { SectionNumberColor = System.Drawing.Color.Red };
            var main = Open(null);

            // Loading a document whose section numbers are hidden must not carry that state, or a
            // stale colour, into the next document.
            Call(main, "LoadDocument", hidden);
            Call(main, "LoadDocument", coloured);

            Assert.Equal(System.Drawing.Color.Red, coloured.SectionNumberColor);
            Assert.False(hidden.ShowSectionNumber);
        }

        [Fact]
        public void PresentationStyleBackgroundAndTemplate()
        {
            var main = Open(null);
            var style = NameCollection<Style>.Available.Last();
            var templates = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bDocTemplate").KryptonContextMenu;
            // Only the chosen value is ticked, never the commands after the values.
            Func<IEnumerable<string>> ticked = () => templates.Items.OfType<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems>()
                .SelectMany(i => i.Items.OfType<ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem>()).Where(i => i.Checked).Select(i => i.Text);
            // With no template chosen, only "Ninguna" is ticked.
            Assert.Equal(new[] { "Ninguna" }, ticked());

            // The style menu item is found by the identity of its Tag with the chosen style.
            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bDocStyle").ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => i.Tag == style).PerformClick();
            Click(MenuItem(templates, "Cuaderno"));

            Assert.Same(style, main.CurrentDocument.Style);
            // The editor gets the CSS produced for the chosen style.
            Assert.Equal(Style.GetCSS(style), main.CurrentEditor.Style);
            Assert.Equal("Cuaderno", main.CurrentDocument.Template.Name);
            // After a template is chosen, its entry is the only one ticked.
            Assert.Equal(new[] { "Cuaderno" }, ticked());
        }

        [Fact]
        public void LayoutsPalettesAndTheLanguageMenu()
        {
            var main = Open(null);
            var ribbon = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbon>(main, "kryptonRibbon");
            var docking = Get<ComponentFactory.Krypton.Docking.KryptonDockingManager>(main, "kryptonDockingManager");
            var layouts = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bLayout").KryptonContextMenu;

            // The Chuletator layout minimizes the ribbon, docks the keyword and preview pages, and
            // stores itself as the last layout.
            Click(MenuItem(layouts, "Chuletator"));
            Assert.True(ribbon.MinimizedMode);
            Assert.True(docking.ContainsPage("Keyword") && docking.ContainsPage("Preview"));
            Assert.Equal((int)LayoutType.Chuletator, Properties.Settings.Default.LastLayout);

            // The text editor layout restores the ribbon, removes both pages and hides the
            // printing group.
            Click(MenuItem(layouts, "Editor de texto"));
            Assert.False(ribbon.MinimizedMode);
            Assert.False(docking.ContainsPage("Keyword") || docking.ContainsPage("Preview"));
            Assert.False(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup>(main, "groupPrinting").Visible);

            Click(MenuItem(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bWindowColors").KryptonContextMenu, "Office2010Black"));
            // The chosen palette is stored in UserTheme.
            Assert.Equal(ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Black, Properties.Settings.Default.UserTheme);

            // Choosing a program language shows one message and stores the language code.
            Assert.Single(WithWindows(() => Click(MenuItem(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx>(main, "bLanguage").KryptonContextMenu, "Español"))));
            Assert.Equal("es", Properties.Settings.Default.ProgramLanguage);

            // Once the window is gone, its background no longer follows the palette.
            var background = Get<ComponentFactory.Krypton.Toolkit.KryptonClientPanel>(main, "kryptonClientPanel");
            main.Dispose();
            // The colour is taken after disposal; a global palette change made through a new
            // KryptonManager must leave it as it is.
            var colour = background.BaseColor;
            new ComponentFactory.Krypton.Toolkit.KryptonManager().GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2007Blue;
            Assert.Equal(colour, background.BaseColor);
        }

        [Fact]
        public void ThePrintWarningIsAskedOnceAndTheDockPanelsComeAndGo()
        {
            Properties.Settings.Default.PrintWarningShowed = false;
            var main = Open(null);

            // The first warning is closed without accepting it, so ShowPrintWarning returns false
            // and the flag stays unset.
            Assert.Single(WithWindows(() => Assert.False((bool)Call(main, "ShowPrintWarning"))));
            Assert.False(Properties.Settings.Default.PrintWarningShowed);
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                // The timer presses the private accept button of each open warning.
                timer.Tick += (s, e) => Application.OpenForms.OfType<PrintWarning>().ToList().ForEach(f => ((Button)typeof(PrintWarning).GetField("bAccept", Private).GetValue(f)).PerformClick());
                timer.Start();
                Assert.True((bool)Call(main, "ShowPrintWarning"));
            }
            // Once accepted, the warning is not shown again and the call returns true straight
            // away.
            Assert.Empty(WithWindows(() => Assert.True((bool)Call(main, "ShowPrintWarning"))));

            var docking = Get<ComponentFactory.Krypton.Docking.KryptonDockingManager>(main, "kryptonDockingManager");
            // Every panel in DockControls must dock on the left under its enum name and leave
            // again when hidden.
            foreach (DockControls panel in Enum.GetValues(typeof(DockControls)))
            {
                Call(main, "ShowDockControl", panel, DockPosition.Left);
                Assert.True(docking.ContainsPage(panel.ToString()));
                Call(main, "HideDockControl", panel);
                Assert.False(docking.ContainsPage(panel.ToString()));
            }

            // A panel without an icon docks with no image.
            var page = new ComponentFactory.Krypton.Navigator.KryptonPage();
            // Adding the panel to the page gives the page the panel's title.
            page.Controls.Add(new DockControl { DockTitle = "Panel" });
            Assert.Equal("Panel", page.TextTitle);
            Assert.Null(page.ImageSmall);
        }

        [Fact]
        public void ThePreviewSizesThePageAndFollowsTheDocumentOnceAsked()
        {
            // An A4-sized page measured in millimetres.
            var doc = new Document("<p>Uno</p>") { SizeUnit = SizeUnit.GetByCssName("mm"), Size = new System.Drawing.SizeF(210, 297) };
            using (var preview = new PreviewWebBrowser(GenerationMode.Preview) { Document = doc })
            {
                // Without a rendered page the size comes from the unit's factor.
                Assert.Equal(new System.Drawing.Size(798, 1128), preview.DocumentSizePx);

                // Only with DynamicUpdate on does a zoom change on the document reach the
                // preview's style.
                preview.DynamicUpdate = true;
                doc.Zoom = 2f;
                Assert.Contains("zoom:2", preview.Style);
            }
        }

        [Fact]
        public void ShortcutKeysReachTheWindowsMenus()
        {
            var main = Open(null);
            bool saved = false;
            var menu = new MenuStrip();
            // A menu item with Ctrl+G is added to the window, so the key must reach menus placed
            // on it.
            menu.Items.Add(new ToolStripMenuItem("Guardar", null, (s, e) => saved = true) { ShortcutKeys = Keys.Control | Keys.G });
            main.Controls.Add(menu);
            main.Show();

            // 0x100 is the Win32 WM_KEYDOWN message; showing the window first gives it a handle
            // for the message.
            var key = Message.Create(main.Handle, 0x100, (IntPtr)Keys.G, IntPtr.Zero);
            // ProcessCmdKey returns true, and the menu item's click handler has run.
            Assert.True((bool)typeof(Main).GetMethod("ProcessCmdKey", Private).Invoke(main, new object[] { key, Keys.Control | Keys.G }));
            Assert.True(saved);
        }
            [Fact]
        public void HomeTabCommandsOnTheSectionText()
        {
            var main = Open(SavedCht("Tema 6", "<p>- primero</p><p>- segundo</p>"));
            var editor = main.CurrentEditor;

            // Paragraphs that start with "- " become a list.
            Call(main, "bAutoList_Click", null, EventArgs.Empty);
            Assert.Contains("<li>", editor.BodyHTML);
            string lists = editor.BodyHTML;
            // Lettered paragraphs and numbered ones with leading line breaks, spaces or &nbsp; are
            // added after the list that exists already.
            editor.BodyHTML = lists + "<p>a. uno</p><p>b. dos</p><p>c. tres</p><p>\r\n  1. cuatro</p><p>&nbsp;2. cinco &lt;6</p>";
            Call(main, "bAutoList_Click", null, EventArgs.Empty);
            // A second pass leaves the earlier list as it is, makes a lower-alpha list and a
            // decimal list, and keeps the escaped "&lt;6".
            Assert.Equal(lists + "<ol style=\"list-style-type:lower-alpha\"><li>uno</li><li>dos</li><li>tres</li></ol>" +
                "<ol style=\"list-style-type:decimal\"><li>cuatro</li><li>cinco &lt;6</li></ol>", editor.BodyHTML);

            Call(main, "menuTextCaseAllUpper_Click", null, EventArgs.Empty);
            Assert.Contains("PRIMERO", editor.BodyHTML);

            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton>(main, "bEditHtml").Checked = true;
            // The click handler reads the button's checked state, so the state is set before the
            // call.
            Call(main, "bEditHtml_Click", null, EventArgs.Empty);
            Assert.True(editor.HtmlCodeEditor);

            // Spell marks switch the code view off: one modifier at a time.
            var spell = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton>(main, "bSpellChecker");
            spell.Checked = true;
            // Turning on spell marks turns off the HTML code view and unticks its button.
            Call(main, "bSpellChecker_Click", null, EventArgs.Empty);
            Assert.True(editor.SpellChecker);
            Assert.False(editor.HtmlCodeEditor);
            Assert.False(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton>(main, "bEditHtml").Checked);

            Call(main, "CurrentEditorDoingOperation", null, new EventArgs<Operation>(Operation.Pasting));
            // The pasting operation shows its text in the status strip.
            Assert.Equal("Pegando texto", Get<MainStatusStrip>(main, "mainStatusStrip").StatusText);

            // The font under the pointer in the open list is offered for the preview; Windows draws that
            // item as selected with no keyboard cues.
            var fontName = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupFontComboBox>(main, "fontName");
            string hovered = null;
            fontName.HoverItem += (s, e) => hovered = e.Family.Name;
            var fonts = fontName.ComboBox.ComboBox;
            // Opening the list and drawing item 0 as selected without keyboard cues counts as
            // hovering it, so the first font family is raised through HoverItem.
            typeof(ComboBox).GetMethod("OnDropDown", Private).Invoke(fonts, new object[] { EventArgs.Empty });
            using (var image = new System.Drawing.Bitmap(200, 20))
            using (var graphics = System.Drawing.Graphics.FromImage(image))
                typeof(ComboBox).GetMethod("OnDrawItem", Private).Invoke(fonts, new object[] { new DrawItemEventArgs(graphics, fonts.Font,
                    new System.Drawing.Rectangle(0, 0, 200, 20), 0, DrawItemState.Selected | DrawItemState.NoAccelerator) });
            Assert.Equal(((System.Drawing.FontFamily)fonts.Items[0]).Name, hovered);
        }

        [Fact]
        public void TheSettingsWindowStoresWhatIsChosen()
        {
            Properties.Settings.Default.UploadDocuments = false;
            using (var settings = new UI.Settings())
            {
                // The window's private check box and combo are set, then accept is run as if
                // clicked.
                var fields = typeof(UI.Settings);
                ((CheckBox)fields.GetField("cAutoUpload", Private).GetValue(settings)).Checked = true;
                ((ComboBox)fields.GetField("cLanguage", Private).GetValue(settings)).SelectedItem = WebLanguage.GetByValue("en");
                fields.GetMethod("bAccept_Click", Private).Invoke(settings, new object[] { null, EventArgs.Empty });
            }

            // Accepting stores both choices in the shared settings.
            Assert.True(Properties.Settings.Default.UploadDocuments);
            Assert.Equal("en", Properties.Settings.Default.DefaultLanguage);
        }
            [Fact]
        public void ACustomSizeIsSavedInTheSizeMenuAndDeleted()
        {
            var main = Open(null);
            main.CurrentDocument.Size = new System.Drawing.SizeF(9, 13);
            // A random name keeps the custom size apart from the ones other runs saved.
            string name = "Bolsillo " + Path.GetRandomFileName();

            // The input box gets the name; the messages after it are closed.
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is Main)).ToArray())
                    {
                        // A form with a text box is the name prompt: it gets the name and is
                        // accepted; every other form is a message and is closed.
                        var box = form.Controls.OfType<TextBox>().FirstOrDefault();
                        if (box == null)
                            form.Close();
                        else
                        {
                            box.Text = name;
                            ((Button)form.AcceptButton).PerformClick();
                        }
                    }
                };
                timer.Start();

                // Saves the current 9 × 13 size under the name; the size is then changed so the
                // menu choice can be seen to restore it.
                Call(main, "SaveCurrentDocumentSize", null, EventArgs.Empty);
                main.CurrentDocument.Size = new System.Drawing.SizeF(5, 5);
                Click(MenuItem(Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton>(main, "bSize").KryptonContextMenu, name));
                Assert.Equal(new System.Drawing.SizeF(9, 13), main.CurrentDocument.Size);

                // With the named size selected, deleting removes it from the available sizes.
                Call(main, "DeleteCustomDocumentSize", null, EventArgs.Empty);
            }

            Assert.DoesNotContain(NameCollection<DocumentSize>.Available, size => size.Name == name);
        }
    }
}
