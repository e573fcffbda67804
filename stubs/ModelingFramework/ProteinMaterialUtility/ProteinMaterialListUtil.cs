// Stand-in for the modelling framework: look-ups on a document's list of library materials.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public static class ProteinMaterialListUtil
    {
        /// <summary>The document's material of the asset name, or null.</summary>
        public static ProteinMaterial FindByAssetDefinitionName(this List<ProteinMaterial> materials, string assetDefinitionName)
        {
            return materials.Find(m => m.AssetDefinitionName == assetDefinitionName);
        }

        /// <summary>The document's material like this one (same asset and library); the new one is added when there is none.</summary>
        public static ProteinMaterial UseSimilar(this List<ProteinMaterial> materials, ProteinMaterial material)
        {
            ProteinMaterial similar = materials.Find(m => m.AssetDefinitionName == material.AssetDefinitionName && m.LibraryName == material.LibraryName);
            if (similar != null)
                return similar;
            materials.Add(material);
            return material;
        }
    }
}
