// Stand-in for the material library (native asset library behind the library materials): a plain
// library that holds the assets of the libraries the host loaded (AssetLibrary), none unless it loaded one.
using System;
using System.Drawing;
using System.IO;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public static partial class MaterialLibraryUtil
    {
        /// <summary>The asset of the library by name: none here.</summary>
        public static IntPtr GetAssetInstanceIntPtr(string libraryName, string assetDefinitionName)
        {
            return AssetLibrary.Find(libraryName, assetDefinitionName);
        }

        public static Color GetDiffuseColor(IntPtr assetInstance)
        {
            return Color.Black;
        }

        public static ProteinSerializationProvider GetActiveSerializationProvider()
        {
            return ProteinSerializationProvider.Plain;
        }

        public static ProteinSerializationProvider GetSerializationProvider(string providerId)
        {
            return providerId == ProteinSerializationProvider.Plain.ProviderId ? ProteinSerializationProvider.Plain : null;
        }

        /// <summary>An asset read back from saved contents: none can be made here.</summary>
        public static IntPtr DeserializeAsset(Stream contents, string xml)
        {
            return IntPtr.Zero;
        }
    }
}
