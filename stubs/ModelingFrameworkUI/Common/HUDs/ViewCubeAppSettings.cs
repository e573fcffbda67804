// Stand-in for the modelling framework's user interface layer: the defaults an application gives
// the view cube (snap to the nearest view, fit the scene, keep the scene upright).
namespace Autodesk.Catalyst.UI.Common.HUDs
{
    public static class ViewCubeAppSettings
    {
        public static bool mbSnapDefault = true;
        public static bool mbFitSceneDefault = true;
        public static bool mbKeepSceneUpDefault = false;
    }
}
