/*
 * Hosts the flowchart nodes on a white panel. Each added control is centred within the panel's own
 * container and checked against the document bounds. NewDocument clears the surface and places two
 * stacked terminal nodes, and the Add methods create each node kind. The surface also remembers
 * the node whose child controls are showing, so it can hide them when the pointer returns to empty
 * surface.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SimpleFlowDesigner
{
    public class NodeDocumentSurface : Panel
    {
        private IHideShowChildren LastControl;
        private NDSResize ResizeDialouge;


        public NodeDocumentSurface() 
        {
            SuspendLayout();
            BackColor = Color.White;
            ControlAdded += new ControlEventHandler(Document_ControlAdded);
            ResumeLayout();

            MinimumSize = new Size(400, 400);
            Size = new Size(600,600);
            // Created once here and reused each time ShowResizeDialougue makes it visible.
            ResizeDialouge = new NDSResize(this);
        }

        private int CentralLoc(int ContnrSize, int ContndSize)
        {
            // Example: a 600-pixel container and a 100-pixel control give 300 - 50 = 250.
            return ((ContnrSize / 2) - (ContndSize / 2));
        }


        private void Document_ControlAdded(object sender, ControlEventArgs e)
        {
            // Every control added to the surface must be a ProcessObject, or this cast throws.
            ProcessObject PO = (ProcessObject)e.Control;
            // Centres against this.Parent, the surface's container, not against the surface
            // itself.
            PO.Location = new Point(CentralLoc(this.Parent.Width, e.Control.Width), CentralLoc(this.Parent.Height, e.Control.Height));
            PO.TestIfOutOfDocBounds();
        }

        public void DocArrangeTNodes()
        {
           
            SuspendLayout();

            ResumeLayout();
        }

        public void NewDocument()
        {
            // Disposing a node also removes it from the surface.
            while (Controls.Count > 0) Controls[0].Dispose();

            // Detached so the two terminal nodes are not both auto-centred onto the same spot; the
            // explicit positions below place them instead.
            ControlAdded -= new ControlEventHandler(Document_ControlAdded);
            Controls.Add(new TerminalNode());
            Controls.Add(new TerminalNode());

            // The pair is centred as one double-height block: on a 600-high surface with 50-high
            // nodes, the first goes to 250 and the second directly below at 300.
            Controls[0].Location = new Point(CentralLoc(this.Width, Controls[0].Width), CentralLoc(this.Height, (Controls[0].Height * 2)));
            Controls[1].Location = new Point(CentralLoc(this.Width, Controls[1].Width), Controls[0].Location.Y + Controls[0].Height);
            ControlAdded += new ControlEventHandler(Document_ControlAdded);

            ((TerminalNode)this.Controls[0]).CompletedTNodeCreation();
        }

        public void AddProcessNode()
        {
            Controls.Add(new ProcessNode());
        }

        public void AddDecisionNode()
        {
            Controls.Add(new DecisionNode());
        }

        public void AddInputOutPutNode()
        {
            Controls.Add(new InputOutPutNode());
        }

        public void AddPreDefinedProcessNode()
        {
            Controls.Add(new PreDefinedProcessNode());
        }

        public void AddConnector()
        {
            Controls.Add(new Connector());
        }

        public IHideShowChildren ControlLast
        {
            get
            {
                return LastControl;
            }
            set
            {
                LastControl = value;
            }
        }
        
        protected override void OnMouseEnter(EventArgs e)
        {
            // have to do this, i could pass LastControl to the EnterControl event
            // but that seems like a waste 
            if (LastControl != null)
            {
                LastControl.HideChildren();
                LastControl = null;
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Shows the dialogue used to resize the document surface
        /// </summary>
        public void ShowResizeDialougue()
        {
            ResizeDialouge.Visible = true; 
        }
    }
}
