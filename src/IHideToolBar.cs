/*
 * Contract for a control whose tool bar can be hidden and shown again.
 */
namespace SimpleFlowDesigner
{
    interface IHideToolBar
    {
        void HideToolBar();
        void RevealToolBar();
    }
}
