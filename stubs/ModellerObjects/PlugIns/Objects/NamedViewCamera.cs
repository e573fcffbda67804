// Stand-in for the modeller's object model: where a new named view takes its camera from.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum NamedViewCamera
    {
        /// <summary>The camera the document's active sheet is seen through now.</summary>
        NamedViewCamera_View,
        /// <summary>The standard camera looking at the model from the back.</summary>
        cBack
    }
}
