using System;

namespace SimpleFlowDesigner
{
    /// <summary>
    /// When clicked on opens up the Text Edit panel
    /// </summary>
    class TextEdit : NodeControl
    {
        static NodeTextEditorForm TEForm = new NodeTextEditorForm();

        public TextEdit()
        {
            Text = "T";
        }

        /// <summary>
        /// Called by delete method of delete button
        /// </summary>
        public void ParentClosing()
        {
            if(TEForm.EditingNode == this.Parent)
                TEForm.ReverseUpdatableState();
        }

        #region On Events
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            TEForm.EditingNode = (NodeBase)this.Parent;
        }
        #endregion
    }
}
