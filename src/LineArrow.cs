/*
 * Draws a connector's line and an optional arrowhead onto a Graphics that the owning Connector
 * passes to Refresh. Two settings rebind delegates. SetOrientation picks the horizontal or
 * vertical line and end routines. The ArrowState setter decides whether Draw paints the line alone
 * or the line plus one end arrow. The parent's TheAllowedDrawingHeight is the line's length, and
 * half its TheAllowedDrawingWidth is the offset across. Changing the state, the orientation or the
 * pen repaints the parent.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SimpleFlowDesigner
{
    class LineArrow
    {
        private delegate void Gr(Graphics g);
        private Gr Draw;
        private Gr DrawLine;
        private Gr DrawArrow;
        private Gr DrawBottomOrRight;
        private Gr DrawTopOrLeft;
        private Pen ThePen = new Pen(Color.Black, 3);
        private static int ArrowBranchLength = 10;
        private Connector Parent;
        private ArrowStates AS;
        private bool isHorisontal = true;

        public LineArrow(Connector Parent)
        {
            // Must be set first, because SetOrientation reaches Parent.Refresh through the
            // ArrowState setter.
            this.Parent = Parent;
            AS = ArrowStates.None;
            Draw = DrawLineOnly;
            SetOrientation();
        }

        public ArrowStates ArrowState
        {
            get
            {
                return AS;
            }
            set
            {
                AS = value;

                switch (AS)
                {
                    // DrawArrow takes the end routine that SetOrientation last bound, so the arrow
                    // follows the current axis.
                    case ArrowStates.BottomOrRight:
                        DrawArrow = DrawBottomOrRight;
                        Draw = DrawArrowAndLine;
                        break;
                    // None leaves DrawArrow as it was; Draw simply stops calling it.
                    case ArrowStates.None:
                        Draw = DrawLineOnly;
                        break;
                    case ArrowStates.TopOrLeft:
                        DrawArrow = DrawTopOrLeft;
                        Draw = DrawArrowAndLine;
                        break;
                }

                Parent.Refresh();
            }
        }

        public bool Horisontal
        {
            get
            {
                return isHorisontal;
            }
            set
            {
                isHorisontal = value;
                SetOrientation();
            }
        }

        private void SetOrientation()
        {
            if (!isHorisontal)
            {
                DrawLine = NoArrowV;
                DrawBottomOrRight = BottomArrow;
                DrawTopOrLeft = TopArrow;
            }
            else
            {
                DrawLine = NoArrowH;
                DrawBottomOrRight = RightArrow;
                DrawTopOrLeft = LeftArrow;
            }

            // Re-runs the ArrowState setter so DrawArrow is rebound to the new axis's routine;
            // without this, a horizontal arrow would remain after switching to vertical.
            ArrowState = ArrowState;
            Parent.Refresh();
        }

        public void Refresh(Graphics g)
        {
            Draw(g);
        }

        private void NoArrowH(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            // Example: width 20 and height 100 give Mid 10 and a line from (0,10) to (100,10).
            g.DrawLine(ThePen, 0, Mid, Parent.TheAllowedDrawingHeight, Mid);
        }

        private void NoArrowV(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            g.DrawLine(ThePen, Mid, 0, Mid, Parent.TheAllowedDrawingHeight);
        }

        private void LeftArrow(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            // Both branches start at the tip (0, Mid) and run ArrowBranchLength across and up or
            // down, forming a 45-degree V.
            g.DrawLine(ThePen, 0, Mid, ArrowBranchLength, Mid - ArrowBranchLength);
            g.DrawLine(ThePen, 0, Mid, ArrowBranchLength, Mid + ArrowBranchLength);
        }

        private void TopArrow(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            g.DrawLine(ThePen, Mid, 0, Mid - ArrowBranchLength, ArrowBranchLength);
            g.DrawLine(ThePen, Mid, 0, Mid + ArrowBranchLength, ArrowBranchLength);
        }

        private void RightArrow(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            // The tip sits at the far end; with height 100 and Mid 10 the branches reach (90,0)
            // and (90,20).
            g.DrawLine(ThePen, Parent.TheAllowedDrawingHeight, Mid, Parent.TheAllowedDrawingHeight - ArrowBranchLength, Mid - ArrowBranchLength);
            g.DrawLine(ThePen, Parent.TheAllowedDrawingHeight, Mid, Parent.TheAllowedDrawingHeight - ArrowBranchLength, Mid + ArrowBranchLength);
        }

        private void BottomArrow(Graphics g)
        {
            int Mid = Origin(Parent.TheAllowedDrawingWidth);

            g.DrawLine(ThePen, Mid, Parent.TheAllowedDrawingHeight, Mid - ArrowBranchLength, Parent.TheAllowedDrawingHeight - ArrowBranchLength);
            g.DrawLine(ThePen, Mid, Parent.TheAllowedDrawingHeight, Mid + ArrowBranchLength, Parent.TheAllowedDrawingHeight - ArrowBranchLength);
        }

        private int Origin(int PointEnd)
        {
            return PointEnd / 2;
        }

        private void DrawLineOnly(Graphics g)
        {
            DrawLine(g);
        }

        private void DrawArrowAndLine(Graphics g)
        {
            // The line is drawn first, so the arrowhead paints over it.
            DrawLine(g);
            DrawArrow(g);
        }

        public Pen Pen
        {
            get
            {
                return ThePen;
            }
            set
            {
                ThePen = value;
                Parent.Refresh();
            }
        }
    }
}
