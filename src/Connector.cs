/*
 * Lays out and saves a connector control that runs either horizontally or vertically between
 * nodes, with an auto-sized text label, the child controls DN, NM, RN and NP, a resize handle at
 * its far end, and painting left to LA. Orientation lives in delegate fields. SwitchOrientation
 * swaps the orientation setter and the bounds checker, and that setter in turn picks the length
 * and label-placement methods; a further delegate, chosen by label visibility, sets the width of a
 * vertical connector. ProfileMe writes the same seven values, as text, that LoadConnector parses
 * back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// The Connector class is a complicated and lengthy class.
    /// It is used to connect ProcessNodes and represents a DataLink. This Class was previously
    /// one that had two nodes which had to be dragged around and was abandoned design as it had
    /// issues with stability. The current design uses one node to drag around, beginning and
    /// ending nodes cannot be moved, and it will resize its self to "attach" itself to the 
    /// ProcessNodes which will attach automatically.
    /// </summary>
    public class Connector : ProcessObject, IHideShowChildren, ISaveMyself
    {
        private delegate void SetInternalProps();
        /// <summary>
        /// Holds HorisontalOr or VirticalOr; HOrientation, WithLabel and UpdateHorisForm compare it
        /// with those methods to learn the current orientation, so it must always hold one of the
        /// two.
        /// </summary>
        private SetInternalProps SetOr;
        /// <summary>
        /// Set by the orientation setters to HorisontalCtrlLocs or VirticalCtrlLocs, and run
        /// whenever the label's size or the connector's length changes.
        /// </summary>
        private SetInternalProps SetlblResizeAction;
        /// <summary>
        /// WithLabel or NoLabel, chosen by ChangeLabelVisibleState; it only runs while vertical,
        /// where it sets the width and stacks the child controls.
        /// </summary>
        private SetInternalProps SetConHorisWidth;
        /// <summary>
        /// UpdateWidth or UpdateHeight, which apply ConWidth to the axis along the run, for example
        /// when TheAllowedDrawingHeight is set.
        /// </summary>
        private SetInternalProps UpdateDimention;
        /// <summary>
        /// CheckInboundsX or CheckInboundsY; CheckInbounds also compares against it to pick which
        /// dimension to shrink.
        /// </summary>
        private SetInternalProps CheckVirtHorisInBounds;
        private LineArrow LA;
        private DeleteNodeCon DN;
        private NodeMove NM = new NodeMove();
        private RotateNode RN = new RotateNode();
        private NodeProperties NP = new NodeProperties();
        private Label lblNote = new Label();
        private ConnectorResize NMBottomRight = new ConnectorResize();
        private bool AreChildButtonsVisible;
        /// <summary>
        /// Fixed thickness across the run: the height when horizontal and the width when vertical,
        /// unless the label widens it. Static, so every connector shares it.
        /// </summary>
        private static int HHieght = 60;
        /// <summary>
        /// Length along the run in either orientation (width when horizontal, height when
        /// vertical); saved under the ConWidth attribute and cut back by CheckInbounds.
        /// </summary>
        private int ConWidth = 300;
        /// <summary>
        /// Length needed to fit DN, NM, RN and NP in line plus one buffer, recomputed by
        /// SetMinimumSizeX or SetMinimumSizeY and exposed as TheMinSize.
        /// </summary>
        private int ConMinSize;

        public Connector()
        {
            Initalise();
        }

        /// <summary>
        /// Boolean.Parse ignores case, and a malformed value makes Boolean.Parse or int.Parse
        /// throw, leaving the connector partly set because Text is applied first. A vertical load
        /// runs SwitchOrientation, which reads Parent's size, so the connector must already be on
        /// its parent.
        /// </summary>
        public void LoadConnector(String NewText, String NewHorisontial, String NewConWidth, String NewArrowState, String NewLabelVisibleState, String LocationX, String LocationY)
        {
            Text = NewText;
            Boolean NewHorisontialBol = Boolean.Parse(NewHorisontial);
            ConWidth = int.Parse(NewConWidth);
            // The constructor leaves the connector horizontal, so only the vertical case needs a
            // switch; ConWidth is set first because VirticalOr and UpdateHeight take the height
            // from it.
            if (!NewHorisontialBol)
            {
                this.Height = ConWidth;
                SwitchOrientation();
                UpdateHeight();
            }
            else
            {
                this.Width = ConWidth;
                UpdateWidth();
            }
            // Unrecognised text leaves the arrow state as it was; the two cases match the enum
            // names ProfileMe writes through ToString.
            switch (NewArrowState)
            {
                case "BottomOrRight":
                    ArrowState = ArrowStates.BottomOrRight;
                    break;
                case "TopOrLeft":
                    ArrowState = ArrowStates.TopOrLeft;
                    break;
            }
            // A new connector shows its label, so a stored hidden label is hidden as the editor
            // hides it, which also narrows a vertical connector to its line.
            if (!Boolean.Parse(NewLabelVisibleState))
                ChangeLabelVisibleState();
            this.Location = new Point(int.Parse(LocationX),int.Parse(LocationY));
             
            
        }

        /// <summary>
        /// Order matters here: SetOr and SetConHorisWidth are assigned before SetOr runs, and LA is
        /// created only after that first layout, so HorisontalOr must not use LA.
        /// </summary>
        private void Initalise()
        {
            lblNote.AutoSize = true;
            lblNote.Text = "New Link";
            DN = new DeleteNodeCon(NP);

            //Sets up Containers
            this.Controls.Add(DN);
            this.Controls.Add(NM);
            this.Controls.Add(RN);
            this.Controls.Add(NP);
            this.Controls.Add(lblNote);
            this.Controls.Add(NMBottomRight);

            //Sets up each Panel
            SetOr = HorisontalOr; //Sets the Connector to Horisontal intially.
            lblNote.SizeChanged += new EventHandler(lblNote_SizeChanged); //Sets the label the correct position relative to its Parent
            lblNote.BackColor = Color.Transparent;
            SetConHorisWidth = WithLabel; //Sets the panel to the correct dimentions
            // Runs HorisontalOr: height 60, width ConWidth (300), the child controls in a row, and
            // the minimum width set from NP's right edge.
            SetOr(); //sets the Panel to horisontal
            HorisontalCtrlLocs();

            LA = new LineArrow(this);
            // Only assigned, not run: CheckInboundsX reads Parent's width, and a control under
            // construction has no parent yet.
            CheckVirtHorisInBounds = CheckInboundsX;
            lblNote.SizeChanged += new EventHandler(lblNote_SizeChanged); //Sets the label the correct position relative to its Parent

            this.Name = "Connector";

            
        }

        /// <summary>
        /// In a vertical connector ConWidth holds the height, so the one attribute serves both
        /// orientations; the element takes its name from Name, which Initalise sets.
        /// </summary>
        public XElement ProfileMe()
        {
            XElement Profile = new XElement(this.Name);
            
            Profile.Add(new XAttribute("Text", Text));
            
            

            Profile.Add(new XAttribute("Horisontial",HOrientation().ToString()));
            Profile.Add(new XAttribute("ConWidth", ConWidth));
            Profile.Add(new XAttribute("ArrowState", ArrowState.ToString()));
            Profile.Add(new XAttribute("LabelVisibleState", LabelVisibleState));
            Profile.Add(new XAttribute("Location.X", this.Location.X));
            Profile.Add(new XAttribute("Location.Y", this.Location.Y));

            return Profile;
        }

        public ArrowStates ArrowState
        {
            get { return LA.ArrowState; }
            set { LA.ArrowState = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics Gp = e.Graphics;
            
            LA.Refresh(Gp);
        }

        /// <summary>
        /// The label auto-sizes, so setting Text can resize it and fire lblNote_SizeChanged, which
        /// re-places the label and, when vertical, refits the width.
        /// </summary>
        public override string Text
        {
            get { return lblNote.Text; }
            set { lblNote.Text = value; }
        }

        /// <summary>
        /// Switches the orientation of the Connector.
        /// </summary>
        public void SwitchOrientation()
        {
            // Delegate equality compares target and method, so this test tells which setter is
            // current. The setter is swapped before it runs, so WithLabel already sees the new
            // orientation.
            if (SetOr == HorisontalOr) 
            {
                SetOr = VirticalOr;
                CheckVirtHorisInBounds = CheckInboundsY;
                LA.Horisontal = false;
            
            }
            else
            {
                SetOr = HorisontalOr;
                CheckVirtHorisInBounds = CheckInboundsX;
                LA.Horisontal = true;
            }
            // Example: a horizontal 300 by 60 connector becomes 60 wide (wider if the label needs
            // it) and 300 high with its child controls in a column; the bounds check may then
            // shorten it.
            SetOr();
            CheckVirtHorisInBounds();
            this.Refresh();

        }

        public Boolean HOrientation()
        {
            if (SetOr == HorisontalOr)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Cleared before each re-layout so the old axis's minimum cannot block the new dimensions;
        /// a horizontal minimum width would otherwise stop a vertical connector narrowing to 60.
        /// </summary>
        private void ResetMinSize()
        {
            this.MinimumSize = new Size(0, 0);
        }

        private void VirticalOr()
        {
            ResetMinSize();
            // Removing a freshly created delegate works because removal matches by target and
            // method; the handler is added back at the end.
            lblNote.SizeChanged -= new EventHandler(lblNote_SizeChanged);
            this.SuspendLayout();

            UpdateDimention = UpdateHeight;
            SetlblResizeAction = VirticalCtrlLocs;
            // UpdateHeight sets Height from ConWidth and re-places the label only while Height
            // exceeds MinimumSize.Height, which ResetMinSize has just zeroed.
            UpdateDimention();

            SetConHorisWidth(); //sets the Labels position and the Panels dimentions.

            this.ResumeLayout();
            lblNote.SizeChanged += new EventHandler(lblNote_SizeChanged);

            
        }

        private void SetMinimumSizeY()
        {
            // The column of child controls must fit: the minimum height is NP's bottom edge plus
            // one InterButtonBuffer.
            ConMinSize = NP.Location.Y + NP.Height + ProcessObject.InterButtonBuffer * 1;
            this.MinimumSize = new Size(0, ConMinSize);
        }

        private void HorisontalOr()
        {
            ResetMinSize();
            lblNote.SizeChanged -= new EventHandler(lblNote_SizeChanged);
            this.SuspendLayout();
            // Any width WithLabel set while vertical is dropped here, because UpdateWidth
            // overwrites the width with ConWidth.
            this.Height = HHieght;
            UpdateDimention = UpdateWidth;
            SetlblResizeAction = HorisontalCtrlLocs;
            UpdateDimention();
            HorisSetControlsOtherThanlbl();
            
            this.ResumeLayout();
            lblNote.SizeChanged += new EventHandler(lblNote_SizeChanged);


        }

        private void SetMinimumSizeX()
        {
            ConMinSize = NP.Location.X + NP.Width + ProcessObject.InterButtonBuffer*1;
            this.MinimumSize = new Size(ConMinSize, 0);
        }

        private void VirticalCtrlLocs()
        {
            // The label starts one buffer right of the middle of the 60-pixel thickness and is
            // centred along the height; WithLabel then widens the connector to reach the label's
            // right edge.
            lblNote.Location = new Point(HHieght / 2 + ProcessObject.InterButtonBuffer, SetlblPostionInForm(lblNote.Height, this.Height));
        }

        private void VirtSetControlsOtherThanlbl()
        {
            // All four share an x that puts DN's right edge one buffer inside the thickness,
            // forming one column, each control below the last.
            DN.Location = new Point(HHieght - ProcessObject.InterButtonBuffer - DN.Width, ProcessObject.InterButtonBuffer);
            NM.Location = new Point(HHieght - ProcessObject.InterButtonBuffer - DN.Width, DN.Location.Y + NM.Height + ProcessObject.InterButtonBuffer);
            RN.Location = new Point(HHieght - ProcessObject.InterButtonBuffer - DN.Width, NM.Location.Y + DN.Height + ProcessObject.InterButtonBuffer);
            NP.Location = new Point(HHieght - ProcessObject.InterButtonBuffer - DN.Width, RN.Location.Y + RN.Height + ProcessObject.InterButtonBuffer);
            SetMinimumSizeY();
        }

        private void HorisontalCtrlLocs()
        {
            // Centred along ConWidth, the stored length, at one buffer from the top.
            lblNote.Location = new Point(SetlblPostionInForm(lblNote.Width, ConWidth), ProcessObject.InterButtonBuffer);
        }

        private void HorisSetControlsOtherThanlbl()
        {
            // Controls run left to right from the top-left corner, each one buffer after the
            // previous; SetMinimumSizeX then keeps the width at least NP's right edge plus a
            // buffer.
            DN.Location = new Point(ProcessObject.InterButtonBuffer, ProcessObject.InterButtonBuffer);
            NM.Location = new Point(DN.Location.X + DN.Width + ProcessObject.InterButtonBuffer, ProcessObject.InterButtonBuffer);
            RN.Location = new Point(NM.Location.X + NM.Width + ProcessObject.InterButtonBuffer, ProcessObject.InterButtonBuffer);
            NP.Location = new Point(RN.Location.X + RN.Width + ProcessObject.InterButtonBuffer, ProcessObject.InterButtonBuffer);
            SetMinimumSizeX();
        }

        private void lblNote_SizeChanged(object sender, EventArgs e)
        {
            // Re-places the label for the current orientation, then, only when vertical, refits
            // the width to the label.
            SetlblResizeAction();
            UpdateHorisForm();
        }

        private int SetlblPostionInForm(int LabelDimention, int ContDimention)
        {
            // Halves each value with integer division: container 300 and label 51 give 150 - 25 =
            // 125. A label longer than its container gives a negative offset, as 300 and 400 give
            // -50.
            return ContDimention / 2 - LabelDimention / 2;
        }

        //The following methods make the child controls of this Connector visible
        //and Invisible.
        protected override void OnMouseEnter(EventArgs e)
        {
            // base.OnMouseEnter is only reached through OrganiseLastSelectedControl when this
            // connector was not already ControlLast, so MouseEnter is raised only on a change of
            // control.
            OrganiseLastSelectedControl(e);
        }

        public void OrganiseLastSelectedControl(EventArgs e)
        {
            // Parent must be a NodeDocumentSurface or the cast throws. One control on the surface
            // shows its children at a time: the previous ControlLast hides its own before this
            // connector shows its own and takes its place.
            NodeDocumentSurface Parents = (NodeDocumentSurface)this.Parent;
            if (this != Parents.ControlLast)
            {
                if (Parents.ControlLast != null)
                    Parents.ControlLast.HideChildren();

                if (!AreChildButtonsVisible)
                    ShowChildren();

                Parents.ControlLast = this;
                base.OnMouseEnter(e);
            }
        }

        public void ShowChildren()
        {
            SetChildVisibleState(true);
        }

        public void HideChildren()
        {
            SetChildVisibleState(false);
        }

        public void SetChildVisibleState(Boolean state)
        {
            foreach (Control CC in this.Controls)
            {
                // The exact-type test leaves lblNote out, so its visibility stays with
                // ChangeLabelVisibleState; NMBottomRight and the other controls follow state, and
                // AreChildButtonsVisible ends equal to state.
                if (CC.GetType() != typeof(Label))
                    CC.Visible = state;
            AreChildButtonsVisible = state;
            }
                
                
        }

        public void ChangeLabelVisibleState()
        {
            lblNote.Visible = !lblNote.Visible;
            // A horizontal connector only records the width rule here, as UpdateHorisForm does
            // nothing while horizontal; the choice takes effect when VirticalOr next runs.
            if (lblNote.Visible)
                SetConHorisWidth = WithLabel;
            else
                SetConHorisWidth = NoLabel;

            UpdateHorisForm();
        }

        private void NoLabel()
        {
            // With no label, a vertical connector is just the 60-pixel thickness wide.
            this.Width = HHieght;
            VirtSetControlsOtherThanlbl();
        }

        private void WithLabel()
        {
            int TempWidth = lblNote.Location.X + lblNote.Width;
            // The else belongs to the inner if, so a horizontal connector keeps its width;
            // vertically, a label ending at 95 makes the width 95 and one ending at 40 keeps it at
            // 60.
            if (SetOr == VirticalOr)
                if (TempWidth > HHieght)
                    this.Width = TempWidth;
                else
                    this.Width = HHieght;

            VirtSetControlsOtherThanlbl();
        }

        public Boolean LabelVisibleState
        {
            get { return lblNote.Visible; }
        }

        public void Highlight()
        {
            LA.Pen = new Pen(Color.Gold, 3);
        }

        private void UpdateHorisForm()
        {
            if (SetOr == VirticalOr)
                SetConHorisWidth();
        }

        public void UnHighlight()
        {
            LA.Pen = new Pen(Color.Black, 3);
        }

        public int TheAllowedDrawingWidth
        {
            // Always the thickness, while TheAllowedDrawingHeight is always the length, whatever
            // the orientation.
            get { return HHieght; }
        }

        public int TheAllowedDrawingHeight
        {
            get { return ConWidth; }
            set 
            {
                // Resizes along the current axis through UpdateDimention with no bounds check;
                // SetSizeInParentBounds does that check.
                ConWidth = value; 
                UpdateDimention();
                
            }
        }

        public int TheMinSize
        {
            get { return ConMinSize; }
        }

        private void UpdateHeight()
        {
            this.Height = ConWidth;
            // NMBottomRight goes at the bottom end, centred across the thickness; the label is
            // only re-placed while Height exceeds the minimum height.
            NMBottomRight.CurrentlyHorisontal = false;
            NMBottomRight.Location = new Point(SetlblPostionInForm(NMBottomRight.Width,HHieght), this.Height - NMBottomRight.Height - ProcessObject.InterButtonBuffer);
            if (this.Height > this.MinimumSize.Height)
                SetlblResizeAction();
        }

        private void UpdateWidth()
        {
                this.Width = ConWidth;
            // Mirrors UpdateHeight: NMBottomRight goes at the right end, centred in the height.
            NMBottomRight.CurrentlyHorisontal = true;
            NMBottomRight.Location = new Point(this.Width - NMBottomRight.Width-ProcessObject.InterButtonBuffer, SetlblPostionInForm(NMBottomRight.Height,this.Height));
            if (this.Width > this.MinimumSize.Width)
                SetlblResizeAction();

        }

        public void SetSizeInParentBounds()
        {
            CheckVirtHorisInBounds();
        }

        private void CheckInboundsX()
        {
            CheckInbounds(this.Location.X, this.Size.Width, this.Parent.Width);
            // After a possible shrink, the handle moves back to the new right end and the label is
            // re-centred along the updated ConWidth.
            NMBottomRight.Location = new Point(this.Width - NMBottomRight.Width - ProcessObject.InterButtonBuffer, SetlblPostionInForm(NMBottomRight.Height, this.Height));
            SetlblResizeAction();


        }
        private void CheckInboundsY()
        {
            
                CheckInbounds(this.Location.Y, this.Size.Height, this.Parent.Height);
            // UpdateHeight redoes the handle and label placement from ConWidth, which
            // CheckInbounds may just have cut.
            UpdateHeight();

        }

        private void CheckInbounds(int ConnectorLD, int ConnectorSD, int ParentSD)
        {
            // Shrinks only when the far edge passes the parent's size; an edge exactly at it is
            // left alone. The new length works out to parent size minus location minus one,
            // whatever the old size, and ConWidth is read back from the control, so it holds the
            // size the control actually took.
            int TotalConLocation = ConnectorLD + ConnectorSD;
                Boolean IsOverlapping = IsOverBounds(ParentSD, TotalConLocation);
                
                if (IsOverlapping)
                {

                    if (CheckVirtHorisInBounds == CheckInboundsX)
                    {
                        this.Width = ShrinkNode(ParentSD, TotalConLocation,ConnectorSD);
                        ConWidth = this.Width;
                    }
                    else
                    {
                        this.Height = ShrinkNode(ParentSD, TotalConLocation, ConnectorSD);
                        ConWidth = this.Height;
                    }
                        

                    this.Refresh();
                }
        }

        /// <summary>
        /// For example, a parent of 500, location 300 and size 300 give 300 - 100 - 1 = 199, so the
        /// edge ends at 499, inside the parent.
        /// </summary>
        private int ShrinkNode(int ParentSize, int FarEdge, int NodeSize)
        {
            int OverLapSize = ParentSize - FarEdge;
            return NodeSize + OverLapSize - 1;
        }

        private Boolean IsOverBounds(int ParentSize, int LocationAndSize)
        {

            if (ParentSize < LocationAndSize)
                return true;
            else
                return false;

        }
    }
}
