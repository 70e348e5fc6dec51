using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;

namespace Chuletas.UI
{
    /// <summary>
    /// The kinds of selected object that have a contextual tab; each name is the ContextName of
    /// the main ribbon's context that shows it.
    /// </summary>
    internal enum Context
    {
        Image,
        Table,
        Hyperlink,
        Abbreviation
    }

    internal delegate ContextualDesigner LoadContextDesigner();

    /// <summary>
    /// A ribbon tab for the selected object. The tab is built on this control's own ribbon and
    /// then moved to the main ribbon; setting Object fills the tab's controls from it.
    /// </summary>
    internal class ContextualDesigner : UserControl
    {
        protected KryptonRibbon ribbon;
        protected KryptonRibbonTab contextualTab;
        private HtmlObject _object;

        public ContextualDesigner()
        {
            ribbon = new KryptonRibbon();
            contextualTab = new KryptonRibbonTab();
            ribbon.RibbonTabs.Add(contextualTab);
            Controls.Add(ribbon);
        }

        public KryptonRibbonTab Tab
        {
            get { return contextualTab; }
        }

        public virtual HtmlObject Object
        {
            get { return _object; }
            set
            {
                _object = value;
                UpdateControls();
            }
        }

        /// <summary>
        /// Shows the object's values in the tab's controls.
        /// </summary>
        protected virtual void UpdateControls()
        {
        }

        /// <summary>
        /// A large button that runs the action on click.
        /// </summary>
        protected static KryptonRibbonGroupButton Button(string text, Image image, Action action)
        {
            var button = new KryptonRibbonGroupButton { TextLine1 = text, ImageLarge = image, ImageSmall = image };
            button.Click += (s, e) => action();
            return button;
        }

        /// <summary>
        /// A captioned group without a dialog launcher.
        /// </summary>
        protected static KryptonRibbonGroup Group(string text, params KryptonRibbonGroupContainer[] containers)
        {
            var group = new KryptonRibbonGroup { TextLine1 = text, DialogBoxLauncher = false };
            group.Items.AddRange(containers);
            return group;
        }
    }
}
