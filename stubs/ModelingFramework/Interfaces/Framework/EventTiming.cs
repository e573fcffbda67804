// Stand-in for the modelling framework: when in an operation an event is fired.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public enum EventTiming
    {
        Before,
        After,
        Instant,
        Post,
        RenderEnd,
        During,
        PRE_DEFAULT,
    }
}
