/*
 * Declares UndoQueue, a class with only an empty public constructor.
 */
namespace Autodesk.Catalyst.Components.AutoCamLink
{
#pragma warning disable 1591

    public class UndoQueue
    {
        public UndoQueue()
        {
        }
    }

#pragma warning restore 1591
}
