using System.Windows.Forms;
using System.Drawing;

namespace SimpleFlowDesigner
{
    class ProcessNode : EditableTextNode
    {
        public ProcessNode()
        {
            Initalise();
        }

        public void LoadProcessNode(string NewWidth, string NewHeight, string LocationX, string LocationY, string NewText)
        {
            // Text is set after LoadNode so it is the last value applied.
            LoadNode(NewWidth, NewHeight, LocationX, LocationY);
            Text = NewText;
        }

        private void Initalise()
        {
            Name = "ProcessNode";
            // The size at this point becomes the minimum, so the node can never be shrunk below
            // its initial size.
            MinimumSize = Size;
            Text = "ProcessNode";
        }

        private Point[] UpdatePoints()
        {
            // The rectangle is inset by InteriorPadding. The fifth point repeats the first to
            // close the outline, since AddLines leaves the path open. With 100x60 and padding 5:
            // (5,5), (95,5), (95,55), (5,55), (5,5).
            Point[] P = { new Point(InteriorPadding, InteriorPadding),
                            new Point(Width - InteriorPadding, InteriorPadding),
                            new Point(Width - InteriorPadding, Height - InteriorPadding),
                            new Point(InteriorPadding, Height - InteriorPadding),
                            new Point(InteriorPadding, InteriorPadding)};

            return P;
        }

        /// <summary>
        /// Overridden, according to the shape of the node, this process is comparatively simple compared with other node types, simply a rectangle with a pen on the TheNO
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            NO.DrawOutLine(g, UpdatePoints());
        }
    }
}
