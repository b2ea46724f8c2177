/*
 * Defines the small 20 by 20 buttons placed on nodes, hidden until shown, and a rotate button that
 * switches its parent Connector's orientation after the usual Click event is raised.
 */
namespace SimpleFlowDesigner {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class NodeControl : Button { 
		public NodeControl() {
			this.Visible = false ;
			this.BackColor = SystemColors.Control ;
			this.Size = new Size( 20 , 20 ) ;
		}
	}

	#region RotateNode : NodeControl
	class RotateNode : NodeControl {
		public RotateNode() {
			this.Text = "R" ;
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			((Connector) this.Parent).SwitchOrientation() ;
		}
	}
	#endregion
}
