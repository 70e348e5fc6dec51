/*
 * Prints the current document through a PreviewWebBrowser built in print mode. Dynamic updates are
 * off, so every print path calls UpdatePreview itself before printing. The Document property
 * passes straight through to that browser. Print and ShowPrintDialog switch to a guided
 * double-sided loop when the document is marked double-sided and its first two sections both have
 * text. That loop steps the browser through each section with CurrentSection and prompts the user
 * between sheets. It always puts CurrentSection back to 0 when it ends.
 */
using System;
using System.Windows.Forms;
using System.Html;
using MultiLang;

namespace Chuletas.UI
{
    internal class PrintManager
    {
        private readonly PreviewWebBrowser _webBrowser;

        public PrintManager()
        {
            // DynamicUpdate is off, so the render is refreshed only by the explicit UpdatePreview
            // calls in each print path.
            _webBrowser = new PreviewWebBrowser(GenerationMode.Print);
            _webBrowser.DynamicUpdate = false;
        }

        public Document Document
        {
            get { return _webBrowser.Document; }
            set { _webBrowser.Document = value; }
        }

        public void Print()
        {
            // Count > 1 is tested before Sections[1] is read. A one-section document, or one whose
            // second section is empty, takes the normal single print path.
            if (Document.DoubleSide && this.Document.Sections.Count > 1 && this.Document.Sections[0].HasText() && this.Document.Sections[1].HasText())
            {
                // true means quick print: even the first section is printed without a dialog.
                DoubleSidePrint(true);
                return;
            }

            _webBrowser.UpdatePreview();
            _webBrowser.Print();
        }

        public void ShowPrintDialog()
        {
            if (this.Document.DoubleSide && this.Document.Sections.Count > 1 && this.Document.Sections[0].HasText() && this.Document.Sections[1].HasText())
            {
                // false lets the first section go through the print dialog. Later sections still
                // print directly.
                DoubleSidePrint(false);
                return;
            }

            _webBrowser.UpdatePreview();
            _webBrowser.ShowPrintDialog();
        }

        public void ShowPageSetupDialog()
        {
            // Only page settings change here, so no UpdatePreview is needed.
            _webBrowser.ShowPageSetupDialog();
        }

        public void ShowPrintPreviewDialog()
        {
            _webBrowser.UpdatePreview();
            _webBrowser.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Cancelling the first confirmation returns before anything prints. Each later section
        /// asks for paper first. Odd indices ask to reinsert the same sheet for its back; even
        /// indices ask for a new blank sheet. With three sections: i=0 prints the front, i=1
        /// prompts a flip, i=2 prompts a new sheet. Cancelling mid-loop only breaks out, so the
        /// finished message and the reset still run.
        /// </summary>
        private void DoubleSidePrint(bool quickPrint)
        {
            string message = ml.ml_string(641,
                "Bienvenido a la impresión a doble cara.\r\nPara utilizarla correctamente, imprime la primera página del documento e introduce de nuevo el folio\r\nen la impresora, de manera que ahora la cara del folio que se vaya a imprimir sea justamente la contraria\r\na la que acaba de imprimirse. Una vez hecho esto pulsa OK para continuar, o cancela si algo ha salido mal.");

            string caption = ml.ml_string(640, "Impresión a doble cara");

            if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(message, caption , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;

            for (Int32 i = 0; i < this.Document.Sections.Count; i++)
            {
                // Cambiamos la página
                _webBrowser.CurrentSection = i;

                if (i > 0)
                {
                    message = ((i % 2 == 0) ? ml.ml_string(932, "Espera que termine de imprimir este folio, introduce uno nuevo en blanco y pulsa Aceptar.") : ml.ml_string(911, "Espera a que se haya terminado de imprimir esta cara. Una vez finalizada la impresión, introduce de nuevo el folio en la posición correspondiente y pulsa OK."));
                    message += "\r\n" + ml.ml_string(931, "Puedes cancelar la impresión en cualquier momento pulsando Cancelar.");

                    if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(message, string.Format(ml.ml_string(914, "Esperando que finalice la impresión de la parte {0}"), i), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        break;
                    }
                }

                // Y ya imprimimos
                _webBrowser.UpdatePreview();

                // Only section 0 can open the print dialog, and only when quickPrint is false.
                if (quickPrint || i > 0) _webBrowser.Print();
                else _webBrowser.ShowPrintDialog();
            }

            ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(ml.ml_string(913, "Impresión finalizada"));
            // Returns to the first section so later previews and prints start from section 0.
            _webBrowser.CurrentSection = 0;
        }
    }
}
