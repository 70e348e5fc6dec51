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
        /// Runs the delegate on the control's thread. It is skipped entirely when the control has
        /// no handle or is already disposed.
        /// </summary>
        public static void UpdateUI(Control c, Action @delegate)
        {
            if (c.IsHandleCreated && !c.IsDisposed)
            {
                if (c.InvokeRequired)
                {
                    c.Invoke(@delegate);
                }
                else
                {
                    @delegate();
                }
            }
        }

        public static KryptonContextMenuItems CreateKryptonMenuItems<T>(IEnumerable<T> items, KryptonMenuItemHandler<T> clickHandler, T selected = default(T), string nullElementText = null)
        {
            EventHandler itemClick = (sender, e) =>
            {
                var b = (KryptonContextMenuItem)sender;
                // Each item carries its value in Tag; the null entry has no Tag, so its handler
                // gets default(T).
                clickHandler(b, b.Tag == null ? default(T) : (T)b.Tag);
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
                // Without a selection every item stays unchecked instead of being compared.
                if (selected != null)
                    mi.Checked = selected.Equals(item);

                menu.Items.Add(mi);
            }
            return menu;
        }

        public static KryptonContextMenu CreateKryptonMenu<T>(IEnumerable<T> items, KryptonMenuItemHandler<T> clickHandler, T selected = default(T), string caption = null, string nullElementText = null)
        {
            var menu = new KryptonContextMenu();
            if (!string.IsNullOrEmpty(caption))
                menu.Items.Add(new KryptonContextMenuHeading(caption));

            menu.Items.Add(CreateKryptonMenuItems(items, clickHandler, selected, nullElementText));
            return menu;
        }

        public static ContextMenuStrip CreateMenu<T>(IEnumerable<T> items, MenuItemHandler<T> iterator, MenuItemHandler<T> clickHandler, T selected = default(T), string nullElementText = null)
        {
            var menuItems = new List<ToolStripMenuItem>();

            EventHandler handler = (sender, e) =>
            {
                var a = (ToolStripMenuItem)sender;
                clickHandler(a, a.Tag == null ? default(T) : (T)a.Tag);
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

        public static void SelectMenuItem<T>(KryptonContextMenuCollection menu, T item)
        {
            foreach (var p in menu)
            {
                if (p is KryptonContextMenuItems)
                {
                    var items = (KryptonContextMenuItems)p;
                    for (int i = 0; i < items.Items.Count; i++)
                    {
                        var mi = items.Items[i] as KryptonContextMenuItem;
                        // Scanning stops at the first entry that is not a KryptonContextMenuItem,
                        // so items after it keep their checked state.
                        if (mi == null)
                            break;
                        // An item with no Tag is the null entry and is checked only when item is
                        // null.
                        mi.Checked = mi.Tag == null ? item == null : mi.Tag.Equals(item);
                    }
                }
            }
        }

        public static void SelectMenuItem<T>(ContextMenuStrip menu, T item)
        {
            if (menu != null)
                foreach (var mi in menu.Items)
                {
                    // Every entry is cast to ToolStripMenuItem, so the strip must hold only menu
                    // items, for example one built by CreateMenu.
                    var a = (ToolStripMenuItem)mi;
                    a.Checked = a.Tag == null ? item == null : a.Tag.Equals(item);
                }
        }

        public static void SelectComboBoxItem<T>(KryptonRibbonGroupComboBox comboBox, T item)
        {
            SelectComboBoxItem(comboBox.ComboBox, item);
        }


        public static void SelectComboBoxItem<T>(KryptonComboBox comboBox, T item)
        {
            // Every combo entry is cast to T, so the list must hold only T values. With no match
            // the selection is cleared.
            foreach (T p in comboBox.Items)
            {
                if (p.Equals(item))
                {
                    comboBox.SelectedItem = p;
                    return;
                }
            }
            comboBox.SelectedItem = null;
        }

        public static void SetRibbonGroupEnabled(KryptonRibbonGroup group, bool value)
        {
            var items = new List<KryptonRibbonGroupItem>();

            // Only Lines and Triple containers are scanned; items in other container kinds keep
            // their state.
            foreach (KryptonRibbonGroupContainer c in group.Items)
            {
                if (c is KryptonRibbonGroupLines)
                {
                    items.AddRange(((KryptonRibbonGroupLines)c).Items);
                }
                if (c is KryptonRibbonGroupTriple)
                {
                    items.AddRange(((KryptonRibbonGroupTriple)c).Items);
                }
            }

            foreach (var i in items)
            {
                if (i is KryptonRibbonGroupButton)
                    ((KryptonRibbonGroupButton)i).Enabled = value;
                else if (i is KryptonRibbonGroupComboBox)
                    ((KryptonRibbonGroupComboBox)i).Enabled = value;
                else if (i is KryptonRibbonGroupCluster)
                {
                    foreach (var j in ((KryptonRibbonGroupCluster)i).Items)
                    {
                        // Only plain and colour cluster buttons are switched; other item kinds are
                        // left unchanged.
                        if (j is KryptonRibbonGroupClusterButton)
                            ((KryptonRibbonGroupClusterButton)j).Enabled = value;
                        else if (j is KryptonRibbonGroupClusterColorButton)
                            ((KryptonRibbonGroupClusterColorButton)j).Enabled = value;
                    }
                }
            }
        }
    }
}
