using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Chuletas.UI
{
    /// <summary>
    /// Navigation tree of the editor's headings, tables, images and quotes. It is rebuilt on a
    /// background worker whenever the content changes.
    /// </summary>
    internal class DocumentTreeView : AeroTreeView
    {
        private readonly BackgroundOperation<HtmlElementCollection, TreeNode[]> _navigationTreeWorker;

        /// <summary>
        /// Inicializa una nueva instancia de DocumentTreeView.
        /// </summary>
        public DocumentTreeView()
        {
            // Refreshes start this many milliseconds after the triggering change.
            _navigationTreeWorker = new BackgroundOperation<HtmlElementCollection, TreeNode[]>() { Delay = 500 };
            _navigationTreeWorker.DoWork += LoadNavigationItems;
            _navigationTreeWorker.OperationCompleted += LoadNavigationItemsCompleted;

            // Image order fixes the indices: 0 image, 1 table, 2 quote, 3 to 8 headings h1 to h6.
            // A heading uses 2 + level, so h1 maps to 3.
            base.ImageList = new ImageList()
            { 
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16), 
                TransparentColor = Color.Transparent
            };
            
            base.ImageList.Images.Add(Properties.Resources.navigation_image);
            base.ImageList.Images.Add(Properties.Resources.navigation_table);
            base.ImageList.Images.Add(Properties.Resources.navigation_quote);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_1);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_2);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_3);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_4);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_5);
            base.ImageList.Images.Add(Properties.Resources.navigation_title_6);

            this.AfterSelect += NodeSelected;
        }

        /// <summary>
        /// Hides the base ImageList from callers and the designer. The icons stay in
        /// base.ImageList, which this property never touches.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList ImageList
        {
            get;
            set;
        }
        
        /// <summary>Milisegundos de retardo que habrá entre una acción que dispara el refresco y el refresco.</summary>
        public int Delay
        {
            get { return _navigationTreeWorker.Delay; }
            set { _navigationTreeWorker.Delay = value; }
        }

        private DocumentEditor _editor;
        /// <summary>El editor de documento para el que se han de mostrar los elementos.</summary>
        public DocumentEditor Editor { 
            get { return _editor; }
            set
            {
                if (_editor != null)
                    _editor.ContentChanged -= EditorContentChanged;

                _editor = value;

                if (_editor != null)
                    _editor.ContentChanged += EditorContentChanged;

                // Rebuilds the tree for the new editor, or empties it when the editor is null.
                this.Update();
            }
        }

        /// <summary>Evento que indica que un elemento se ha seleccionado.</summary>
        public event ElementSelectedHandler ElementSelected;

        /// <summary>
        /// Recalcula el contenido del control para que se adapte a los datos más recientes.
        /// </summary>
        public void Update()
        {
            // Passes every element of the document in document order. Headings rely on that order
            // to find their parent. There are no elements until the page has loaded.
            if (_editor == null)
                this.Nodes.Clear();
            else if (_editor.WebBrowser.IsInitialized)
                _navigationTreeWorker.Run(_editor.WebBrowser.Document.All, true);
        }

        /// <summary>Contenido de la página actualizado.</summary>
        private void EditorContentChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        private void LoadNavigationItems(object sender, DoOperationEventArgs<HtmlElementCollection, TreeNode[]> doOperationEventArgs)
        {
            List<TreeNode> rootNodes = new List<TreeNode>();
            TreeNode parentNode = null;
            // Only tags starting with 'h' are tested. The match needs digits after the 'h', so
            // tags such as hr, head or html fail.
            Regex titleRe = new Regex(@"h(\d+)");
            // Heading level of each heading node. Nodes that are not headings never appear here.
            Dictionary<TreeNode, int> headerCache = new Dictionary<TreeNode, int>();
            foreach (HtmlElement element in doOperationEventArgs.Argument)
            {
                // A cancelled run leaves Result unset.
                if (doOperationEventArgs.CancellationPending)
                    return;

                TreeNode node = null;
                TreeNode parent = null;
                string tag = element.TagName.ToLower();
                Match match = tag[0] == 'h' ? titleRe.Match(tag) : null;
                int imageIndex = 0;

                if (match != null && match.Success)
                {
                    // es un título
                    int level = int.Parse(match.Groups[1].Value);
                    string header = StringNullOrWhite(element.InnerText) ?
                        String.Format(MultiLang.ml.ml_string(533, "Título {0}"), level) :
                        element.InnerText;

                    node = new TreeNode(header) { Tag = element };
                    imageIndex = 2 + level;

                    // los títulos funcionan diferente que los nodos para poder 
                    // encontrar el nodo padre que se asignarán las siguientes cosas
                    headerCache.Add(node, level);
                    // Walks up from the last heading to the nearest one with a lower level.
                    // Example: for h1, h2, h2, the second h2 skips the first (2 is not below 2)
                    // and lands under h1. With no such heading it becomes a root.
                    for (parent = parentNode; parent != null; parent = parent.Parent)
                    {
                        if (headerCache.ContainsKey(parent) && headerCache[parent] < level)
                            break;
                    }
                    // Every heading becomes the parent of the elements that follow it.
                    parentNode = node;
                }
                else
                {
                    switch (tag)
                    {
                        case "table":
                            HtmlTable table = new HtmlTable(element, _editor);
                            node = new TreeNode(
                                !StringNullOrWhite(table.Caption) ? table.Caption : MultiLang.ml.ml_string(267, "Tabla")
                            ) { Tag = element };
                            imageIndex = 1;
                            break;

                        case "img":
                            HtmlImage image = new HtmlImage(element, _editor);
                            node = new TreeNode(
                                !StringNullOrWhite(image.AlternativeText) ? image.AlternativeText : MultiLang.ml.ml_string(129, "Imagen")
                            ) { Tag = element };
                            imageIndex = 0;
                            break;
                        
                        case "blockquote":
                            node = new TreeNode(MultiLang.ml.ml_string(355, "Cita")) { Tag = element };
                            imageIndex = 2;
                            break;
                    }

                    // Tables, images and quotes hang under the latest heading, or at the root
                    // before any heading.
                    parent = parentNode;
                }

                // asignar el nodo asociado
                if (node != null)
                {
                    // Other tags leave node null and are skipped.
                    node.ImageIndex = node.SelectedImageIndex = imageIndex;
                    if (parent != null)
                        parent.Nodes.Add(node);
                    else
                        rootNodes.Add(node);
                }
            }

            doOperationEventArgs.Result = rootNodes.ToArray();
        }

        private void LoadNavigationItemsCompleted(object sender, OperationCompletedEventArgs<TreeNode[]> operationCompletedEventArgs)
        {
            // A failed or cancelled run keeps the tree that is already shown.
            if (!operationCompletedEventArgs.Success)
                return;

            this.Nodes.Clear();
            this.Nodes.AddRange(operationCompletedEventArgs.Result);
            this.ExpandAll();
        }
        
        /// <summary>Selección de un nodo del árbol.</summary>
        private void NodeSelected(object sender, TreeViewEventArgs e)
        {
            // Every node created gets its HtmlElement as Tag, so the cast holds.
            if (ElementSelected != null)
                ElementSelected(this, new EventArgs<HtmlElement>((HtmlElement)e.Node.Tag));
        }

        /// <summary>Comprueba si una cadena está vacía ó nula .</summary>
        /// <param name="str">Cadena a analizar.</param>
        /// <returns>Cierto si la cadena es vacía ó nula.</returns>
        private static bool StringNullOrWhite(string str)
        {
            if (str == null)
                return true;
            if (str == string.Empty)
                return true;
            if (str.Trim() == string.Empty)
                return true;
            return false;
        }

        /// <summary>
        /// Libera los recursos que está utilizando este objeto.
        /// </summary>
        /// <param name="disposing">Si <c>TRUE</c>, también debe eliminar los objetos administrados mantenidos</param>
        protected override void Dispose(bool disposing)
        {            
            base.Dispose(disposing);
            // Unsubscribing stops the editor from calling into a disposed control.
            if (_editor != null)
                _editor.ContentChanged -= EditorContentChanged;
        }
    }
}
