/*
 * Three arrow placements: top or left, none, and bottom or right.
 */
namespace SimpleFlowDesigner
{
    public enum ArrowStates { TopOrLeft, None, BottomOrRight };
}
