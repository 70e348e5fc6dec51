namespace Chuletas.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using MultiLang;
    using Properties;

    /// <summary>
    /// Ventana que implementa la interfaz gráfica de la <see cref="TextCompressor"/>.
    /// </summary>
    internal class TextCompression : BaseForm
    {
        /// <summary>
        /// Variable-Constante que contiene el código HTML del documento que se está editando.
        /// </summary>
        private readonly string _bodyHtml;

        /// <summary>
        /// Variable-Constante que contiene un objeto <see cref="TextCompressor"/> que implementa
        /// las funcionalidades de compresión de texto.
        /// </summary>
        private readonly TextCompressor _compressor;

        /// <summary>
        /// Variable-Constante que corresponde al entorno de trabajo actual.
        /// </summary>
        private readonly DocumentWorkspace _workspace;

        /// <summary>
        /// Variable-Constante que corresponde al objeto <see cref="BackgroundOperation{TArgument,TResult}"/>
        /// que se ocupa de ejecutar tareas en 2 planos (1 el principal y otro en segundo plano).
        /// </summary>
        private readonly BackgroundOperation<CompressionLevel, string> _worker;

        /// <summary>
        /// Variable que alberga aquellos componentes definidos por el usuario o por el Diseñador (<see langword="null"/>
        /// en caso de que no se esté usando el Diseñador).
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Variable que almacena la barra deslizante para seleccionar el nivel de compresión (GUI).
        /// </summary>
        private KryptonTrackBar compressionLevel;

        /// <summary>
        /// Variable que almacena el checkbox para unir las palabras del texto comprimido (GUI).
        /// </summary>
        private KryptonCheckBox cJoinWords;

        /// <summary>
        /// Variable que almacena la etiqueta descriptiva del nivel de compresión aplicado actualmente (GUI).
        /// </summary>
        private KryptonWrapLabel levelName;

        /// <summary>
        /// Variable que almacena la etiqueta descriptiva del resultado esperado (GUI).
        /// </summary>
        private KryptonLabel compressedSize;

        /// <summary>
        /// Variable donde se muestra la previsualización del texto comprimido (GUI).
        /// </summary>
        private DynamicWebBrowser previewWebBrowser;

        /// <summary>
        /// Variable que almacena la etiqueta que indica al usuario que se están realizando los cálculos pertinentes (GUI).
        /// </summary>
        private PictureBox loadingPicture;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="TextCompression"/>.
        /// </summary>
        /// <param name="workspace">Entorno de trabajo.</param>
        public TextCompression(DocumentWorkspace workspace)
        {
            this.InitializeComponent();
            _workspace = workspace;
            // Every preview compresses this snapshot, so moving the slider never compounds earlier
            // results.
            _bodyHtml = _workspace.CurrentEditor.BodyHTML;
            previewWebBrowser.Style = _workspace.CurrentEditor.Style;

            _worker = new BackgroundOperation<CompressionLevel, string>
            {
                Delay = 500
            };
            _worker.DoWork += this.CompressHtml;
            _worker.BeforeDoWork += this.BeforeCompress;
            _worker.OperationCompleted += this.CompressCompleted;

            // The language is read once, from the document open when the window was built.
            _compressor = new TextCompressor
            {
                Language = _workspace.CurrentDocument.Language.Value
            };
            // InitializeComponent sets the track bar to 2 before hooking ValueChanged, so no
            // preview has run yet. Passing this as sender skips the join-words sync and shows
            // Normal.
            this.UpdateCompression(this, EventArgs.Empty);
        }

        /// <summary>
        /// Actualiza la compresión
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void UpdateCompression(object sender, EventArgs e)
        {
            CompressionLevel compressionLevel;

            // Slider positions map as 0 None, 1 Low, 3 and 4 High; 2 and any other value fall to
            // Normal.
            switch (this.compressionLevel.Value)
            {
                case 0:
                    levelName.Text = ml.ml_string(599, "Ninguna");
                    compressionLevel = CompressionLevel.None;
                    break;

                case 1:
                    levelName.Text = ml.ml_string(439, "Baja");
                    compressionLevel = CompressionLevel.Low;
                    break;

                case 3:
                    levelName.Text = ml.ml_string(752, "Alta");
                    compressionLevel = CompressionLevel.High;
                    break;

                case 4:
                    levelName.Text = ml.ml_string(751, "Extrema");
                    // Levels 3 and 4 both pass High; 4 differs only because the block below ticks
                    // join words.
                    compressionLevel = CompressionLevel.High;
                    break;

                default:
                    levelName.Text = ml.ml_string(532, "Normal");
                    compressionLevel = CompressionLevel.Normal;
                    break;
            }

            if (sender == this.compressionLevel)
            {
                if (this.compressionLevel.Value == 4)
                {
                    // Setting Checked raises CheckedChanged, which re-enters UpdateCompression
                    // with the checkbox as sender before this call goes on to start its own run.
                    cJoinWords.Checked = true;
                }
                else if (this.compressionLevel.Value == 3)
                {
                    // Level still holds the level shown before this move, so it is High only
                    // when sliding down from 4. Only then is the join that 4 forced undone, and a
                    // manual tick survives moving up from 2.
                    if (_compressor.Level == CompressionLevel.High)
                    {
                        cJoinWords.Checked = false;
                    }
                }
            }

            // Level and JoinWords are set here on the UI thread, so they match what is shown even
            // before the delayed preview run reaches CompressHtml.
            _compressor.Level = compressionLevel;
            _compressor.JoinWords = cJoinWords.Checked;
            _worker.Run(compressionLevel, true);
        }

        /// <summary>
        /// Realiza las operaciones necesarias antes de comprimir el texto.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void BeforeCompress(object sender, DoOperationEventArgs<CompressionLevel, string> e)
        {
            // The old preview is cleared so a result for the previous level is never shown under
            // the new label.
            this.loadingPicture.Visible = true;
            this.loadingPicture.BringToFront();
            this.previewWebBrowser.BodyHTML = string.Empty;
        }

        /// <summary>
        /// Comprime el código HTML.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void CompressHtml(object sender, DoOperationEventArgs<CompressionLevel, string> e)
        {
            _compressor.Level = e.Argument;
            e.Result = _compressor.CompressHtml(this._bodyHtml);
        }

        /// <summary>
        /// Cuando haya terminado la compresión del texto editado, se comprueba que haya
        /// funcionado correctamente y se oculta el icono de espera.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void CompressCompleted(object sender, OperationCompletedEventArgs<string> e)
        {
            // Output of failed or cancelled runs is never shown.
            if (!e.Success || e.Cancelled)
            {
                return;
            }

            loadingPicture.Visible = false;
            previewWebBrowser.BodyHTML = e.Result;

            // Empty text on either side shows no size, which also keeps the division below away
            // from an empty editor.
            if (string.IsNullOrEmpty(previewWebBrowser.Text) || string.IsNullOrEmpty(this._workspace.CurrentEditor.Text))
            {
                compressedSize.Text = string.Empty;
                return;
            }

            // The percentage compares visible text, not HTML. For example, 450 letters against
            // 1200 gives 37.5, which Math.Round turns into 38, since halves go to the even
            // neighbour.
            compressedSize.Text = string.Format(
                    ml.ml_string(750, "{0} letras ({1}% del original)"),
                    previewWebBrowser.Text.Length,
                    Math.Round((double)previewWebBrowser.Text.Length / this._workspace.CurrentEditor.TextLength * 100));
        }

        /// <summary>
        /// Aplica el resultado de la compresión del texto.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void bAccept_Click(object sender, EventArgs e)
        {
            // Hides the title-bar buttons while the document is being compressed.
            this.ControlBox = false;

            // The document is compressed with the Level and JoinWords shown in the window; a
            // preview still waiting its delay is cancelled so it does not use _compressor too.
            _worker.Cancel();
            this.DoBackgroundOperation(
                    ml.ml_string(749, "Comprimiendo texto..."),
                    (worker, args) => DocumentTextCompression.CompressDocument(this._workspace.CurrentDocument, _compressor),
                    (worker, args) =>
                        {
                            _workspace.CurrentEditor.UpdateText();
                            this.Close();
                        });
        }

        /// <summary>
        /// Cierra esta ventana.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cuando esta ventana se cierra, se cancela la operación en segundo plano.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e"><see cref="EventArgs"/> que contiene los datos del suceso.</param>
        private void TextCompression_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_worker != null)
            {
                // Stops preview work once the window is gone; CompressCompleted ignores runs
                // reported as cancelled.
                _worker.Cancel();
            }
        }

        /// <summary>
        /// Libera los recursos que esté utilizando este componente.
        /// </summary>
        /// <param name="disposing">Indica si se ha de liberar tanto los recursos administrados como no administrados.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TextCompression));
            this.loadingPicture = new System.Windows.Forms.PictureBox();
            this.previewWebBrowser = new System.Windows.Forms.DynamicWebBrowser();
            this.compressedSize = new KryptonLabel();
            this.compressionLevel = new KryptonTrackBar();
            this.cJoinWords = new KryptonCheckBox();
            this.levelName = new KryptonWrapLabel();
            var bCancel = new KryptonButton();
            var kryptonGroup = new KryptonGroup();
            var bAccept = new KryptonButton();
            var labelWarning = new KryptonWrapLabel();
            var labelCompressionLevel = new KryptonLabel();
            var labelResult = new KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)kryptonGroup).BeginInit();
            kryptonGroup.Panel.SuspendLayout();
            kryptonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // kryptonGroup
            // 
            resources.ApplyResources(kryptonGroup, "kryptonGroup");
            kryptonGroup.Name = "kryptonGroup";
            // 
            // kryptonGroup.Panel
            // 
            kryptonGroup.Panel.Controls.Add(this.loadingPicture);
            kryptonGroup.Panel.Controls.Add(this.previewWebBrowser);
            // 
            // loadingPicture
            // 
            resources.ApplyResources(this.loadingPicture, "loadingPicture");
            this.loadingPicture.BackColor = System.Drawing.Color.Transparent;
            this.loadingPicture.Image = global::Chuletas.Properties.Resources.progress_circle;
            this.loadingPicture.Name = "loadingPicture";
            this.loadingPicture.TabStop = false;
            // 
            // previewWebBrowser
            // 
            this.previewWebBrowser.AllowNavigation = false;
            this.previewWebBrowser.AllowWebBrowserDrop = false;
            this.previewWebBrowser.BodyHTML = null;
            resources.ApplyResources(this.previewWebBrowser, "previewWebBrowser");
            this.previewWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.previewWebBrowser.Name = "previewWebBrowser";
            this.previewWebBrowser.ScriptErrorsSuppressed = true;
            // 
            // bAccept
            // 
            resources.ApplyResources(bAccept, "bAccept");
            bAccept.Name = "bAccept";
            bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // labelWarning
            // 
            resources.ApplyResources(labelWarning, "labelWarning");
            labelWarning.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            labelWarning.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            labelWarning.Name = "labelWarning";
            // 
            // labelCompressionLevel
            // 
            labelCompressionLevel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            resources.ApplyResources(labelCompressionLevel, "labelCompressionLevel");
            labelCompressionLevel.Name = "labelCompressionLevel";
            labelCompressionLevel.Values.Text = resources.GetString("labelCompressionLevel.Values.Text");
            // 
            // labelResult
            // 
            labelResult.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            resources.ApplyResources(labelResult, "labelResult");
            labelResult.Name = "labelResult";
            labelResult.Values.Text = resources.GetString("labelResult.Values.Text");
            // 
            // compressedSize
            // 
            resources.ApplyResources(this.compressedSize, "compressedSize");
            this.compressedSize.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.compressedSize.Name = "compressedSize";
            this.compressedSize.Values.Text = resources.GetString("compressedSize.Values.Text");
            // 
            // compressionLevel
            // 
            this.compressionLevel.BackStyle = PaletteBackStyle.InputControlRibbon;
            this.compressionLevel.DrawBackground = true;
            this.compressionLevel.LargeChange = 1;
            resources.ApplyResources(this.compressionLevel, "compressionLevel");
            this.compressionLevel.Maximum = 4;
            this.compressionLevel.Name = "compressionLevel";
            this.compressionLevel.TickStyle = System.Windows.Forms.TickStyle.None;
            this.compressionLevel.TrackBarSize = PaletteTrackBarSize.Large;
            this.compressionLevel.Value = 2;
            this.compressionLevel.VolumeControl = true;
            this.compressionLevel.ValueChanged += new System.EventHandler(this.UpdateCompression);
            // 
            // cJoinWords
            // 
            resources.ApplyResources(this.cJoinWords, "cJoinWords");
            this.cJoinWords.Name = "cJoinWords";
            this.cJoinWords.Values.Text = resources.GetString("cJoinWords.Values.Text");
            this.cJoinWords.CheckedChanged += new System.EventHandler(this.UpdateCompression);
            // 
            // levelName
            // 
            resources.ApplyResources(this.levelName, "levelName");
            this.levelName.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.levelName.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.levelName.Name = "levelName";
            // 
            // TextCompression
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = bCancel;
            this.Controls.Add(kryptonGroup);
            this.Controls.Add(labelResult);
            this.Controls.Add(labelCompressionLevel);
            this.Controls.Add(this.compressedSize);
            this.Controls.Add(this.levelName);
            this.Controls.Add(this.cJoinWords);
            this.Controls.Add(labelWarning);
            this.Controls.Add(this.compressionLevel);
            this.Controls.Add(bAccept);
            this.Controls.Add(bCancel);
            this.Name = "TextCompression";
            this.TitleImage = global::Chuletas.Properties.Resources.tools_compress;
            this.UseGlass = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TextCompression_FormClosed);
            kryptonGroup.Panel.ResumeLayout(false);
            kryptonGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kryptonGroup).EndInit();
            kryptonGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
