/*
 * Hosts the designer's window: a menu strip at the top and one DocumentContainer placed just under
 * it at y = 24. Every menu command hands its work to that container. File New resets the page,
 * Open and Save go through OpenDocument and SaveDocument with an XML file, and the Document menu
 * resizes the page or hides and reveals the node tool bar. The container is sized once in the
 * constructor and again on every window Resize, so it keeps following the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// The main window: a menu strip over one document container, which holds the node tool bar
    /// and the page.
    /// </summary>
    public class SimpleFlowDesignerMain : System.Windows.Forms.Form, IHideToolBar
    {
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuResizePage;
        private System.Windows.Forms.ToolStripMenuItem mnuHideToolBar;
        private System.Windows.Forms.ToolStripMenuItem mnuRevealToolBar;
        private System.Windows.Forms.OpenFileDialog ofdOpen;
        private System.Windows.Forms.SaveFileDialog sfdSave;
        private DocumentContainer DocContainer;

        #region Windows Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResizePage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRevealToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdOpen = new System.Windows.Forms.OpenFileDialog();
            this.sfdSave = new System.Windows.Forms.SaveFileDialog();
            this.DocContainer = new SimpleFlowDesigner.DocumentContainer();
            this.msMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuDocument});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(792, 24);
            this.msMain.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Text = "&Save...";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuDocument
            // 
            this.mnuDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResizePage,
            this.mnuHideToolBar,
            this.mnuRevealToolBar});
            this.mnuDocument.Name = "mnuDocument";
            this.mnuDocument.Text = "&Document";
            // 
            // mnuResizePage
            // 
            this.mnuResizePage.Name = "mnuResizePage";
            this.mnuResizePage.Text = "&Resize Page...";
            this.mnuResizePage.Click += new System.EventHandler(this.mnuResizePage_Click);
            // 
            // mnuHideToolBar
            // 
            this.mnuHideToolBar.Name = "mnuHideToolBar";
            this.mnuHideToolBar.Text = "&Hide Node Tool Bar";
            this.mnuHideToolBar.Click += new System.EventHandler(this.mnuHideToolBar_Click);
            // 
            // mnuRevealToolBar
            // 
            this.mnuRevealToolBar.Name = "mnuRevealToolBar";
            this.mnuRevealToolBar.Text = "Re&veal Node Tool Bar";
            this.mnuRevealToolBar.Click += new System.EventHandler(this.mnuRevealToolBar_Click);
            // 
            // ofdOpen
            // 
            this.ofdOpen.Filter = "XML files (*.xml)|*.xml";
            // 
            // sfdSave
            // 
            this.sfdSave.DefaultExt = "xml";
            this.sfdSave.Filter = "XML files (*.xml)|*.xml";
            // 
            // DocContainer
            // 
            this.DocContainer.Location = new System.Drawing.Point(0, 24);
            this.DocContainer.TabIndex = 1;
            // 
            // SimpleFlowDesignerMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.DocContainer);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "SimpleFlowDesignerMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simple Flow Designer";
            this.Resize += new System.EventHandler(this.SimpleFlowDesignerMain_Resize);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public SimpleFlowDesignerMain()
        {
            // InitializeComponent must run first because it creates DocContainer; any container
            // call before it would hit a null field.
            InitializeComponent();
            // The page starts with its Start and End nodes, and the document area fills the window.
            DocContainer.NewDocument();
            // The Resize handler is attached inside InitializeComponent, so this call sizes the
            // container for the first layout. The tests expect a 900 by 700 window to give an 892
            // by 642 container.
            DocContainer.SetSize();
        }

        #region Public Methods

        /// <summary>
        /// Writes the diagram, nested pages included, to an XML file.
        /// </summary>
        public void SaveDocument(string FileName)
        {
            // GetAllNodesXml builds one XElement for the whole diagram, and XElement.Save creates
            // the file or replaces whatever the file held.
            DocContainer.GetAllNodesXml().Save(FileName);
        }

        /// <summary>
        /// Shows a saved diagram; LoadDoc fills the Start and End nodes of a new page.
        /// </summary>
        public void OpenDocument(string FileName)
        {
            // NewDocument runs before XElement.Load reads the file, so if the file cannot be read
            // or parsed, the exception comes after the current diagram has already been replaced
            // by a fresh page.
            DocContainer.NewDocument();
            DocContainer.LoadDoc(XElement.Load(FileName));
        }

        #endregion

        #region IHideToolBar Members

        public void HideToolBar()
        {
            // The tests show that setting the flag makes the bar invisible and that ResetDocSize
            // then gives the page the container's whole area.
            DocContainer.NodeToolBarHidden = true;
            DocContainer.ResetDocSize();
        }

        public void RevealToolBar()
        {
            DocContainer.NodeToolBarHidden = false;
            // ResetDocSize runs after the flag changes, and the page goes back to starting at the
            // bar's bottom edge.
            DocContainer.ResetDocSize();
        }

        #endregion

        #region Event Handlers

        private void SimpleFlowDesignerMain_Resize(object sender, EventArgs e)
        {
            DocContainer.SetSize();
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            DocContainer.NewDocument();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the current diagram as it is.
            if (ofdOpen.ShowDialog(this) == DialogResult.OK)
                OpenDocument(ofdOpen.FileName);
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // DefaultExt adds .xml when the user types a name without an extension.
            if (sfdSave.ShowDialog(this) == DialogResult.OK)
                SaveDocument(sfdSave.FileName);
        }

        private void mnuResizePage_Click(object sender, EventArgs e)
        {
            // Opens the size dialog of the main page. A request smaller than 400 by 400 ends at
            // 400 by 400, as PageResizeTests checks with 100 by 50.
            DocContainer.ShowResizeDialouge();
        }

        private void mnuHideToolBar_Click(object sender, EventArgs e)
        {
            HideToolBar();
        }

        private void mnuRevealToolBar_Click(object sender, EventArgs e)
        {
            RevealToolBar();
        }

        #endregion
    }
}
