// Stand-in for the modelling framework: when an update request is carried out (the stand-in carries
// every request out at once).
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum UpdateTiming
    {
        Immediate,
    }
}
