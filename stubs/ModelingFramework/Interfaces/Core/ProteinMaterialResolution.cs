// Stand-in for the modelling framework: which library material wins when a node and its parent both carry one.
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public enum ProteinMaterialResolution
    {
        /// <summary>One library material for the whole sub-tree.</summary>
        OneProteinMaterial,
        /// <summary>The node's own library material wins over its parent's.</summary>
        NodeMaterialWins,
    }
}
