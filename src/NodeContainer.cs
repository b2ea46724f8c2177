/*
 * Wraps a single DocumentContainer in a panel; the container is created with the panel and added
 * at construction.
 */
namespace SimpleFlowDesigner {
	using System.Windows.Forms;

	#region NodeContainer : Panel
	class NodeContainer : Panel {
		private DocumentContainer Process = new DocumentContainer() ;

		public NodeContainer(  )
		{
			this.Controls.Add(this.Process);
		}

	}
	#endregion
}
