#region Using directives

using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using System;
using System.Windows.Forms;

#endregion

namespace Chuletas.UI
{
    internal partial class PrintWarning : BaseForm
    {
        #region Constructor

        //----------------------------------------------------------------------
        /// <summary>
        /// Initialize a new instance.
        /// </summary>
        public PrintWarning()
        {
            // Builds the controls; the buttons also carry OK and Cancel as their own DialogResult
            // values.
            InitializeComponent();
        }
        #endregion

        #region Events

        //----------------------------------------------------------------------
        /// <summary>
        /// Handle the button click event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        void bAccept_Click(object sender, EventArgs e)
        {
            // OK is the value the caller of ShowDialog reads as confirmation to go ahead.
            DialogResult = System.Windows.Forms.DialogResult.OK;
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
            // Cancel is read as declining, the same as closing the window.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
