/*
 * Shows a button labelled D; if the user confirms with OK it disposes its parent node, and Cancel
 * leaves the node alone.
 */
using System;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    class DeleteNodeNR : NodeControl
    {
        public DeleteNodeNR()
        {
            Text = "D";
        }

        protected override void OnClick(EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Delete Node", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
                Parent.Dispose();
        }
    }
}
