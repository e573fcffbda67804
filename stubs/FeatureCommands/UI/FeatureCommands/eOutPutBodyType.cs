// Stand-in for the modeller's feature-commands assembly: what kind of body a feature interactor
// (extrude, loft, sweep, revolve) builds, as the surface commands ask for it.
namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public enum eOutPutBodyType
    {
        SurfaceBody,
        /// <summary>A surface or a solid, as the profile gives.</summary>
        GenericBody,
        /// <summary>The spelling the surface extrude and loft commands use.</summary>
        Surface = SurfaceBody,
    }
}
