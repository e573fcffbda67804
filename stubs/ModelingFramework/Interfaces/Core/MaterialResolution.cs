// Stand-in for the modelling framework: which material wins when a node and its parent both carry one.
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public enum MaterialResolution
    {
        /// <summary>The parent's material, when it has one, is kept for the node.</summary>
        ByIteration,
        /// <summary>The node's own material wins over its parent's.</summary>
        NodeMaterialWins,
    }
}
