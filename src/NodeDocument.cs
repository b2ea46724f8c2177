/*
 * Hosts a scrollable NodeDocumentSurface and lets callers add new nodes or connectors to it, show
 * its resize dialogue or start a new document. LoadDoc rebuilds a diagram from XML. Each child
 * element is matched by name, and a node of that kind is created, added to the surface and given
 * its saved size, location and text. The node is then pulled back inside the surface bounds.
 * Terminal nodes are not created; they are loaded into controls already on the surface.
 */
using System.Xml.Linq;

namespace SimpleFlowDesigner {
	using System;
	using System.Collections.Generic ;
	using System.Linq ;
	using System.Drawing;
	using System.Windows.Forms ;

	#region NodeDocument : Panel
	class NodeDocument : Panel {
		private NodeDocumentSurface NDS = new NodeDocumentSurface() ;
		
		public NodeDocument() {
			this.SuspendLayout();
			this.Controls.Add(this.NDS);
			this.MinimumSize = new Size(400, 400);
			this.ResumeLayout();
			// AutoScroll lets the panel scroll when the surface is larger than the visible area.
			this.AutoScroll = true;
			this.Name = "NodeDocument" ;
		}

		#region Public Methods
		public void ShowResizeDialogue() {
			this.NDS.ShowResizeDialougue() ;
		}
		public void NewDocument() {
			this.NDS.NewDocument() ;
		}

		public void AddProcessNode( ) {
			this.SuspendLayout();
			this.NDS.Controls.Add( new ProcessNode( ) );
			this.ResumeLayout();
		}
		public void AddDecisionNode( ) {
			this.SuspendLayout();
			this.NDS.Controls.Add( new DecisionNode( ) );
			this.ResumeLayout();

		}

        public void AddInputOutPutNode( ) {
            this.SuspendLayout();
            this.NDS.Controls.Add( new InputOutPutNode( ) );
            this.ResumeLayout();
        }

		public void AddPreDefinedProcessNode( ) {
			this.SuspendLayout();
			this.NDS.Controls.Add( new PreDefinedProcessNode( ) );
			this.ResumeLayout();
		}

		public void AddConnector() {
			this.SuspendLayout();
			this.NDS.Controls.Add(new Connector());
			this.ResumeLayout();
		}

		public void LoadDoc( XElement doc ) {
			this.SuspendLayout() ;
			IEnumerable<XElement> elements ;
			elements = doc.Elements() ;
			this.Name = doc.Name.ToString() ;

			// i indexes the surface's existing child controls, which are expected to be terminal
			// nodes in order from index 0.
			int i = 0 ;

			foreach( XElement ele in elements ) {
				// Element names not listed below are skipped.
				switch( ele.Name.ToString() ) {
				
					case "Settings" :
						// Bounds checks use the surface size at the moment they run, so Settings
						// only affects nodes that appear after it.
						this.NDS.Width = int.Parse( ele.Attribute( "Width" ).Value ) ;
						this.NDS.Height = int.Parse( ele.Attribute( "Height" ).Value ) ;
						break ;

					case "TerminalNode":
						if(i < 3) {
							TerminalNode tmp = (TerminalNode)this.NDS.Controls[i] ;
							// A missing attribute makes Value throw a NullReferenceException,
							// which LoadDoc does not catch.
							tmp.LoadNode(
									ele.Attribute("Width").Value, 
									ele.Attribute("Height").Value, 
									ele.Attribute("Location.X").Value, 
									ele.Attribute("Location.Y").Value) ;
							i++ ;
							tmp.TestIfOutOfDocBounds() ;

							// Runs once, on the second terminal node loaded.
							if(i == 2)
								tmp.CompletedTNodeCreation() ;
						}

						break ;

					case "ProcessNode":
						//Create node, add to Control bed... move to location...
						ProcessNode pn = new ProcessNode() ;
						// Each node is added before TestIfOutOfDocBounds runs, because that method
						// reads Parent's size.
						this.NDS.Controls.Add( pn ) ;
						pn.LoadProcessNode(
								ele.Attribute("Width").Value, 
								ele.Attribute("Height").Value, ele.Attribute("Location.X").Value, 
								ele.Attribute("Location.Y").Value, 
								ele.Attribute("Text").Value) ;
						pn.TestIfOutOfDocBounds() ;
						break ;

					case "DecisionNode":
						DecisionNode dn = new DecisionNode() ;
						this.NDS.Controls.Add( dn ) ;
						dn.LoadDecisionNode(
								ele.Attribute("Width").Value, ele.Attribute("Height").Value, 
								ele.Attribute("Location.X").Value, ele.Attribute("Location.Y").Value, 
								ele.Attribute("Text").Value) ;
						dn.TestIfOutOfDocBounds() ;
						break ;

					case "InputOutPutNode":
						InputOutPutNode iopn = new InputOutPutNode() ;
						this.NDS.Controls.Add( iopn ) ;
						iopn.LoadInputOutPutNode(
								ele.Attribute("Width").Value, ele.Attribute("Height").Value, 
								ele.Attribute("Location.X").Value, ele.Attribute("Location.Y").Value, 
								ele.Attribute("Text").Value) ;
						iopn.TestIfOutOfDocBounds() ;
						break ;

					case "PreDefinedProcessNode":
						PreDefinedProcessNode pdnde = new PreDefinedProcessNode() ;
						this.NDS.Controls.Add(pdnde) ;
						// With no child elements only the geometry is restored; otherwise the
						// first child node is cast to XElement and passed on.
						if(ele.Elements().Count() < 1) {
							pdnde.LoadNode(
									ele.Attribute("Width").Value, ele.Attribute("Height").Value, 
									ele.Attribute("Location.X").Value, ele.Attribute("Location.Y").Value) ;
						}
						else
							pdnde.LoadPreDefinedProcessNode(
									ele.Attribute("Width").Value, ele.Attribute("Height").Value, 
									ele.Attribute("Location.X").Value, ele.Attribute("Location.Y").Value, 
									(XElement)ele.FirstNode) ;
						pdnde.TestIfOutOfDocBounds() ;
						break ;

					case "Connector":
						Connector conn = new Connector() ;
						this.NDS.Controls.Add(conn) ;
						conn.LoadConnector(
								ele.Attribute("Text").Value, 
								ele.Attribute("Horisontial").Value, 
								ele.Attribute("ConWidth").Value, 
								ele.Attribute("ArrowState").Value, 
								ele.Attribute("LabelVisibleState").Value, 
								ele.Attribute("Location.X").Value, 
								ele.Attribute("Location.Y").Value) ;
						conn.TestIfOutOfDocBounds() ;
						break ;

				}
			}
			
			this.ResumeLayout() ;
		}
		#endregion


	}
	#endregion

}
