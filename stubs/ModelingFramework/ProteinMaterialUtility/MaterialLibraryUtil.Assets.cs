// Stand-in for the material library: the system library, asset copies and the metal materials' relief
// and finish, on the assets of the loaded libraries (AssetLibrary).
using System;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public static partial class MaterialLibraryUtil
    {
        /// <summary>The system library's identifier, or null when none is loaded.</summary>
        public static string GetSystemAssetLibraryIdentifier()
        {
            return AssetLibrary.System == null ? null : AssetLibrary.System.Id;
        }

        /// <summary>The pattern texture of the library's asset, or null.</summary>
        public static MaterialTextureProperties GetPatternTextureProperties(string libraryId, string assetId)
        {
            AssetLibrary.Asset asset = AssetLibrary.Asset.FromIntPtr(AssetLibrary.Find(libraryId, assetId));
            return asset == null ? null : asset.Texture;
        }

        /// <summary>A new asset instance copied from the given one.</summary>
        public static IntPtr CloneAssetInstance(IntPtr assetInstance)
        {
            AssetLibrary.Asset asset = AssetLibrary.Asset.FromIntPtr(assetInstance);
            if (asset == null)
                return IntPtr.Zero;
            return AssetLibrary.Asset.ToIntPtr(new AssetLibrary.Asset { Id = asset.Id, Texture = asset.Texture, ReliefPattern = asset.ReliefPattern, Finish = asset.Finish });
        }

        public static void SetMetalMaterialFinish(IntPtr assetInstance, Finish finish)
        {
            AssetLibrary.Asset.FromIntPtr(assetInstance).Finish = finish;
        }

        public static void SetMetalMaterialReliefPattern(IntPtr assetInstance, ReliefPattern relief)
        {
            AssetLibrary.Asset.FromIntPtr(assetInstance).ReliefPattern = relief;
        }
    }
}
