// Stand-in for the modeller's kernel: the modelling kernel's entry points. The kernel is not here,
// so starting it has nothing to start.
namespace Autodesk.Catalyst.Freeway.Components.FIModeling
{
    public static class FIModelingUtil
    {
        public static void StartModeler()
        {
        }
    }
}
