namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    // This class ensures that the assembly containing this class is always loaded
    // whenever another assembly in the same component is loaded
    public class FIEntityTracking_DummyLoader
    {
    }
}
