/*
 * Gives each resizeable node a NodeResize handle and keeps it in the bottom-right corner, inset by
 * half of InterButtonBuffer, after every size change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SimpleFlowDesigner
{
    public abstract class ResizeableNode : NodeBase
    {
        private NodeResize NR = new NodeResize();

        public ResizeableNode()
        {
            SizeChanged += new EventHandler(ResizableNode_SizeChanged);
            Controls.Add(NR);
            // Raises SizeChanged once so the handle is placed before any user resize.
            Width += 1;
        }

        private void ResizableNode_SizeChanged(object sender, EventArgs e)
        {
            int DividedBB = ProcessObject.InterButtonBuffer / 2;
            NR.Location = new Point(Width - NR.Width - DividedBB, Height - NR.Height - DividedBB);
        }
    }
}
