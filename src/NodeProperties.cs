/*
 * Adds a "T" button whose click hands its parent Connector to one LineEditor shared by all
 * instances.
 */
namespace SimpleFlowDesigner {
	using System;
	using System.Windows.Forms ;
	
	#region NodeProperties : NodeControl
	class NodeProperties : NodeControl {
		static private LineEditor LE = new LineEditor();
		public NodeProperties( ) {
			this.Text = "T" ;
			this.Click += new EventHandler(TextEdit_Click) ;
		}
		private void TextEdit_Click(object sender, EventArgs e) {
			LE.EditingNode = (Connector)this.Parent ;
		}
	}
	#endregion
}
