// Stand-in for the modeller's object model: kinds of timeline feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum FreewayFeatureType
    {
        kFreewayGroupReorderFeature,
        kRotationalUpdateFeature,
        kHorizontalUpdateFeature,
        kVerticalUpdateFeature
    }
}
