// Stand-in for the material library: the asset libraries the host loaded and their assets. A library
// is read from a plain XML file:
//   <AssetLibrary Id="..."><Asset Id="..." TextureFile="..." UScale="1" VScale="1" Rotate="0" /></AssetLibrary>
// An asset instance is handed out as the handle (IntPtr) of the asset object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public class AssetLibrary
    {
        private static readonly Dictionary<string, AssetLibrary> sLibraries = new Dictionary<string, AssetLibrary>();
        private readonly Dictionary<string, IntPtr> mAssets = new Dictionary<string, IntPtr>();

        /// <summary>The library loaded first: the system library.</summary>
        public static AssetLibrary System { get; private set; }

        public string Id { get; private set; }

        /// <summary>Loads the library file; the first library loaded is the system library.</summary>
        public static AssetLibrary Load(string file)
        {
            XElement root = XElement.Load(file);
            AssetLibrary library = new AssetLibrary { Id = (string)root.Attribute("Id") };
            foreach (XElement element in root.Elements("Asset"))
            {
                Asset asset = new Asset
                {
                    Id = (string)element.Attribute("Id"),
                    Texture = element.Attribute("TextureFile") == null ? null : new MaterialTextureProperties
                    {
                        TextureFile = (string)element.Attribute("TextureFile"),
                        UScale = ParseFloat(element, "UScale", 1f),
                        VScale = ParseFloat(element, "VScale", 1f),
                        Rotate = ParseFloat(element, "Rotate", 0f)
                    }
                };
                library.mAssets[asset.Id] = Asset.ToIntPtr(asset);
            }
            sLibraries[library.Id] = library;
            if (System == null)
                System = library;
            return library;
        }

        private static float ParseFloat(XElement element, string name, float value)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? value : float.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>The asset instance of the library, or IntPtr.Zero.</summary>
        public static IntPtr Find(string libraryId, string assetId)
        {
            AssetLibrary library;
            IntPtr asset;
            if (libraryId != null && assetId != null && sLibraries.TryGetValue(libraryId, out library) && library.mAssets.TryGetValue(assetId, out asset))
                return asset;
            return IntPtr.Zero;
        }

        /// <summary>An asset of a library, or a copy of one made to be changed.</summary>
        public class Asset
        {
            public string Id { get; set; }
            public MaterialTextureProperties Texture { get; set; }
            public ReliefPattern ReliefPattern { get; set; }
            public Finish Finish { get; set; }

            internal static IntPtr ToIntPtr(Asset asset)
            {
                return GCHandle.ToIntPtr(GCHandle.Alloc(asset));
            }

            public static Asset FromIntPtr(IntPtr assetInstance)
            {
                return assetInstance == IntPtr.Zero ? null : (Asset)GCHandle.FromIntPtr(assetInstance).Target;
            }
        }
    }
}
