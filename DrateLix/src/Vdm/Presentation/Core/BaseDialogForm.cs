using System;
using System.Windows.Forms;

namespace Dratara.Vdm.Presentation.Core
{
    /// <summary>
    /// Base of the program's dialogs: sets the texts, then fills the controls when the form loads
    /// </summary>
    public class BaseDialogForm : Form
    {
        private Form _waitDialog;

        /// <summary>
        /// Sets the texts of the form from its resources
        /// </summary>
        public virtual void UpdateResource()
        {
        }

        /// <summary>
        /// Fills the controls with data
        /// </summary>
        protected virtual void FillControls()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FillControls reads the texts that UpdateResource sets, so the texts come first.
            UpdateResource();
            FillControls();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Mono's Form leaves the children of an AutoSize form where they were when its size is
            // set by the code, so they are laid out here too.
            if (AutoSize)
            {
                LayoutEngine.Layout(this, levent);
            }
        }

        /// <summary>
        /// Shows a small modeless window with the caption while the dialog works
        /// </summary>
        protected void ShowWaitDialog(string caption, string title)
        {
            HideWaitDialog();
            _waitDialog = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterParent,
                ShowInTaskbar = false,
                ClientSize = new System.Drawing.Size(260, 50)
            };
            _waitDialog.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            _waitDialog.Show(this);
            _waitDialog.Refresh();
        }

        /// <summary>
        /// Closes the window shown by ShowWaitDialog
        /// </summary>
        protected void HideWaitDialog()
        {
            if (_waitDialog != null)
            {
                _waitDialog.Close();
                _waitDialog = null;
            }
        }
    }
}
