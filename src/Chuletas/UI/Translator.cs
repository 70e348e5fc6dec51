/*
 * Lets the user translate the upper text box into the read-only lower one with a chosen translator
 * and language pair. Picking a translator disposes the previous one, subscribes to its
 * TranslationCompleted and refills both language lists. The button clears the result and starts
 * TranslateAsync, and the completion handler shows the text or an error. One translator at a time
 * lives in _translator, and closing the form disposes it.
 */
namespace Chuletas.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Chuletas.Translator;
    using ComponentFactory.Krypton.Toolkit;
    using MultiLang;

    /// <summary>
    /// Ventana que traduce un texto con uno de los traductores de <see cref="Chuletas.Translator.Translator.Translators"/>.
    /// </summary>
    internal class Translator : BaseForm
    {
        /// <summary>
        /// Traductor elegido; sus resultados llegan por TranslationCompleted.
        /// </summary>
        private Chuletas.Translator.Translator _translator;

        private KryptonTextBox sourceText;
        private KryptonComboBox translators;
        private KryptonComboBox fromLanguage;
        private KryptonComboBox toLanguage;
        private KryptonButton bTranslate;
        private KryptonTextBox translatedText;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Translator"/>.
        /// </summary>
        public Translator()
        {
            InitializeComponent();
            translators.Items.AddRange(Chuletas.Translator.Translator.Translators);
            // TranslatorChanged is already attached, so this assignment runs it for the first
            // translator; the list needs at least one entry.
            translators.SelectedIndex = 0;
        }

        /// <summary>
        /// Carga los idiomas del traductor elegido: del español al inglés, o a su código cuando no traduce idiomas.
        /// </summary>
        private void TranslatorChanged(object sender, EventArgs e)
        {
            if (_translator != null)
                _translator.Dispose();
            _translator = (Chuletas.Translator.Translator)translators.SelectedItem;
            _translator.TranslationCompleted += TranslationCompleted;

            Language[] languages = _translator.AvailableLanguages;
            fromLanguage.Items.Clear();
            fromLanguage.Items.AddRange(languages);
            toLanguage.Items.Clear();
            toLanguage.Items.AddRange(languages);
            // FindIndex gives -1 when there is no Spanish entry, so Math.Max falls back to the
            // first entry: for [en, fr] the source becomes en.
            fromLanguage.SelectedIndex = Math.Max(0, Array.FindIndex(languages, l => l.ISO == "es"));
            // Reads the source chosen just above: with [es, ca] and source es, the second branch
            // picks ca, the first entry with a different ISO.
            toLanguage.SelectedIndex = _translator.AllowDetection
                                           ? Array.FindIndex(languages, l => l.ISO == "en")
                                           : Array.FindIndex(languages, l => l.ISO != languages[fromLanguage.SelectedIndex].ISO);
        }

        private void bTranslate_Click(object sender, EventArgs e)
        {
            // Clears the old result; the new one arrives later through TranslationCompleted, not
            // from this call.
            translatedText.Text = string.Empty;
            _translator.TranslateAsync(sourceText.Text, ((Language)fromLanguage.SelectedItem).ISO, ((Language)toLanguage.SelectedItem).ISO);
        }

        /// <summary>
        /// Muestra la traducción, o el error del traductor.
        /// </summary>
        private void TranslationCompleted(Translation translation)
        {
            this.SafeControlInvoke(form =>
                {
                    if (translation.Error)
                        ShowErrorMessage(string.Format(ml.ml_string(1200, "Se ha producido un error al traducir el texto: {0}"), translation.ErrorString));
                    else
                        translatedText.Text = translation.TranslatedText;
                });
        }

        private void Translator_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Earlier translators were disposed on each change; this disposes the one still held.
            _translator.Dispose();
        }

        private void InitializeComponent()
        {
            this.sourceText = new KryptonTextBox();
            this.translators = new KryptonComboBox();
            this.fromLanguage = new KryptonComboBox();
            this.toLanguage = new KryptonComboBox();
            this.bTranslate = new KryptonButton();
            this.translatedText = new KryptonTextBox();
            var labelSource = new KryptonLabel();
            var labelTranslator = new KryptonLabel();
            var labelFrom = new KryptonLabel();
            var labelTo = new KryptonLabel();
            var labelResult = new KryptonLabel();
            var bClose = new KryptonButton();
            this.SuspendLayout();
            // 
            // labelSource
            // 
            labelSource.Location = new Point(12, 50);
            labelSource.Values.Text = ml.ml_string(1201, "Texto original:");
            // 
            // sourceText
            // 
            this.sourceText.Location = new Point(12, 72);
            this.sourceText.Multiline = true;
            this.sourceText.ScrollBars = ScrollBars.Vertical;
            this.sourceText.Size = new Size(536, 110);
            // 
            // labelTranslator
            // 
            labelTranslator.Location = new Point(12, 195);
            labelTranslator.Values.Text = ml.ml_string(1202, "Traductor:");
            // 
            // translators
            // 
            this.translators.DropDownStyle = ComboBoxStyle.DropDownList;
            this.translators.Location = new Point(90, 192);
            this.translators.Size = new Size(150, 21);
            this.translators.SelectedIndexChanged += new EventHandler(this.TranslatorChanged);
            // 
            // labelFrom
            // 
            labelFrom.Location = new Point(252, 195);
            labelFrom.Values.Text = ml.ml_string(1203, "De:");
            // 
            // fromLanguage
            // 
            this.fromLanguage.DisplayMember = "LocalName";
            this.fromLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fromLanguage.Location = new Point(282, 192);
            this.fromLanguage.Size = new Size(115, 21);
            // 
            // labelTo
            // 
            labelTo.Location = new Point(405, 195);
            labelTo.Values.Text = ml.ml_string(1204, "A:");
            // 
            // toLanguage
            // 
            this.toLanguage.DisplayMember = "LocalName";
            this.toLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toLanguage.Location = new Point(433, 192);
            this.toLanguage.Size = new Size(115, 21);
            // 
            // bTranslate
            // 
            this.bTranslate.Location = new Point(448, 224);
            this.bTranslate.Size = new Size(100, 28);
            this.bTranslate.Values.Text = ml.ml_string(1205, "Traducir");
            this.bTranslate.Click += new EventHandler(this.bTranslate_Click);
            // 
            // labelResult
            // 
            labelResult.Location = new Point(12, 235);
            labelResult.Values.Text = ml.ml_string(1206, "Traducción:");
            // 
            // translatedText
            // 
            this.translatedText.Location = new Point(12, 258);
            this.translatedText.Multiline = true;
            this.translatedText.ReadOnly = true;
            this.translatedText.ScrollBars = ScrollBars.Vertical;
            this.translatedText.Size = new Size(536, 110);
            // 
            // bClose
            // 
            bClose.DialogResult = DialogResult.Cancel;
            bClose.Location = new Point(448, 380);
            bClose.Size = new Size(100, 28);
            bClose.Values.Text = ml.ml_string(1207, "Cerrar");
            bClose.Click += (sender, e) => this.Close();
            // 
            // Translator
            // 
            this.CancelButton = bClose;
            this.ClientSize = new Size(560, 420);
            this.Controls.Add(labelSource);
            this.Controls.Add(this.sourceText);
            this.Controls.Add(labelTranslator);
            this.Controls.Add(this.translators);
            this.Controls.Add(labelFrom);
            this.Controls.Add(this.fromLanguage);
            this.Controls.Add(labelTo);
            this.Controls.Add(this.toLanguage);
            this.Controls.Add(this.bTranslate);
            this.Controls.Add(labelResult);
            this.Controls.Add(this.translatedText);
            this.Controls.Add(bClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Translator";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.Title = ml.ml_string(1208, "Traductor");
            this.TitleImage = global::Chuletas.Properties.Resources.tools_translator;
            this.UseGlass = true;
            this.FormClosed += new FormClosedEventHandler(this.Translator_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
