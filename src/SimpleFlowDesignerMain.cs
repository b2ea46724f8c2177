using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// The main window: a menu strip over one document container, which holds the node tool bar
    /// and the page.
    /// </summary>
    public class SimpleFlowDesignerMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MenuStrip msMain;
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
            this.DocContainer = new SimpleFlowDesigner.DocumentContainer();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(792, 24);
            this.msMain.TabIndex = 0;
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public SimpleFlowDesignerMain()
        {
            InitializeComponent();
            // The page starts with its Start and End nodes, and the document area fills the window.
            DocContainer.NewDocument();
            DocContainer.SetSize();
        }

        private void SimpleFlowDesignerMain_Resize(object sender, EventArgs e)
        {
            DocContainer.SetSize();
        }
    }
}
