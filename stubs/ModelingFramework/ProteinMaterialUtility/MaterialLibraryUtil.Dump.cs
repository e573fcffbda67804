// Stand-in for the material library: an asset's name and a debug listing of it, for dumps.
using System;
using System.Diagnostics;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public static partial class MaterialLibraryUtil
    {
        /// <summary>The asset's name (its identifier in its library), or null for none.</summary>
        public static string GetAssetInstanceName(IntPtr assetInstance)
        {
            AssetLibrary.Asset asset = AssetLibrary.Asset.FromIntPtr(assetInstance);
            return asset == null ? null : asset.Id;
        }

        /// <summary>Writes the asset's properties to the trace, indented by the level given.</summary>
        public static void DumpAssetInstance(IntPtr assetInstance, int indentLevel)
        {
            AssetLibrary.Asset asset = AssetLibrary.Asset.FromIntPtr(assetInstance);
            string indent = new string(' ', 2 * indentLevel);
            if (asset == null)
            {
                Trace.WriteLine(indent + "no asset");
                return;
            }
            Trace.WriteLine(indent + "Id: " + asset.Id);
            if (asset.Texture != null)
                Trace.WriteLine(indent + "Texture: " + asset.Texture.TextureFile);
        }
    }
}
