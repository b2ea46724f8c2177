/*
 * A slanted four-sided input/output node built on EditableTextNode. At construction it fixes the
 * minimum size, takes a tenth of the width as the slant offset and adds one pixel of height.
 * Painting runs the base paint first, then passes the four corners, closed by repeating the first,
 * to NO.DrawOutLine. LoadInputOutPutNode restores the geometry through LoadNode, then sets the
 * text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    class InputOutPutNode : EditableTextNode
    {
        #region Initialisation

        /// <summary>
        /// This is the horizontal slant offset. It is set only in SetDimentions, which only
        /// Initalise calls, so it keeps its construction-time value after later resizes.
        /// </summary>
        protected int InclineOutcline;

        #region Constructor

        public InputOutPutNode()
            : base()
        {
            Initalise();
        }
        #endregion

        #region Load

        public void LoadInputOutPutNode(string NewWidth, string NewHeight, string LocationX, string LocationY, string NewText)
        {
            LoadNode(NewWidth, NewHeight, LocationX, LocationY);
            Text = NewText;
        }
        #endregion

        #region Private Init(ialisation) Methods

        private void Initalise()
        {
            this.Name = "InputOutPutNode";
            // The minimum size is fixed before the extra pixel of height is added.
            this.MinimumSize = this.Size;

            SetDimentions();
            this.Height += 1; // This has to be done because the NO.DrawOutline circles the screen at 0 (Left)

            Text = "InputOutPutNode";
        }

        protected void SetDimentions()
        {
            // Integer division applies. For example, a width of 120 gives an offset of 12, and a
            // width of 125 also gives 12.
            InclineOutcline = Width / 10;
        }
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// The top edge runs from the offset to the right padding. The bottom edge runs from the
        /// left padding to Width minus the offset minus the padding, which gives the sides their
        /// slant.
        /// </summary>
        private Point[] UpdatePoints()
        {
            Point[] points =

                {
                    new Point(InclineOutcline, InteriorPadding),
                    new Point(this.Width - InteriorPadding, InteriorPadding),
                    new Point(this.Width - InclineOutcline - InteriorPadding, this.Height - InteriorPadding),
                    
                    new Point(InteriorPadding, this.Height - InteriorPadding),

                    new Point(InclineOutcline, InteriorPadding)
                };

            return points;
        }
        #endregion

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            // The outline is drawn after the base paint, so it sits on top.
            base.OnPaint(e);

            Graphics gra = e.Graphics;

            NO.DrawOutLine(gra, UpdatePoints());
        }
        #endregion
    }
}
