/*
 * A rounded terminal node: two horizontal lines joined by curved ends, with the label centred. A
 * static flag shared by all instances names the first node created "Start" and every later one
 * "End" until CompletedTNodeCreation clears it. The constructor halves the inherited height and
 * fixes that as the minimum size. Each resize recomputes the end positions, a quarter of the width
 * in from each side, and recentres the label. ProfileMe saves the node as an element named after
 * it, carrying the attributes from ProfilePONode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;

namespace SimpleFlowDesigner
{
    class TerminalNode : NodeBase, ISaveMyself
    {
        #region Glocal Data
        /// <summary>
        /// This flag is static, so one value is shared by every TerminalNode in the process.
        /// </summary>
        private static bool StartCreated = false;
        #endregion

        #region Initalisation

        private int XLeft;
        private int XRight;
        private Pen ForePen;

        public TerminalNode() : base()
        {

            // First Created is START ELSE
            if (StartCreated == false)
            {
                Text = "Start";
                StartCreated = true;
            }
            else
            {
                Text = "End";
            }

            NoBaseSizeChanged();
            // The handler is subscribed before the height is halved, so the halving raises Resize
            // and sets XLeft and XRight before the first paint. This holds as long as halving
            // actually changes the height.
            this.Resize += new EventHandler(TerminalNode_Resize);
            this.Height /= 2; // RESIZE HEIGHT
            // The minimum size is taken after halving, so the node can never return to the full
            // inherited height.
            this.MinimumSize = this.Size;

            HAllignlbl();

            // The pen takes ForeColor once, here. Changing ForeColor later does not change the
            // outline colour.
            ForePen = new Pen(this.ForeColor, 3);
            this.Name = "TerminalNode";
        }

        /// <summary>
        /// Clearing the flag makes the next TerminalNode created a "Start" node again.
        /// </summary>
        public void CompletedTNodeCreation()
        {
            StartCreated = false;
        }

        /// <summary>
        /// The outline pen is released with the node.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The pen is disposed only on an explicit dispose, not during finalisation.
            if (disposing)
                ForePen.Dispose();
            base.Dispose(disposing);
        }

        #region ISaveMyself Members

        /// <summary>
        /// The element holds only the attributes ProfilePONode returns, added in the order they
        /// come.
        /// </summary>
        public XElement ProfileMe()
        {
            List<XAttribute> Profiled = ProfilePONode();
            XElement FinalisedProfile = new XElement(this.Name);

            foreach (XAttribute a in Profiled)
                FinalisedProfile.Add(a);

            return FinalisedProfile;
        }
        #endregion

        #endregion

        #region Event Handlers

        private void TerminalNode_Resize(object sender, EventArgs e)
        {
            UpdateLeftRightPoints();
            HAllignlbl();
        }

        #endregion

        #region Private Methods

        private void HAllignlbl()
        {
            // For example, a width of 100 and a label width of 40 put the label at X 30. The
            // height is centred the same way.
            lblPocText.Location = new Point(this.Width / 2 - lblPocText.Width / 2, this.Height / 2 - lblPocText.Height / 2);
        }


        private void UpdateLeftRightPoints()
        {
            // For example, a width of 120 gives XLeft 30 and XRight 90.
            XLeft = this.Width / 4;
            XRight = this.Width - XLeft;
        }

        private Point[] UpdateLeftCurvePoints()
        {
            // The middle point lies halfway between the padding and XLeft. For example, padding 5
            // and XLeft 30 give X 17, so the curve bulges left.
            Point[] points =

                {

                    new Point(XLeft, InteriorPadding),

                    new Point((InteriorPadding + XLeft)/2, this.Height / 2),

                    new Point(XLeft, this.Height - InteriorPadding)
                };

            return points;
        }

        private Point[] UpdateRightCurvePoints()
        {

            // The right middle point mirrors the left one using XLeft. For example, a width of 120
            // with padding 5 gives 120 - 17 = 103.
            Point[] points =
                                            {

                    new Point(XRight, InteriorPadding),

                    new Point(this.Width - (InteriorPadding + XLeft) / 2, this.Height / 2),

                    new Point(XRight, this.Height - InteriorPadding)
                };

            return points;
        }
        #endregion

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics gra = e.Graphics;

            // Draw Lines
            gra.DrawLine(ForePen, new Point(XLeft, InteriorPadding), new Point(XRight, InteriorPadding));
            // The top and bottom lines span only from XLeft to XRight; the curved ends close the
            // shape.
            gra.DrawLine(ForePen, new Point(XLeft, this.Height - InteriorPadding), new Point(XRight, this.Height - InteriorPadding));

            // The curve starts at offset 0 and covers 2 segments, passing through all three points
            // with a tension of 0.6.
            gra.DrawCurve(ForePen, UpdateLeftCurvePoints(), 0, 2, 0.6F);
            gra.DrawCurve(ForePen, UpdateRightCurvePoints(), 0, 2, 0.6F);
        }
        #endregion
    }
}
