#region Using directives

using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Workspace;

#endregion

namespace Chuletas.UI
{
    internal partial class Table : BaseForm
    {
        private readonly DocumentWorkspace _workspace;
        
        #region Constructor

        //----------------------------------------------------------------------
        /// <summary>
        /// Initialize a new instance.
        /// </summary>
        public Table(DocumentWorkspace workspace)
        {
            InitializeComponent();
            _workspace = workspace;
            
            // Preselects a 5 by 5 grid within the 10 by 10 maximum set in the designer.
            tableSize.SelectedSize = new System.Drawing.Size(5, 5);
        }
        #endregion

        #region Events

        private void TableSizeChanged(object sender, EventArgs e)
        {
            // Width comes first, so width 3 and height 4 show as "3x4".
            labelTableSize.Text = tableSize.SelectedSize.Width + "x" + tableSize.SelectedSize.Height;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Handle the button click event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        void bAccept_Click(object sender, EventArgs e)
        {
            // Inserts into the editor that is current when Accept is clicked, with the chosen
            // size, title, header flag and border colour, then closes without setting a
            // DialogResult.
            _workspace.CurrentEditor.InsertTable(tableSize.SelectedSize, tableTitle.Text, cCreateHeader.Checked, bBorderColor.SelectedColor, false);
            Close();
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Handle the button click event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
