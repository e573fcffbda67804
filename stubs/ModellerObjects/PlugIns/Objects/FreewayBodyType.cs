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
        /// <summary>A body brought in from another program's file (its faces have no features).</summary>
        FreewayBodyType_External,
        /// <summary>A body of the model (a solid or a surface).</summary>
        Body,
        SketchProfileBody,
        ProfileBody,
        /// <summary>An ordinary body of the model.</summary>
        Regular,
        FreeForm,
        /// <summary>A body shown only while a command previews (not part of the model).</summary>
        ePreviewBodyType,
        eBodyTypeSketchProfile = eFreewayBodyTypeSketchProfile,
        eCompBodyType = Body,
        SURFACE = Sheet,
        eSurfaceBody = Sheet,
        Surface = Sheet,
    }
}
