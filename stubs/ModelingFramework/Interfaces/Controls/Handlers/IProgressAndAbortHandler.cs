// Stand-in for the modelling framework: receives progress of a long operation and may ask to abort it.
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Handlers
{
    public interface IProgressAndAbortHandler
    {
    }
}
