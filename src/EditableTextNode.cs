using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;

namespace SimpleFlowDesigner
{
    public abstract class EditableTextNode : ResizeableNode, ISaveMyself
    {
        private DeleteNodeTE DN;
        private TextEdit TE = new TextEdit();
        protected NodeOutLine NO = new NodeOutLine();

        public EditableTextNode()
        {
            DN = new DeleteNodeTE(TE);
            SizeChanged += new EventHandler(EditableTextNode_SizeChanged);
            Controls.Add(DN);
            Controls.Add(TE);

            // The base constructor's width change ran before this handler was attached, so the
            // child controls are placed explicitly here.
            SizeControls();
        }

        /// <summary>
        /// Locate the child controls at the Top Right and Left buttom of the Node
        /// </summary>
        private void SizeControls()
        {
            DN.Location = new Point(Width - DN.Width - ProcessObject.SideTopBuffer, ProcessObject.SideTopBuffer);
            TE.Location = HWidth(2);
        }

        /// <summary>
        /// Calls SizeControls on the event of the node being resized
        /// </summary>
        private void EditableTextNode_SizeChanged(object sender, EventArgs e)
        {
            SizeControls();
        }

        /// <summary>
        /// Adds the text of the TE control after the base attributes.
        /// </summary>
        protected List<XAttribute> ProfileETNode()
        {
            List<XAttribute> L = ProfilePONode();
            L.Add(new XAttribute("Text", TE.Text));

            return L;
        }

        /// <summary>
        /// Collect the data required to recreate this Node in an XML document and return the data in a one off XElement
        /// </summary>
        public XElement ProfileMe()
        {
            List<XAttribute> L = ProfilePONode();
            // Name becomes the element name, so it must be a valid XML name.
            XElement X = new XElement(Name);

            foreach (XAttribute A in L) X.Add(A);

            // Writes the node's own Text property, not the TE control's text.
            X.Add(new XAttribute("Text", Text));
            return X;
        }
    }
}
