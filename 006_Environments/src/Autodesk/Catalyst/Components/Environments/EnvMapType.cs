namespace Autodesk.Catalyst.Components.Environments
{
    /// <summary>
    /// How an environment map's image is laid out: a latitude/longitude panorama (the lighting
    /// maps) or an image seen from the view (a feature's texture).
    /// </summary>
    public enum EnvMapType
    {
        LatLong,
        ViewSpace
    }
}
