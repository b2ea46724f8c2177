using System.Windows.Forms;
using System.Drawing;

namespace SimpleFlowDesigner
{
    internal class NodeOutLine
    {
        private Pen peng;

        internal NodeOutLine()
        {
            peng = new Pen(Color.Black, 3);
        }

        internal Pen DrawingPen
        {
            get { return peng; }
        }

        /// <summary>
        /// Points must hold at least five entries; four segments join 0-1-2-3-4, so repeating the
        /// first point as the last closes the shape.
        /// </summary>
        internal void DrawOutLine(Graphics Gp, Point[] Points)
        {
            Gp.DrawLine(peng, Points[0], Points[1]);
            Gp.DrawLine(peng, Points[1], Points[2]);
            Gp.DrawLine(peng, Points[2], Points[3]);
            Gp.DrawLine(peng, Points[3], Points[4]);
        }

    }
}
