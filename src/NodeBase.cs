/*
 * Base node that shows its Text in a centred, transparent label inset by NodeInteriorBuffer on
 * every side, and resizes that label whenever the node resizes.
 */
namespace SimpleFlowDesigner {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	#region NodeBase : MoveableNode
	public abstract class NodeBase : MoveableNode {
		protected Label lblPocText = new Label() ;

		public NodeBase( ) : base() {
			// Runs before NodeBase_SizeChanged is attached and before the label is added, so only
			// the MoveableNode handler reacts to this first size.
			this.Size = new Size(2 * NodeInteriorBuffer + this.lblPocText.Width , 2 * NodeInteriorBuffer + this.lblPocText.Height) ;
			this.lblPocText.Location = new Point( NodeInteriorBuffer , NodeInteriorBuffer ) ;
			this.lblPocText.TextAlign = ContentAlignment.MiddleCenter ;

			this.lblPocText.BackColor = Color.Transparent ;

			this.SizeChanged += new EventHandler(NodeBase_SizeChanged) ;
			this.Controls.Add( this.lblPocText) ;
		}

		private void NodeBase_SizeChanged( object sender, EventArgs e) {
			int newWidthHeight = NodeInteriorBuffer * 2 ;
			// With NodeInteriorBuffer at 60, a 300 by 200 node gets a 180 by 80 label.
			this.lblPocText.Width = this.Width - newWidthHeight ;
			this.lblPocText.Height = this.Height - newWidthHeight ;
		}

		public void NoBaseSizeChanged() {
			this.SizeChanged -= new EventHandler(NodeBase_SizeChanged) ;
		}
		public override string Text {
			get { return this.lblPocText.Text ; }
			set { this.lblPocText.Text = value ; }
		}
	}
	#endregion	
}
