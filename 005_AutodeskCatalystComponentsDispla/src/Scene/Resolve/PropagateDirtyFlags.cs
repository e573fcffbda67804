/*
 * Internal byte bits paired with the attribute and bounds-attribute states of DirtyFlags.
 */
namespace Autodesk.Catalyst.Components.Display.Scene.Resolve
{
    internal enum PropagateDirtyFlags : byte
    {
        None                    = 0x00,

        PropagateAttributesDirty    = ( 1 << 0 ),
        PropagateBoundsAttributeDirty = ( 1 << 1 ),
    }
}
