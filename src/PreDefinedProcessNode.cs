/*
 * A movable node that embeds a nested document and draws it as an outlined rectangle with a
 * vertical line on each side of the embedded area. The size handler places the child controls and
 * the embedded document, and Initalise forces one run of it. ProfileMe saves the node's own
 * attributes with the nested document's XML inside, and LoadPreDefinedProcessNode restores size
 * and position before loading the nested nodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing;

namespace SimpleFlowDesigner
{
    internal class PreDefinedProcessNode : MoveableNode, ISaveMyself
    {
        private DocumentContainer Process = new DocumentContainer();
        private DeleteNodeNR DN = new DeleteNodeNR();
        private NodeResize NR = new NodeResize();
        private NodeOutLine NO = new NodeOutLine();
        private NodeDocResize NDR = new NodeDocResize();

        public  PreDefinedProcessNode()
        {
           
            Initalise();

        }

        public void LoadPreDefinedProcessNode(String NewWidth, String NewHeight, String LocationX, String LocationY, XElement ChildNodes)
        {
            LoadNode(NewWidth, NewHeight, LocationX, LocationY);
            Process.LoadDoc(ChildNodes);
        }
        private void Initalise()
        {
            this.BackColor = Color.Transparent;
            // Hooked before the controls are added so that the width change below lays out all
            // children at once.
            this.SizeChanged += new EventHandler(PreDefinedProcessNode_SizeChanged);

            this.Controls.Add(DN);
            this.Controls.Add(NR);
            Process.BackColor = SystemColors.Control;
            this.Controls.Add(Process);
            this.Controls.Add(NDR);
            // Changing Width raises SizeChanged and lays out the children; the resulting size then
            // becomes the minimum, so the node cannot shrink below it.
            this.Width+=1;
            this.MinimumSize = this.Size;
            Process.NewDocument();

            Process.Name = "SubNodes";
            this.Name = "PreDefinedProcessNode";

        }

        private void PreDefinedProcessNode_SizeChanged(object sender, EventArgs e)
        {
            // Margin kept clear on each side of the embedded document: twice DN's width plus three
            // buffers. With DN 20 wide and a buffer of 5 that is 55, so a 300-wide node gives the
            // document x 55 and width 190.
            int NewProcessSideBase = DN.Width * 2 + ProcessObject.InterButtonBuffer * 3;
            DN.Location = new Point(this.Width - DN.Width - ProcessObject.SideTopBuffer, ProcessObject.SideTopBuffer);
            Process.Location = new Point(NewProcessSideBase,ProcessObject.InterButtonBuffer);
            Process.Size = new Size(this.Width - NewProcessSideBase * 2, this.Height - ProcessObject.InterButtonBuffer * 2);

            // Half a buffer, rounded down by integer division, insets NR from the bottom-right
            // corner.
            int NRBott = ProcessObject.InterButtonBuffer/2;
            NR.Location = new Point(this.Width - NR.Width-NRBott, this.Height - NR.Height-NRBott);
            // NDR lines up with NM's x, one SideTopBuffer below it.
            NDR.Location = new Point(NM.Location.X, NM.Location.Y + NM.Height + ProcessObject.SideTopBuffer);
        }

        public XElement ProfileMe()
        {
            List<XAttribute> Xatt = ProfilePONode();

            XElement Profile = new XElement(this.Name);
            foreach (XAttribute XA in Xatt)
                Profile.Add(XA);

            // The nested document's XML goes in after the node's own attributes.
            Profile.Add(Process.GetAllNodesXml());

            return Profile;


        }

        private Point[] UpdatePoints()
        {
            // A rectangle inset by InteriorPadding on every side; the fifth point repeats the
            // first so the outline closes.
            Point[] DrawnPoints = new Point[] { new Point(InteriorPadding, InteriorPadding),
                    new Point(this.Width - InteriorPadding, InteriorPadding),
                    new Point(this.Width - InteriorPadding, this.Height - InteriorPadding),
                    new Point(InteriorPadding, this.Height - InteriorPadding),
                    new Point(InteriorPadding,InteriorPadding)
                };
            return DrawnPoints;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics Gp = e.Graphics;
            NO.DrawOutLine(Gp, UpdatePoints());
            // Two extra vertical lines sit InteriorPadding outside the embedded document's left
            // and right edges and span the same height as the outline.
            Gp.DrawLine(NO.DrawingPen, Process.Location.X - InteriorPadding, InteriorPadding, Process.Location.X - InteriorPadding, this.Height - InteriorPadding);
            Gp.DrawLine(NO.DrawingPen, Process.Location.X + Process.Width + InteriorPadding, InteriorPadding,
                Process.Location.X + Process.Width + InteriorPadding, this.Height - InteriorPadding);
        

        }

        public void ResizeDocument()
        {
            Process.ShowResizeDialouge();
        }


    }
}
