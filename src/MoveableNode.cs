/*
 * Base for nodes that users move and resize on a NodeDocumentSurface. It keeps the NM control near
 * the top-right corner whenever the size changes. It shows a node's child controls when the mouse
 * enters it, hides those of the previously entered node, and can shrink the node back inside its
 * parent. The surface's ControlLast field is the shared state behind the show/hide switching.
 */
namespace SimpleFlowDesigner {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	#region MoveableNode : ProcessObject
	public abstract class MoveableNode : ProcessObject , IHideShowChildren{
		protected delegate void SetSize(EventArgs eventargs) ;
		protected delegate void PaintTheForm( PaintEventArgs e ) ;

		private bool AreChildButtonsVisible ;
		protected NodeMove NM = new NodeMove() ;
		protected int InteriorPadding = 2 ;

		public MoveableNode() {
			this.SizeChanged += new EventHandler(MovableNode_SizeChanged) ;
			this.Controls.Add( this.NM ) ;
		}

		private void MovableNode_SizeChanged( object sender, EventArgs e ) {
			this.NM.Location = HWidth(1) ;
		}

		/// <summary>
		/// Computes the x of a corner button with NoRight button slots to its right; e.g. Width 200
		/// and a 20-pixel-wide NM give 200 - (5 + 24*1) - 20 = 151 for NoRight 1, at y 5.
		/// </summary>
		protected Point HWidth( int NoRight) {
			return new Point( this.Width - (SideTopBuffer + (InterButtonBuffer + this.NM.Width) * NoRight) - this.NM.Width , SideTopBuffer) ;
		}
		
		#region Mouse Handling
		protected override void OnMouseEnter( EventArgs e ) {
			OrganiseLastSelectedControl(e);
		}

		/// <summary>This conserve's Charging up the CPU by only 
		///triggering Mouse enter effects once on a node.</summary>
		public void OrganiseLastSelectedControl( EventArgs e ) {
			// ControlLast changes to this here. So next click changes this before the EnterEvent is called...
			// spotted by accately logging that mouseenters are not 1:1 before and after drawing the mouse enter effects.
			NodeDocumentSurface NewNDS = (NodeDocumentSurface) this.Parent ;
			// Only a change of node does any work; the parent must be a NodeDocumentSurface or the
			// cast throws.
			if(this != NewNDS.ControlLast) {
				if(NewNDS.ControlLast != null) NewNDS.ControlLast.HideChildren() ;
				if(!AreChildButtonsVisible) this.ShowChildren() ;
				NewNDS.ControlLast = this ;
				base.OnMouseEnter( e ) ;
			}

		}

		public void ShowChildren() {
			this.SetChildVisibleState(true);
		}
		public void HideChildren() {
			this.SetChildVisibleState(false) ;
		}
		public void SetChildVisibleState( bool state ) {
			foreach(Control tmpCont in this.Controls) {
				// Exact type comparison, so Label and DocumentContainer children keep their
				// visibility while subclasses of them are still switched.
				if(tmpCont.GetType() != typeof(Label) && tmpCont.GetType() != typeof(DocumentContainer))
					tmpCont.Visible = state; 
				AreChildButtonsVisible = state ;
			}
		}
		public void SetSizeInParentBounds() {
			int RightEdge = this.Location.X + this.Size.Width ;
			int BottomEdge = this.Location.Y + this.Size.Height ;

			bool IsSizeOverWidthBounds = IsOverBounds( this.Parent.Size.Width , RightEdge ) ;
			bool IsSizeOverHeightBounds = IsOverBounds( this.Parent.Size.Height , BottomEdge ) ;

			if(IsSizeOverWidthBounds) {
				this.Size = new Size( ShrinkNode( this.Parent.Size.Width , RightEdge , this.Size.Width ) , this.Size.Height ) ;
				this.Refresh();
			}
			if(IsSizeOverHeightBounds){
				this.Size = new Size( this.Size.Width , ShrinkNode( this.Parent.Size.Height , BottomEdge , this.Size.Height )) ;
				this.Refresh();
			}

		}

		/// <summary>
		/// Pulls the far edge to one pixel inside the parent; e.g. parent width 500, X 400 and
		/// width 150 give 150 + (500 - 550) - 1 = 99.
		/// </summary>
		private int ShrinkNode( int ParentSize , int FarEdge , int NodeSize ) {
			int PushBack = ParentSize - FarEdge ;
			return NodeSize + PushBack -1 ;
		}

		private bool IsOverBounds( int ParentSize , int LocationAndSize ) {
			return (ParentSize < LocationAndSize) ;
		}
		#endregion

	}
	#endregion
	
}
