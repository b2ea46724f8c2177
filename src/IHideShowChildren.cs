/*
 * Contract for controls that show, hide and size child controls and organise the last selected
 * one.
 */
namespace SimpleFlowDesigner
{
    public interface IHideShowChildren
    {
        void OrganiseLastSelectedControl(System.EventArgs e);
        void ShowChildren();
        void HideChildren();
        void SetChildVisibleState(bool state);
        void SetSizeInParentBounds();
    }
}
