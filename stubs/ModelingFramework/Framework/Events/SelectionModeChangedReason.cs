// Stand-in for the modelling framework: why the selection mode changed.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public enum SelectionModeChangedReason
    {
        SelectionModeChanged,
        SelectionFiltersChanged,
    }
}
