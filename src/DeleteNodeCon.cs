/*
 * A node control labelled "D" that disposes its parent control, the node it sits on, once the user
 * confirms with OK.
 */
using System;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    class DeleteNodeCon : NodeControl
    {
        private NodeProperties NP;
        public DeleteNodeCon(NodeProperties NP)
        {
            this.NP = NP;
            Text = "D";
        }

        protected override void OnClick(EventArgs e)
        {
            // Base click handling runs before the prompt, so it happens even when the user
            // cancels.
            base.OnClick(e);

            if (System.Windows.Forms.MessageBox.Show("Are you sure?", "Delete Node", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
            {
                Parent.Dispose();
            }
        }
    }
}
