/*
 * A tool strip that adds flowchart nodes to one NodeDocument supplied at construction. The
 * constructor fills the strip with a "Nodes" label, a separator, five NodeToolButton items and a
 * closing separator. Each button gets text, an image loaded from the Resources folder and a
 * transparent background, and its Click is wired to a handler. Each handler calls the matching Add
 * method on the attached document, so the strip keeps no node state of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// Tool strip for adding nodes to the attached document
    /// </summary>
    class NodeToolBar : ToolStrip
    {
        #region Initialisation

        /// <summary>
        /// Every button handler forwards to this document.
        /// </summary>
        private NodeDocument AttachedDocument;
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleFlowDesignerMain));
        private ToolStripLabel toolStripLabel = new ToolStripLabel();
        private ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
        private ToolStripSeparator toolStripSeparator0 = new ToolStripSeparator();
        /// <summary>
        /// One button per kind of item the strip can add, created along with the strip and
        /// configured in the constructor.
        /// </summary>
        private NodeToolButton DecisionNodeButton = new NodeToolButton();
        private NodeToolButton InputOutPutNodeButton = new NodeToolButton();
        private NodeToolButton PreDefinedProcessNodeButton = new NodeToolButton();
        private NodeToolButton ProcessNodeButton = new NodeToolButton();
        private NodeToolButton ConnectorButton = new NodeToolButton();

        public NodeToolBar(NodeDocument AttachedDocument)
        {
            this.AttachedDocument = AttachedDocument;
            // Layout is suspended while items and their properties are set, then resumed once at
            // the end of the constructor.
            this.SuspendLayout();

            // Array order is display order: label, separator, process, input/output, decision,
            // predefined process, connector, then a closing separator.
            this.Items.AddRange(new ToolStripItem[] {
                toolStripLabel,
                toolStripSeparator,
                ProcessNodeButton,
                InputOutPutNodeButton,
                DecisionNodeButton,
                PreDefinedProcessNodeButton,
                ConnectorButton,
                toolStripSeparator0});

            // Text
            toolStripLabel.Text = "Nodes";
            ProcessNodeButton.Text = "Process Node";
            InputOutPutNodeButton.Text = "InputOutPut Node";
            DecisionNodeButton.Text = "Decision Node";
            PreDefinedProcessNodeButton.Text = "PreDefined Process Node";
            ConnectorButton.Text = "Connector";

            // Images
            ProcessNodeButton.Image = Image.FromFile("Resources/PROCIconSmall.png");
            // The paths are relative, so they resolve against the current working directory. If a
            // file is missing, Image.FromFile throws and the strip is never built.
            InputOutPutNodeButton.Image = Image.FromFile("Resources/INOUTIconSmall.png");
            DecisionNodeButton.Image = Image.FromFile("Resources/DECIIconSmall.png");
            PreDefinedProcessNodeButton.Image = Image.FromFile("Resources/PREDIconSmall.png");
            ConnectorButton.Image = Image.FromFile("Resources/CONIIconSmall.png");

            // Back colours
            ProcessNodeButton.BackColor = Color.Transparent;
            // A transparent background lets the strip's own background show behind each button.
            InputOutPutNodeButton.BackColor = Color.Transparent;
            DecisionNodeButton.BackColor = Color.Transparent;
            PreDefinedProcessNodeButton.BackColor = Color.Transparent;
            ConnectorButton.BackColor = Color.Transparent;

            // Events
            ProcessNodeButton.Click += new EventHandler(ProcessNodeButton_Click);
            // Each button is wired to exactly one handler, so a click adds one item.
            InputOutPutNodeButton.Click += new EventHandler(InputOutPutNodeButton_Click);
            DecisionNodeButton.Click += new EventHandler(DecisionNodeButton_Click);
            PreDefinedProcessNodeButton.Click += new EventHandler(PreDefinedProcessNodeButton_Click);
            ConnectorButton.Click += new EventHandler(ConnectorButton_Click);

            // Resuming layout applies all the item changes made since SuspendLayout.
            this.ResumeLayout();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each handler makes a single call on the attached document and does nothing else.
        /// </summary>
        private void ConnectorButton_Click(object sender, EventArgs e)
        {
            // Adds a connector rather than a node; the kind of item added is up to the document.
            AttachedDocument.AddConnector();
        }

        private void PreDefinedProcessNodeButton_Click(object sender, EventArgs e)
        {
            // The predefined process button adds through AddPreDefinedProcessNode.
            AttachedDocument.AddPreDefinedProcessNode();
        }

        private void DecisionNodeButton_Click(object sender, EventArgs e)
        {
            // The decision button adds through AddDecisionNode.
            AttachedDocument.AddDecisionNode();
        }

        private void InputOutPutNodeButton_Click(object sender, EventArgs e)
        {
            // The input/output button adds through AddInputOutPutNode.
            AttachedDocument.AddInputOutPutNode();
        }

        private void ProcessNodeButton_Click(object sender, EventArgs e)
        {
            // The process button adds through AddProcessNode.
            AttachedDocument.AddProcessNode();
        }

        #endregion
    }
}
