// Stand-in for the modeller's object model: what a body is used for.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum FreewayBodyType
    {
        kModelBody,
        kPreviewInterferenceBody,
        /// <summary>A sketch's profile (the region its curves close).</summary>
        Profile,
        eFreewayBodyTypeSketchProfile,
        /// <summary>An open surface body.</summary>
        Sheet,
        SheetBody,
        /// <summary>A sketch's body (its curves).</summary>
        SKETCH,
        Sketch,
        /// <summary>A body stripped of its history (a dumb solid).</summary>
        StrippedBody,
        eSketch,
        /// <summary>A closed solid body.</summary>
        Solid,
        /// <summary>A body of the model (a solid or a surface).</summary>
        Body,
    }
}
