/*
 * An internal type with only an empty constructor and no state.
 */
namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    internal class OperandSurface
    {
        public OperandSurface()
        {
        }
    }
}
