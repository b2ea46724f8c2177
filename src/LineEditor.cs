/*
 * Provides a topmost tool window that edits one Connector at a time: its caption text, label
 * visibility and arrow end. Assigning EditingNode highlights the connector, copies its state into
 * the controls and shows the window. After that, user clicks write straight back to the connector.
 * A user close only hides the window and drops the connector, so one instance can be reused.
 */
namespace SimpleFlowDesigner {
	using System ;
	using System.Windows.Forms ;
	using System.Drawing ;

	#region class LineEditor : Form
	public class LineEditor : Form {
		#region private vars and controls
		/// <summary>
		/// The connector being edited; null until EditingNode is first set, and null again after
		/// the user closes the window.
		/// </summary>
		private Connector Nde ;
		private TextBox tbxText ;
			private GroupBox gbxCaption ;
		private GroupBox gbxArrow;
		private RadioButton rdbRB;
		private RadioButton rdbNone;
		private RadioButton rdbLT;
		private Button BtnUpdate ;
		private CheckBox chbShowLabel ;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Constructors
		public LineEditor ( )
		: base()
		{
			InitializeComponent( ) ;

			this.Visible = false ;
			this.TopMost = true ;

			this.FormClosing += new FormClosingEventHandler(LineEditorForm_FormClosing) ;
			// These Click handlers fire only on user interaction, not when EditingNode sets
			// Checked in code, so syncing the controls never writes back to the connector.
			this.BtnUpdate.Click += new EventHandler(BtnUpdate_Click) ;
			this.rdbRB.Click += new EventHandler(this.rdbRB_Click) ;
			this.rdbNone.Click += new EventHandler(this.rdbNone_Click) ;
			this.rdbLT.Click += new EventHandler(this.rdbLT_Click) ;
			this.chbShowLabel.Click += new EventHandler(this.chbShowLabel_Click) ;
		}
		#endregion

		#region private methods

		private void chbShowLabel_Click(
			object sender ,
			EventArgs e
		) {
			Nde.ChangeLabelVisibleState() ;
		}
		private void LineEditorForm_FormClosing( object sender, FormClosingEventArgs e ) {
			// A user close is cancelled and turned into a hide, so the form is never disposed; the
			// connector is unhighlighted before the reference is dropped.
			if(e.CloseReason == CloseReason.UserClosing ) {
				e.Cancel = true ;
				this.Visible = false ;
				UnHighLightNode() ;
				Nde = null ;
			}
		}

		private void BtnUpdate_Click( object sender, EventArgs e ) {
			try
			{
				// An exception from the connector's Text setter is reported in a message box
				// rather than propagated.
				Nde.Text = tbxText.Text ;
			}
			catch(Exception ex )
			{
				MessageBox.Show( ex.Message , "Error" , MessageBoxButtons.OK , MessageBoxIcon.Warning ) ;
			}
		}
		#endregion
		#region public methods
		public Connector EditingNode {
			get {
				return this.Nde ;
			}
			set {
				// CheckedChanged is detached while the checkbox is set from the connector, so only
				// the explicit checks below toggle the enabled state; it is attached again at the
				// end. value must not be null, because its members are used directly.
				this.chbShowLabel.CheckedChanged -= new EventHandler(this.chbShowLabel_CheckedChanged) ;
				UnHighLightNode() ;
				this.Nde = value ;
				this.Nde.Highlight() ;
				this.tbxText.Text = this.Nde.Text ;

				// The text box and button are toggled only when both disagree with the label
				// state; e.g. a visible label with both disabled gets them both enabled.
				if(Nde.LabelVisibleState) {
					this.chbShowLabel.Checked = true ;
					// get the enabled state after switching the check state
					if(!this.tbxText.Enabled && !this.BtnUpdate.Enabled)
						this.SwitchLabelEditorEnabledState() ;
				}
				else {
					this.chbShowLabel.Checked = false ;
					// get the enabled state after switching the check state
					if(this.tbxText.Enabled && this.BtnUpdate.Enabled)
						this.SwitchLabelEditorEnabledState() ;
				}

				if(!this.Visible)
					this.Visible = true ;

				this.GetAndSetArrowType() ;
				this.chbShowLabel.CheckedChanged += new EventHandler(this.chbShowLabel_CheckedChanged) ;
			}
		}
		#endregion

		#region private methods
		private void SwitchLabelEditorEnabledState() {
			tbxText.Enabled = !tbxText.Enabled ;
			BtnUpdate.Enabled = !BtnUpdate.Enabled ;
		}
		private void UnHighLightNode() {
			if(this.Nde != null)
				this.Nde.UnHighlight() ;
		}
		private void GetAndSetArrowType() {
			switch(this.Nde.ArrowState) {
				case ArrowStates.BottomOrRight :
					this.rdbRB.Checked = true ;
					break ;
				case ArrowStates.None :
					this.rdbNone.Checked = true ;
					break ;
				case ArrowStates.TopOrLeft :
					this.rdbLT.Checked = true ;
					break ;
			}
		}
		#endregion
		private void rdbLT_Click(object sender, System.EventArgs e) {
			this.Nde.ArrowState = ArrowStates.TopOrLeft ;
		}

		private void rdbNone_Click(object sender, System.EventArgs e) {
			this.Nde.ArrowState = ArrowStates.None ;
		}

		private void rdbRB_Click(object sender, System.EventArgs e) {
			this.Nde.ArrowState = ArrowStates.BottomOrRight ;
		}

		private void chbShowLabel_CheckedChanged(object sender, System.EventArgs e) {
			this.SwitchLabelEditorEnabledState() ;
		}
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
            this.tbxText = new System.Windows.Forms.TextBox();
            this.gbxCaption = new System.Windows.Forms.GroupBox();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.chbShowLabel = new System.Windows.Forms.CheckBox();
            this.gbxArrow = new System.Windows.Forms.GroupBox();
            this.rdbRB = new System.Windows.Forms.RadioButton();
            this.rdbNone = new System.Windows.Forms.RadioButton();
            this.rdbLT = new System.Windows.Forms.RadioButton();
            this.gbxCaption.SuspendLayout();
            this.gbxArrow.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxText
            // 
            this.tbxText.Location = new System.Drawing.Point(6, 19);
            this.tbxText.MaxLength = 32;
            this.tbxText.Name = "tbxText";
            this.tbxText.Size = new System.Drawing.Size(182, 20);
            this.tbxText.TabIndex = 1;
            // 
            // gbxCaption
            // 
            this.gbxCaption.Controls.Add(this.tbxText);
            this.gbxCaption.Controls.Add(this.BtnUpdate);
            this.gbxCaption.Controls.Add(this.chbShowLabel);
            this.gbxCaption.Location = new System.Drawing.Point(2, 2);
            this.gbxCaption.Name = "gbxCaption";
            this.gbxCaption.Size = new System.Drawing.Size(288, 77);
            this.gbxCaption.TabIndex = 2;
            this.gbxCaption.TabStop = false;
            this.gbxCaption.Text = "Caption";
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Location = new System.Drawing.Point(35, 45);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(124, 23);
            this.BtnUpdate.TabIndex = 4;
            this.BtnUpdate.Text = "Update Caption Text";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            // 
            // chbShowLabel
            // 
            this.chbShowLabel.AutoSize = true;
            this.chbShowLabel.Location = new System.Drawing.Point(213, 33);
            this.chbShowLabel.Name = "chbShowLabel";
            this.chbShowLabel.Size = new System.Drawing.Size(51, 17);
            this.chbShowLabel.TabIndex = 3;
            this.chbShowLabel.Text = "show";
            this.chbShowLabel.UseVisualStyleBackColor = true;
            this.chbShowLabel.CheckedChanged += new System.EventHandler(this.chbShowLabel_CheckedChanged);
            // 
            // gbxArrow
            // 
            this.gbxArrow.Controls.Add(this.rdbRB);
            this.gbxArrow.Controls.Add(this.rdbNone);
            this.gbxArrow.Controls.Add(this.rdbLT);
            this.gbxArrow.Location = new System.Drawing.Point(2, 85);
            this.gbxArrow.Name = "gbxArrow";
            this.gbxArrow.Size = new System.Drawing.Size(288, 52);
            this.gbxArrow.TabIndex = 3;
            this.gbxArrow.TabStop = false;
            this.gbxArrow.Text = "Arrow";
            // 
            // rdbRB
            // 
            this.rdbRB.AutoSize = true;
            this.rdbRB.Location = new System.Drawing.Point(165, 19);
            this.rdbRB.Name = "rdbRB";
            this.rdbRB.Size = new System.Drawing.Size(88, 17);
            this.rdbRB.TabIndex = 2;
            this.rdbRB.TabStop = true;
            this.rdbRB.Text = "Right/Bottom";
            this.rdbRB.UseVisualStyleBackColor = true;
            // 
            // rdbNone
            // 
            this.rdbNone.AutoSize = true;
            this.rdbNone.Location = new System.Drawing.Point(108, 19);
            this.rdbNone.Name = "rdbNone";
            this.rdbNone.Size = new System.Drawing.Size(51, 17);
            this.rdbNone.TabIndex = 1;
            this.rdbNone.TabStop = true;
            this.rdbNone.Text = "None";
            this.rdbNone.UseVisualStyleBackColor = true;
            // 
            // rdbLT
            // 
            this.rdbLT.AutoSize = true;
            this.rdbLT.Location = new System.Drawing.Point(35, 19);
            this.rdbLT.Name = "rdbLT";
            this.rdbLT.Size = new System.Drawing.Size(67, 17);
            this.rdbLT.TabIndex = 0;
            this.rdbLT.TabStop = true;
            this.rdbLT.Text = "Left/Top";
            this.rdbLT.UseVisualStyleBackColor = true;
            // 
            // LineEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 148);
            this.Controls.Add(this.gbxArrow);
            this.Controls.Add(this.gbxCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LineEditor";
            this.Text = "Line Property Editor";
            this.gbxCaption.ResumeLayout(false);
            this.gbxCaption.PerformLayout();
            this.gbxArrow.ResumeLayout(false);
            this.gbxArrow.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
