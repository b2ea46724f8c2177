/*
 * A node control labelled "S" that asks its parent to resize its document. The parent must be a
 * PreDefinedProcessNode or the cast throws.
 */
using System;

namespace SimpleFlowDesigner
{
    class NodeDocResize : NodeControl
    {
        public NodeDocResize()
        {
            Text = "S";
        }

        protected override void OnClick(EventArgs e)
        {
            ((PreDefinedProcessNode)(base.Parent)).ResizeDocument();
        }
    }
}
