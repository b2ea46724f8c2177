/*
 * Keeps one pen, black and 3 pixels wide unless one is supplied or set through DrawingPen, and
 * strokes an open line through the given points; a caller closes a shape by repeating the first
 * point.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SimpleFlowDesigner
{
    public class NodeOutLine
    {
        private Pen ThePen;

        public NodeOutLine()
        {
            ThePen = new Pen(Color.Black, 3);
        }

        public NodeOutLine(Pen ThePen)
        {
            this.ThePen = ThePen;
        }

        public void DrawOutLine(Graphics g, Point[] p)
        {
            using (GraphicsPath Path = new GraphicsPath())
            {
                Path.AddLines(p);
                g.DrawPath(ThePen, Path);
            }
        }

        public Pen DrawingPen
        {
            get
            {
                return ThePen;
            }
            set
            {
                ThePen = value;
            }
        }
    }
}
