/*
 * A bordered panel that holds a NodeDocument page and a NodeToolBar bound to that page. It lays
 * the page out either under the bar or over the whole panel. The ResizeDoc delegate holds the
 * current layout: NodeToolBarHidden swaps it and toggles the bar's visibility, and SetSize or
 * ResetDocSize applies it. Saving builds an element named after the panel, with a Settings child
 * holding the first page control's size, followed by the profile of each of that control's
 * children.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SimpleFlowDesigner
{
    class DocumentContainer : Panel
    {
        private NodeDocument ND = new NodeDocument();
        private NodeToolBar NTB;
        /// <summary>
        /// Holds whichever layout method is current, either SetSizeFull or SetSizeUnderBar.
        /// </summary>
        private DoTheSize ResizeDoc;

        public DocumentContainer()
        {
            NTB = new NodeToolBar(ND);
            this.Controls.Add(NTB);
            this.Controls.Add(ND);

            this.BorderStyle = BorderStyle.FixedSingle;

            this.Name = "NewDocument";

            ResizeDoc = SetSizeUnderBar;
            ResizeDoc();
        }

        #region Props
        public bool NodeToolBarHidden
        {
            get { return !NTB.Visible; }
            set
            {
                // Only the layout choice changes here. The page is not moved until SetSize or
                // ResetDocSize runs.
                if (value == true)
                    ResizeDoc = SetSizeFull;
                else
                    ResizeDoc = SetSizeUnderBar;

                NTB.Visible = !value;
            }
        }
        #endregion

        #region Public Methods

        public void NewDocument()
        {
            ND.NewDocument();
        }

        public void SetSize()
        {
            SetThisSize();
            ResizeDoc();
        }

        public void ResetDocSize()
        {
            ResizeDoc();
        }

        public void ShowResizeDialouge()
        {
            ND.ShowResizeDialogue();
        }

        public XElement GetAllNodesXml()
        {
            // Every child of this first control must implement ISaveMyself, or the cast below
            // throws InvalidCastException.
            Control con = ND.Controls[0];

            XElement ProfiledDocument = new XElement(this.Name,
                new XElement("Settings",
                    new XAttribute("Width", con.Width),
                    new XAttribute("Height", con.Height)
                        ) 
                );

            foreach (Control c in con.Controls)
                ProfiledDocument.Add(((ISaveMyself)c).ProfileMe());

            return ProfiledDocument;
        }

        public void LoadDoc(XElement doc)
        {
            ND.LoadDoc(doc);
        }

        #endregion

        #region Private methods
        private delegate void DoTheSize();
        private void SetThisSize()
        {
            // Parent must be set before this call; the fixed margins are taken from the parent's
            // size.
            this.Size = new Size(this.Parent.Width - 8, this.Parent.Height - 58);
        }

        private void SetSizeFull()
        {
            ND.Location = new Point(0, 0);
            ND.Size = new Size(this.Width, this.Height);
        }


        private void SetSizeUnderBar()
        {

            // For example, a bar at Y 0 that is 25 high puts the page at Y 25.
            ND.Location = new Point(0, NTB.Location.Y + NTB.Height);
            // The page fills the height left under the bar.
            ND.Size = new Size(this.Width, this.Height - ND.Location.Y);
        }
        #endregion
    }
}
