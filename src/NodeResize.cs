/*
 * Implements a drag handle that resizes its parent MoveableNode. MouseMove is subscribed only
 * between mouse down and mouse up, and each move adds the pointer's offset from the press point to
 * the parent's size.
 */
namespace SimpleFlowDesigner {
	using System.Drawing;
	using System.Windows.Forms;

	#region NodeResize : NodeControl
	class NodeResize : NodeControl {
		private Point LastPos ;
		private Point PosInBtn ;
		private Size TheNewSize ;

		public NodeResize() {
			this.Text = "R" ;
		}

		protected override void OnMouseUp( MouseEventArgs mevent ) {
			base.OnMouseUp( mevent ) ;
			// After the drag the parent is trimmed back inside its own parent's bounds; the parent
			// must implement IHideShowChildren.
			this.MouseMove -= new MouseEventHandler(NodeResize_MouseMove) ;
			((IHideShowChildren)this.Parent).SetSizeInParentBounds() ;
		}
		protected override void OnMouseDown( MouseEventArgs mevent ) {
			base.OnMouseDown( mevent ) ;
			this.MouseMove += new MouseEventHandler(NodeResize_MouseMove) ;

			LastPos.X = mevent.X ;
			LastPos.Y = mevent.Y ;
		}
		

		#region Methods - Private
		protected void NodeResize_MouseMove( object sender, MouseEventArgs e ) { 
			GrowShrink( e ) ;
		}
		#endregion
		
		#region Methods - Protected
		private void GrowShrink( MouseEventArgs e ) {
			MoveableNode ParentInParent = ((MoveableNode)this.Parent) ;
			PosInBtn = e.Location ;
			//This grows the panel form the 'upper right panel' position.
			TheNewSize = ParentInParent.Size + new Size( PosInBtn.X - LastPos.X , PosInBtn.Y - LastPos.Y ) ;
			ParentInParent.Size = TheNewSize ;
			SetLastPosition(LastPos , PosInBtn) ;
			this.Parent.Refresh() ;
		}
		
		protected void SetLastPosition(Point LastPos , Point PosInBtn) {
			LastPos = PosInBtn ;
		}
		#endregion
	}
	#endregion
}
