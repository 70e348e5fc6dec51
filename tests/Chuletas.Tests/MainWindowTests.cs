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

namespace Chuletas.Tests
{
    public class MainWindowTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public MainWindowTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // A returning user: the welcome window stays closed.
            Properties.Settings.Default.LastExecution = DateTime.Now.AddDays(-1);
            Properties.Settings.Default.UploadDocuments = false;
        }

        private static T Get<T>(Main main, string field)
        {
            return (T)typeof(Main).GetField(field, Private).GetValue(main);
        }

        private static object Call(Main main, string method, params object[] args)
        {
            return typeof(Main).GetMethods(Private).Single(m => m.Name == method && m.GetParameters().Length == args.Length
                && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a == null ? typeof(object) : a.GetType()), new Assignable())).Invoke(main, args);
        }

        private class Assignable : IEqualityComparer<Type>
        {
            public bool Equals(Type parameter, Type argument) { return argument == typeof(object) || parameter.IsAssignableFrom(argument); }
            public int GetHashCode(Type t) { return 0; }
        }

        /// <summary>
        /// Runs the action while a timer closes every window other than a main window; returns the windows seen.
        /// </summary>
        private static List<Form> WithWindows(Action action)
        {
            var seen = new List<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is Main)).ToArray())
                    {
                        seen.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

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
            Properties.Settings.Default.LastExecution = DateTime.MinValue;
            Main main = null;

            var windows = WithWindows(() => main = new Main(SavedCht("No se abre", "<p>x</p>")));

            Assert.Single(windows.OfType<Welcome>());
            Assert.Equal(FormatCht.LoadContent(Properties.Resources.WelcomeDocument).Title, main.CurrentDocument.Title);
            Assert.Single(main.Documents);
        }

        [Fact]
        public void LaterRunsOpenTheFileGivenOrAnEmptyDocumentAndASecondLaunchHandsItsFileOver()
        {
            string path = SavedCht("Tema 1", "<p>La célula</p>");

            var opened = new Main(path);
            var empty = new Main(null);

            Assert.Equal("Tema 1", opened.CurrentDocument.Title);
            Assert.Equal(path, opened.CurrentDocument.Path);
            Assert.Equal(path, Properties.Settings.Default.RecentDocuments[0]);
            Assert.Equal("", empty.CurrentDocument.FullText);
            Assert.True(empty.CurrentDocument.IsSaved);

            var manager = typeof(Main).Assembly.GetType("Chuletas.SingleInstanceApplicationManager");
            manager.GetField("_mainWindow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, empty);
            manager.GetMethod("OnStartupNextInstance", Private).Invoke(Activator.CreateInstance(manager, true),
                new object[] { new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { path }), false) });

            Assert.Equal(2, empty.Documents.Length);
            Assert.Equal("Tema 1", empty.CurrentDocument.Title);
        }

        [Fact]
        public void OpeningAFileThatIsNotADocumentShowsTheReasonAndOpensNothing()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cht");
            File.WriteAllText(path, "no es una chuleta");
            var main = new Main(null);

            var windows = WithWindows(() => main.LoadFile(path));

            Assert.Single(windows);
            Assert.Single(main.Documents);
        }

        [Fact]
        public void NewSaveAndCloseWithTheSavePrompt()
        {
            string path = SavedCht("Tema 2", "<p>Los ríos</p>");
            var main = new Main(path);
            var opened = main.CurrentDocument;

            Call(main, "bNewDocument_Click", null, EventArgs.Empty);
            Assert.Equal(2, main.Documents.Length);
            Assert.NotSame(opened, main.CurrentDocument);

            opened.Title = "Tema 2, revisado";
            Assert.True((bool)Call(main, "SaveDocument", opened, false));
            Assert.Equal("Tema 2, revisado", FormatCht.Load(path).Title);
            Assert.True(opened.IsSaved);

            // An unsaved document asks before closing; closing the question (Cancel) keeps it open.
            opened.Tags = "geografía";
            bool canClose = true;
            var windows = WithWindows(() => canClose = (bool)Call(main, "CheckDocumentSaved", opened));
            Assert.Single(windows);
            Assert.False(canClose);
            Assert.True((bool)Call(main, "CheckDocumentSaved", main.CurrentDocument));
        }

        [Fact]
        public void SavingWithAutomaticUploadOnPublishesTheDocument()
        {
            ServicesProgram.Start();
            Properties.Settings.Default.UploadDocuments = true;
            LoginData.WebUser = "luis@example.com";
            LoginData.WebPassword = LoginData.md5("clave");
            string title = "Resumen de la Revolución Francesa " + Path.GetRandomFileName();
            string path = SavedCht(title, "<p>La Revolución Francesa empezó en 1789 con la toma de la Bastilla.</p>");
            var main = new Main(path);
            main.CurrentDocument.Tags = "historia, francia";

            Call(main, "SaveDocument", main.CurrentDocument, false);

            string portal = Path.Combine(ServicesProgram.DataFolder, "portal");
            WaitFor(() => Directory.Exists(portal) && Directory.GetFiles(portal).Any(f => File.ReadAllText(f).Contains(title)));
        }

        [Fact]
        public void SectionsCloseWithAQuestionOnlyWhenTheyHaveText()
        {
            var main = new Main(null);
            main.CurrentDocument.Sections.AddSection("<p>Con texto</p>");
            main.CurrentDocument.Sections.AddSection("");

            var empty = new CancelEventArgs<int>(true, 2);
            var withText = new CancelEventArgs<int>(false, 1);
            Assert.Empty(WithWindows(() => Call(main, "_documentWorkspace_SectionClosing", null, empty)));
            Assert.False(empty.Cancel);
            Assert.Single(WithWindows(() => Call(main, "_documentWorkspace_SectionClosing", null, withText)));
        }

        [Fact]
        public void TheInformationTabFollowsTheDocumentAndWritesBack()
        {
            var main = new Main(SavedCht("Tema 3", "<p>Las plantas</p>", "en"));

            Assert.Equal("Tema 3", Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTitle").Text);
            var language = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox>(main, "docLanguage");
            Assert.Equal("en", ((WebLanguage)language.SelectedItem).Value);

            Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags").Text = "botánica";
            language.SelectedItem = WebLanguage.GetByValue("es");
            Assert.Equal("botánica", main.CurrentDocument.Tags);
            Assert.Equal("es", main.CurrentDocument.Language.Value);

            // Another document shows its own values.
            Call(main, "bNewDocument_Click", null, EventArgs.Empty);
            Assert.Equal("", Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags").Text);
        }

        [Fact]
        public void GenerateKeywordsAndDetectLanguageFillTheirFields()
        {
            ServicesProgram.Start();
            var main = new Main(SavedCht("Tema 4", "<p>The mitochondria produce energy for the cell. The cell uses that energy to grow, " +
                "and the mitochondria divide when the cell needs more energy.</p>", "es"));
            main.CurrentEditor.EditingSection = 0;
            var tags = Get<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox>(main, "docTags");

            Call(main, "bGenerateKeywords_Click", null, EventArgs.Empty);
            WaitFor(() => tags.Text.Contains("energy"));
            Assert.Equal(tags.Text, main.CurrentDocument.Tags);

            WithWindows(() =>
            {
                Call(main, "bDetectLanguage_Click", null, EventArgs.Empty);
                WaitFor(() => main.CurrentDocument.Language.Value == "en");
            });
        }

        [Fact]
        public void ToolsOpenTheirWindowsOnlyAfterTheTextAndLanguageChecks()
        {
            var main = new Main(null);

            // No text: a message and no window.
            var windows = WithWindows(() => Call(main, "bCompressText_Click", null, EventArgs.Empty));
            Assert.Single(windows);
            Assert.IsNotType<TextCompression>(windows[0]);

            main.CurrentEditor.BodyHTML = "<p>Un texto para las herramientas del programa.</p>";
            main.CurrentDocument.Language = null;
            Assert.IsNotType<SynonymReplace>(WithWindows(() => Call(main, "bReplaceSynonyms_Click", null, EventArgs.Empty)).Single());

            main.CurrentDocument.Language = WebLanguage.GetByValue("es");
            Assert.IsType<TextCompression>(WithWindows(() => Call(main, "bCompressText_Click", null, EventArgs.Empty)).Single());
            Assert.IsType<Summarizer>(WithWindows(() => Call(main, "bSummarizer_Click", null, EventArgs.Empty)).Single());
            Assert.IsType<SynonymReplace>(WithWindows(() => Call(main, "bReplaceSynonyms_Click", null, EventArgs.Empty)).Single());
        }
    }
}
