/*
 * Provides one reusable text editor window. Assigning EditingNode loads that node's text, enables
 * Update and shows the form. Update writes the text back to the node, and a close by the user only
 * hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    public class NodeTextEditorForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox tbxText;
        private System.Windows.Forms.Button BtnUpdate;
        private NodeBase Nde;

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
            this.tbxText = new System.Windows.Forms.TextBox();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbxText
            // 
            this.tbxText.Location = new System.Drawing.Point(12, 12);
            this.tbxText.Multiline = true;
            this.tbxText.Name = "tbxText";
            this.tbxText.Size = new System.Drawing.Size(337, 271);
            this.tbxText.TabIndex = 0;
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Enabled = false;
            this.BtnUpdate.Location = new System.Drawing.Point(139, 289);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(75, 23);
            this.BtnUpdate.TabIndex = 1;
            this.BtnUpdate.Text = "Update";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // NodeTextEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 318);
            this.Controls.Add(this.BtnUpdate);
            this.Controls.Add(this.tbxText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NodeTextEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public NodeTextEditorForm()
        {
            InitializeComponent();
            Visible = false;
            TopMost = true;
            FormClosing += new FormClosingEventHandler(NodeTextEditorForm_FormClosing);
        }

        private void NodeTextEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling and hiding keep the form alive for the next EditingNode assignment;
                // closes for other reasons, such as application exit, go ahead.
                e.Cancel = true;
                Visible = false;
            }
        }

        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                Nde.Text = tbxText.Text;
            }
            catch (Exception Except)
            {
                // Any exception from the node's Text setter is shown to the user instead of
                // escaping the click handler.
                MessageBox.Show(Except.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public NodeBase EditingNode
        {
            get
            {
                return Nde;
            }
            set
            {
                Nde = value;
                tbxText.Text = Nde.Text;
                // Update starts disabled; the first assignment enables it, and later assignments
                // leave it as it is.
                if (!BtnUpdate.Enabled) ReverseUpdatableState();
                if (!Visible) Visible = true;
            }
        }

        public void ReverseUpdatableState()
        {
            // Toggles rather than sets, so a caller must know the current state to get the result
            // it wants.
            BtnUpdate.Enabled = !BtnUpdate.Enabled;
        }
    }
}
