/*
 * Provides a hidden tool window that resizes a given control from two typed numbers, then pulls
 * each of that control's children back inside the new bounds. The group box caption shows the
 * control's current size and is refreshed after each successful update.
 */
namespace SimpleFlowDesigner {
	using System;
	using System.ComponentModel ;
	using System.Drawing ;
	using System.Windows.Forms ;

	#region class NDSResize : Form
	public class NDSResize : Form {
		private GroupBox gbxResize;
		private TextBox txtY;
		private TextBox txtX;
		private Button btnUpdate;
		private Label label1;
		private System.ComponentModel.IContainer components = null ;
		private Control TheParent ;
		#region Constructors
		public NDSResize( Control Parent ) {
			this.TheParent = Parent ;
			this.InitializeComponent( ) ;
			this.Visible = false ;
			this.TopMost = true ;
			this.FormClosing += new FormClosingEventHandler(NDSResize_FormClosing) ;
			this.setGbXSize() ;
		}
		#endregion

		#region private methods
		private void NDSResize_FormClosing( object sender, FormClosingEventArgs e ) {
			// A user close is cancelled and turned into a hide, so the same window can be shown
			// again.
			if(e.CloseReason == CloseReason.UserClosing ) {
				e.Cancel = true ;
				this.Visible = false ;
			}
		}
		private void btnUpdate_Click( object sender, EventArgs e ) {
			try {
				// Parse failures and a child that is not a ProcessObject both end in the message
				// box; the caption is refreshed only when every step succeeds.
				this.TheParent.Size = new Size(int.Parse(txtX.Text) , int.Parse(this.txtY.Text)) ;
				foreach(Control item in TheParent.Controls ) ((ProcessObject)item).TestIfOutOfDocBounds() ;
				this.setGbXSize() ;
			}
			catch( Exception ex) {
				MessageBox.Show( ex.Message , "Error" , MessageBoxButtons.OK , MessageBoxIcon.Error ) ;
			}
		}
		private void setGbXSize() {
			this.gbxResize.Text = "Current size is: " + TheParent.Size.Width + ", " + TheParent.Size.Height ;

		}
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.gbxResize = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtY = new System.Windows.Forms.TextBox();
			this.txtX = new System.Windows.Forms.TextBox();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.gbxResize.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxResize
			// 
			this.gbxResize.Controls.Add(this.label1);
			this.gbxResize.Controls.Add(this.txtY);
			this.gbxResize.Controls.Add(this.txtX);
			this.gbxResize.Location = new System.Drawing.Point(12, 12);
			this.gbxResize.Name = "gbxResize";
			this.gbxResize.Size = new System.Drawing.Size(152, 57);
			this.gbxResize.TabIndex = 0;
			this.gbxResize.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(69, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = ",";
			// 
			// txtY
			// 
			this.txtY.Location = new System.Drawing.Point(85, 19);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(61, 20);
			this.txtY.TabIndex = 1;
			// 
			// txtX
			// 
			this.txtX.Location = new System.Drawing.Point(6, 19);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(57, 20);
			this.txtX.TabIndex = 0;
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(91, 75);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.TabIndex = 1;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// NDSResize
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(180, 109);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.gbxResize);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NDSResize";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resize";
			this.gbxResize.ResumeLayout(false);
			this.gbxResize.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
