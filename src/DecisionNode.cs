/*
 * A diamond-shaped decision node built on EditableTextNode. Painting computes the four side
 * midpoints from the current size, inset by InteriorPadding, and passes them to NO.DrawOutLine
 * before the base paint runs. LoadDecisionNode restores size and location through LoadNode, then
 * sets the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    class DecisionNode : EditableTextNode
    {
        #region Initailise

        #region Constructor

        public DecisionNode()
            : base()
        {
            Initalise();
        }
        #endregion

        #region Load

        public void LoadDecisionNode(string NewWidth, string NewHeight, string LocationX, string LocationY, string NewText)
        {
            LoadNode(NewWidth, NewHeight, LocationX, LocationY);
            Text = NewText;
        }
        #endregion

        #region Private init Methods

        private void Initalise()
        {
            this.Name = "DecisionNode";
            // The minimum size is the size the base constructor left, so the node can never shrink
            // below its starting size.
            this.MinimumSize = this.Size;
            Text = "DecisionNode";
        }
        #endregion
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gra = e.Graphics;

            // The outline is drawn before base.OnPaint, which then paints over it.
            NO.DrawOutLine(gra, UpdatePoints());

            base.OnPaint(e);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The closing point repeats the first. For example, with a 100x60 node and padding p, the
        /// points are (50,p), (100-p,30), (50,60-p), (p,30), (50,p).
        /// </summary>
        private Point[] UpdatePoints()
        {
            int HalfHeight = HalfDimention(this.Height);
            int HalfWidth = HalfDimention(this.Width);
            Point[] points =
                {
                    new Point(HalfWidth, InteriorPadding),
                    new Point(this.Width - InteriorPadding, HalfHeight),

                    new Point(HalfWidth, this.Height - InteriorPadding),
                    
                    new Point(InteriorPadding, HalfHeight),

                    new Point(HalfWidth, InteriorPadding),
                };

            return points;
        }

        private int HalfDimention(int Dimention)
        {
            // Integer division truncates, so an odd size such as 75 gives 37.
            return Dimention / 2;
        }
        #endregion
    }
}
