// Stand-in for the modelling framework: which adornments an update adornment request shows or hides.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.Flags]
    public enum AdornmentFlags
    {
        None = 0,
        /// <summary>The system's adornment is shown.</summary>
        System = 0x01,
        /// <summary>The user's adornment hides the object's own graphics.</summary>
        User = 0x02,
        ShowVertices = 0x04,
        ShowCurve = 0x08,
        HideVertices = 0x10,
        HideCurve = 0x20,
    }
}
