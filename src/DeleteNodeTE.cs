/*
 * A "D" node control that, after an OK confirmation, tells its TextEdit control the node is
 * closing and then disposes the node.
 */
using System;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    class DeleteNodeTE : NodeControl
    {
        private TextEdit TE;
        public DeleteNodeTE(TextEdit TE)
        {
            this.TE = TE;
            Text = "D";
        }

        protected override void OnClick(EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure?", "Delete Node", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
            {
                // This must run before the dispose. If the shared editor form is editing this
                // node, it is switched out of its updatable state.
                TE.ParentClosing();
                Parent.Dispose();
            }
        }
    }
}
