/*
 * Base panel for all diagram objects. It holds the shared spacing constants, keeps an object
 * inside its parent, and saves or restores the object's size and location as XML attributes.
 */
using System.Xml.Linq;

namespace SimpleFlowDesigner {
	using System.Collections.Generic ;
	using System.Drawing;
	using System.Windows.Forms;

	
	public abstract class ProcessObject : Panel {
		protected static int InterButtonBuffer = 4 ;
		protected static int SideTopBuffer = 5 ;
		protected static int NodeInteriorBuffer = 60 ;

		public ProcessObject( )
		: base () {
			this.BackColor = Color.Transparent ;
		}
		/// Check if any part of the node is over the edges of the parent form.
		/// If it is. Bring the Node on to the Parent Form.
		public void TestIfOutOfDocBounds() {
			if(this.Location.X < 0) {
				this.Location = new Point(0 , this.Location.Y) ;
			}
			if(this.Location.Y < 0) {
				this.Location = new Point(this.Location.X , 0) ;
			}
			// The right and bottom checks run last, so an object larger than its parent ends at a
			// negative position; e.g. width 400 in a 300-wide parent gives X -100.
			if((this.Location.X + this.Width) > this.Parent.Width) {
				this.Location = new Point((this.Parent.Width - this.Width) , this.Location.Y) ;
			}
			if((this.Location.Y + this.Height) > this.Parent.Height) {
				this.Location = new Point(this.Location.X , (this.Parent.Height - this.Height)) ;
			}
		}

		/// <summary>
		/// Produces the four geometry attributes under the same names LoadDoc reads back for
		/// LoadNode.
		/// </summary>
		protected List<XAttribute> ProfilePONode() {
			List<XAttribute> AttrList = new List<XAttribute>() ;

			AttrList.Add( new XAttribute( "Width" , this.Width ) ) ;
			AttrList.Add( new XAttribute( "Height" , this.Height ) ) ;
			AttrList.Add( new XAttribute( "Location.X" , this.Location.X ) ) ;
			AttrList.Add( new XAttribute( "Location.Y" , this.Location.Y ) ) ;

			return AttrList ;
		}
		public void LoadNode(string NewWidth , string NewHeight , string LocationX , string LocationY) {
			// int.Parse throws on non-numeric text, and any size already set stays changed.
			this.Width = int.Parse( NewWidth ) ;
			this.Height = int.Parse( NewHeight ) ;
			this.Location = new Point( int.Parse( LocationX ) , int.Parse( LocationY ) ) ;
		}
		protected override void OnPaint( PaintEventArgs e ) {
			base.OnPaint( e ) ;
		}
	}
	

}
