/*
 * Provides a drag handle that lengthens or shortens its parent Connector. Pressing the mouse
 * attaches a move handler and records the pointer position. Each move adds the change since the
 * last event to the parent's TheAllowedDrawingHeight unless the result falls below TheMinSize.
 * Releasing detaches the handler and asks the parent to fit within its bounds. CurrentlyHorisontal
 * swaps three delegates together, so painting and dragging use the same axis.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SimpleFlowDesigner
{
    class ConnectorResize : NodeControl
    {
        /// <summary>
        /// Shared by all instances and filled once by SetPoints, so every handle draws the first
        /// instance's 20-by-20 geometry.
        /// </summary>
        private static GraphicsPath LeftArrow = new GraphicsPath();
        private static GraphicsPath RightArrow = new GraphicsPath();
        private static GraphicsPath UpArrow = new GraphicsPath();
        private static GraphicsPath DownArrow = new GraphicsPath();
        private static bool PointsSet = false;
        private delegate void CurrentPosInPanel(MouseEventArgs e);
        private delegate void SetHorisontalOrVertical();
        private delegate void Gr(Graphics g);
        private delegate void NewParentSize(ref int PosXInPN, ref int PosYInPN);
        private delegate int TheCurrentPosInPanel(MouseEventArgs e);
        private Gr DrawArrow;
        private CurrentPosInPanel SetLastPostition;
        private CurrentPosInPanel GrowShrink;
        protected int LastPosX;
        protected int LastPosY;
        private bool Horisontal;
        /// <summary>
        /// Takes ForeColor once at construction; later ForeColor changes do not alter the arrow
        /// fill.
        /// </summary>
        private SolidBrush B;

        public ConnectorResize()
        {
            this.BackColor = SystemColors.Window;
            B = new SolidBrush(this.ForeColor);
            this.Size = new Size(20, 20);

            // This assigns DrawArrow, GrowShrink and SetLastPostition; if they were left null,
            // OnPaint and OnMouseDown would throw.
            CurrentlyHorisontal = true;

            SetPoints();
        }

        private void SetPoints()
        {
            if (!PointsSet)
            {
                int Half_width = HalfOf(Width);
                int Half_height = HalfOf(Height);

                // With Width and Height of 20 the halves are 10, so the left triangle is (9,0),
                // (1,10), (10,20) and the right mirrors it from (11,0); FillPath closes each
                // figure.
                Point[] left = new Point[3] { new Point(Half_width - 1, 0), new Point(1, Half_height), new Point(Half_width, Height) },
                        right = new Point[3] { new Point(Half_width + 1, 0), new Point(Width, Half_height), new Point(Half_width, Height) },
                        up = new Point[3] { new Point(0, Half_height - 1), new Point(Half_width, 0), new Point(Width, Half_height) },
                        down = new Point[3] { new Point(0, Half_height + 1), new Point(Half_width, Height), new Point(Width, Half_height) };

                LeftArrow.AddLines(left);
                RightArrow.AddLines(right);
                UpArrow.AddLines(up);
                DownArrow.AddLines(down);

                PointsSet = true;
            }
        }

        private static int HalfOf(int ToBeHalved)
        {
            return ToBeHalved / 2;
        }

        public bool CurrentlyHorisontal
        {
            get
            {
                return Horisontal;
            }
            set
            {
                if (value)
                {
                    GrowShrink = GrowShrinkX;
                    SetLastPostition = SetLastPositionX;
                    DrawArrow = LeftRightArrows;
                }

                else
                {
                    GrowShrink = GrowShrinkY;
                    SetLastPostition = SetLastPositionY;
                    DrawArrow = TopBottomArrows;
                }

                Horisontal = value;

                Refresh();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Removing an equal delegate detaches the handler added in OnMouseDown, which ends the
            // drag; the parent must also implement IHideShowChildren or the cast that follows
            // throws.
            MouseMove -= new MouseEventHandler(ConnectorResize_MouseMove);
            
            ((IHideShowChildren)Parent).SetSizeInParentBounds();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            MouseMove += new MouseEventHandler(ConnectorResize_MouseMove);

            // Records the press position on the active axis so the first move measures its change
            // from here.
            SetLastPostition(mevent);
        }

        private void SetLastPositionX(MouseEventArgs e)
        {
            LastPosX = CurrentXPosInPanel(e);
        }

        private void SetLastPositionY(MouseEventArgs e)
        {
            LastPosY = CurrentYPosInPanel(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            DrawArrow(pevent.Graphics);
        }

        protected void ConnectorResize_MouseMove(object sender, MouseEventArgs e)
        {
            GrowShrink(e);
        }

        private void GrowShrinkX(MouseEventArgs e)
        {
            Connector Cnnctr = (Connector)Parent;

            int posXInPN;

            // Example: LastPosX 135 and a move to 145 add 10, so a TheAllowedDrawingHeight of 80
            // becomes 90 if TheMinSize allows it.
            RetainMousePosition(Cnnctr, out posXInPN, ref LastPosX, CurrentXPosInPanel, e);

            // Advances even when the change was rejected, so the next change is measured from this
            // event and rejected movement is not carried over.
            SetLastPosition(ref LastPosX, ref posXInPN);
        }

        private void GrowShrinkY(MouseEventArgs e)
        {
            Connector Cnnctr = (Connector)Parent;

            int posYInPN;

            RetainMousePosition(Cnnctr, out posYInPN, ref LastPosY, CurrentYPosInPanel, e);

            SetLastPosition(ref LastPosY, ref posYInPN);
        }

        protected void SetLastPosition(ref int LastPos, ref int PosInPN)
        {
            LastPos = PosInPN;
        }

        private void RetainMousePosition(Connector TheParent, out int PosInPN, ref int LastPos, TheCurrentPosInPanel CurrentPos, MouseEventArgs e)
        {
            PosInPN = CurrentPos(e);

            // Both axes adjust TheAllowedDrawingHeight, which LineArrow uses as the line's length.
            int Dimension = TheParent.TheAllowedDrawingHeight + (PosInPN - LastPos);

            // A result below TheMinSize leaves the parent unchanged; a result equal to it is
            // accepted.
            if (Dimension < TheParent.TheMinSize){ }
            else
            {
                TheParent.TheAllowedDrawingHeight = Dimension;
                Parent.Refresh();
            }
        }

        private void LeftRightArrows(Graphics g)
        {
            g.FillPath(B, LeftArrow);
            g.FillPath(B, RightArrow);
        }

        private void TopBottomArrows(Graphics g)
        {
            g.FillPath(B, UpArrow);
            g.FillPath(B, DownArrow);
        }

        private int CurrentXPosInPanel(MouseEventArgs e)
        {
            // Adds the parent's and this control's offsets to the local X, giving positions in the
            // connector container's coordinates, e.g. 100 + 30 + 5 = 135.
            return (Parent.Location.X + Location.X + e.X);
        }

        private int CurrentYPosInPanel(MouseEventArgs e)
        {
            return (Parent.Location.Y + Location.Y + e.Y);
        }
    }
}
