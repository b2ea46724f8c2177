/*
 * A "+" button that drags its parent node. Mouse down records the pointer position and attaches a
 * move handler. Each move shifts the parent by the pointer's change and stores the new position.
 * Mouse up detaches the handler and has the parent check its document bounds. Positions are
 * measured in the parent's container, because the button moves along with the parent during the
 * drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// Drag button to move ProcessObject
    /// </summary>
    public class NodeMove : NodeControl
    {
        /// <summary>
        /// The last pointer position, in the coordinates of the parent's container.
        /// </summary>
        protected int LastPosX;
        protected int LastPosY;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NodeMove()
        {
            Text = "+";
        }
        #region OnMethods

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Detaching here ends the drag. The parent then checks, through TestIfOutOfDocBounds,
            // whether it has left the document.
            this.MouseMove -= new MouseEventHandler(NodeMove_MouseMove);
            ((ProcessObject)this.Parent).TestIfOutOfDocBounds();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // The handler is attached only while the button is pressed, which pairs with the
            // detach in OnMouseUp.
            this.MouseMove += new MouseEventHandler(NodeMove_MouseMove);
            LastPosX = CurrentXPosInPanel(mevent);
            LastPosY = CurrentYPosInPanel(mevent);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// For example, with the last X at 108 and a current X of 118, a parent at X 100 moves to
        /// 110. The next current position then already includes the new parent location.
        /// </summary>
        protected virtual void NodeMove_MouseMove(object sender, MouseEventArgs e)
        {
            int NewPosX;
            int NewPosY;


            // Get Current Position relitive to panel
            int currntPosX = CurrentXPosInPanel(e);
            int currntPosY = CurrentYPosInPanel(e);

            // Get relitive position change on panel
            NewPosX = this.Parent.Location.X + (currntPosX - LastPosX);
            NewPosY = this.Parent.Location.Y + (currntPosY - LastPosY);
            this.Parent.Location = new Point(NewPosX, NewPosY);

            // Save Last Postion
            SetLastPosition(ref currntPosX, ref currntPosY);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The values are passed by ref but only read.
        /// </summary>
        protected void SetLastPosition(ref int PosXInPN, ref int PosYInPN)
        {
            LastPosX = PosXInPN;
            LastPosY = PosYInPN;
        }

        #endregion

        #region Private Methods

        private int CurrentXPosInPanel(MouseEventArgs e)
        {
            // The parent location plus the button location plus the mouse offset gives the pointer
            // in container coordinates. For example, a parent at 100, a button at 5 and a mouse at
            // 3 give 108.
            return this.Parent.Location.X + this.Location.X + e.X;
        }

        private int CurrentYPosInPanel(MouseEventArgs e)
        {
            return this.Parent.Location.Y + this.Location.Y + e.Y;
        }

        #endregion
    }
}
