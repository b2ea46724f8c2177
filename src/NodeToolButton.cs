/*
 * Toolbar button that shows only its image, with white pixels drawn as transparent.
 */
namespace SimpleFlowDesigner {
	using System.Drawing;
	using System.Windows.Forms ;

	#region class NodeToolButton : ToolStripButton
	class NodeToolButton : ToolStripButton {
		public NodeToolButton() {
			DisplayStyle = ToolStripItemDisplayStyle.Image ;
			ImageTransparentColor = Color.White ;
		}
	}
	#endregion
}
