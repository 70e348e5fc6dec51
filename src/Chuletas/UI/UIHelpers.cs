/*
 * Shared WinForms and Krypton helpers. The first runs an action on a control's UI thread. Others
 * build context menus from a sequence of values, with each value kept in the item's Tag and an
 * optional leading entry that stands for no value. Matching Select methods later tick the entry
 * whose Tag equals a value. The rest select a combo box entry or enable or disable every supported
 * item in a ribbon group.
 */
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Chuletas.UI
{

    static class UIHelpers
    {
        public static readonly string AppName = Program.ProgramName;

        /// <summary>
        /// Does nothing once the control has no handle or is disposed. Otherwise it runs the action
        /// directly on the UI thread, or through Invoke, which blocks the calling thread until the
        /// action has run.
        /// </summary>
        public static void UpdateUI(Control control, Action action)
        {
            if (control.IsHandleCreated && !control.IsDisposed)
            {
                if (control.InvokeRequired)
                {
                    control.Invoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        /// <summary>
        /// Every item shares one click handler, which passes the item's Tag to clickHandler cast to
        /// T. The leading null entry has no Tag, so clicking it passes default(T). When selected is
        /// null, no value item is ticked.
        /// </summary>
        public static KryptonContextMenuItems CreateKryptonMenuItems<T>(IEnumerable<T> items, KryptonMenuItemHandler<T> clickHandler, T selected = default(T), string nullElementText = null)
        {
            EventHandler itemClick = (sender, e) =>
            {
                var item = (KryptonContextMenuItem)sender;
                clickHandler(item, item.Tag == null ? default(T) : (T)item.Tag);
            };

            var menu = new KryptonContextMenuItems();

            if (!string.IsNullOrEmpty(nullElementText))
            {
                var mi = new KryptonContextMenuItem(nullElementText)
                {
                    Checked = selected == null,
                };
                mi.Click += itemClick;
                menu.Items.Add(mi);
            }

            foreach (var item in items)
            {
                var mi = new KryptonContextMenuItem(item.ToString())
                {
                    Tag = item
                };
                mi.Click += itemClick;
                if (selected != null)
                    mi.Checked = selected.Equals(item);

                menu.Items.Add(mi);
            }
            return menu;
        }

        /// <summary>
        /// Puts an optional heading above the item group built by CreateKryptonMenuItems.
        /// </summary>
        public static KryptonContextMenu CreateKryptonMenu<T>(IEnumerable<T> items, KryptonMenuItemHandler<T> clickHandler, T selected = default(T), string caption = null, string nullElementText = null)
        {
            var menu = new KryptonContextMenu();
            if (!string.IsNullOrEmpty(caption))
                menu.Items.Add(new KryptonContextMenuHeading(caption));

            // The values go into a single KryptonContextMenuItems group. This is the shape
            // SelectMenuItem on a collection walks.
            menu.Items.Add(CreateKryptonMenuItems(items, clickHandler, selected, nullElementText));
            return menu;
        }

        /// <summary>
        /// Works like CreateKryptonMenuItems for a ToolStrip menu. The optional iterator is called
        /// on each item after its Tag and Checked state are set, so the caller can change it
        /// further. The null entry receives default(T).
        /// </summary>
        public static ContextMenuStrip CreateMenu<T>(IEnumerable<T> items, MenuItemHandler<T> iterator, MenuItemHandler<T> clickHandler, T selected = default(T), string nullElementText = null)
        {
            var menuItems = new List<ToolStripMenuItem>();

            EventHandler handler = (sender, e) =>
            {
                var item = (ToolStripMenuItem)sender;
                clickHandler(item, item.Tag == null ? default(T) : (T)item.Tag);
            };

            if (!string.IsNullOrEmpty(nullElementText))
            {
                var mi = new ToolStripMenuItem(nullElementText)
                {
                    Checked = selected == null,
                };
                mi.Click += handler;
                if (iterator != null)
                    iterator(mi, default(T));
                menuItems.Add(mi);
            }

            foreach (var item in items)
            {
                var mi = new ToolStripMenuItem(item.ToString())
                {
                    Tag = item
                };
                mi.Click += handler;
                if (selected != null)
                    mi.Checked = selected.Equals(item);

                if (iterator != null)
                    iterator(mi, item);

                menuItems.Add(mi);
            }
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(menuItems.ToArray());
            return menu;
        }

        public static void SelectMenuItem<T>(KryptonContextMenu menu, T item)
        {
            if (menu != null)
                SelectMenuItem(menu.Items, item);
        }

        /// <summary>
        /// Visits only KryptonContextMenuItems groups and ticks each item whose Tag equals the
        /// value, unticking the rest. An untagged item is ticked only when the value is null.
        /// Within a group it stops at the first entry that is not a KryptonContextMenuItem.
        /// </summary>
        public static void SelectMenuItem<T>(KryptonContextMenuCollection menu, T item)
        {
            foreach (var entry in menu)
            {
                if (entry is KryptonContextMenuItems)
                {
                    var items = (KryptonContextMenuItems)entry;
                    for (int i = 0; i < items.Items.Count; i++)
                    {
                        var mi = items.Items[i] as KryptonContextMenuItem;
                        if (mi == null)
                            break;
                        mi.Checked = mi.Tag == null ? item == null : mi.Tag.Equals(item);
                    }
                }
            }
        }

        /// <summary>
        /// Every entry is cast to ToolStripMenuItem, as CreateMenu builds them. Ticking follows the
        /// same Tag rule as the Krypton overload.
        /// </summary>
        public static void SelectMenuItem<T>(ContextMenuStrip menu, T item)
        {
            if (menu != null)
                foreach (var mi in menu.Items)
                {
                    var menuItem = (ToolStripMenuItem)mi;
                    menuItem.Checked = menuItem.Tag == null ? item == null : menuItem.Tag.Equals(item);
                }
        }

        public static void SelectComboBoxItem<T>(KryptonRibbonGroupComboBox comboBox, T item)
        {
            SelectComboBoxItem(comboBox.ComboBox, item);
        }


        /// <summary>
        /// Selects the first entry that Equals the value. If none matches, the selection is
        /// cleared. Every entry is cast to T.
        /// </summary>
        public static void SelectComboBoxItem<T>(KryptonComboBox comboBox, T item)
        {
            foreach (T entry in comboBox.Items)
            {
                if (entry.Equals(item))
                {
                    comboBox.SelectedItem = entry;
                    return;
                }
            }
            comboBox.SelectedItem = null;
        }

        /// <summary>
        /// Only lines and triple containers supply items. Of those, only buttons, combo boxes and
        /// the buttons and colour buttons inside clusters are switched, and any other item type is
        /// left as it is.
        /// </summary>
        public static void SetRibbonGroupEnabled(KryptonRibbonGroup group, bool value)
        {
            var items = new List<KryptonRibbonGroupItem>();

            foreach (KryptonRibbonGroupContainer container in group.Items)
            {
                if (container is KryptonRibbonGroupLines)
                {
                    items.AddRange(((KryptonRibbonGroupLines)container).Items);
                }
                if (container is KryptonRibbonGroupTriple)
                {
                    items.AddRange(((KryptonRibbonGroupTriple)container).Items);
                }
            }

            foreach (var item in items)
            {
                if (item is KryptonRibbonGroupButton)
                    ((KryptonRibbonGroupButton)item).Enabled = value;
                else if (item is KryptonRibbonGroupComboBox)
                    ((KryptonRibbonGroupComboBox)item).Enabled = value;
                else if (item is KryptonRibbonGroupCluster)
                {
                    foreach (var clusterItem in ((KryptonRibbonGroupCluster)item).Items)
                    {
                        if (clusterItem is KryptonRibbonGroupClusterButton)
                            ((KryptonRibbonGroupClusterButton)clusterItem).Enabled = value;
                        else if (clusterItem is KryptonRibbonGroupClusterColorButton)
                            ((KryptonRibbonGroupClusterColorButton)clusterItem).Enabled = value;
                    }
                }
            }
        }
    }
}
