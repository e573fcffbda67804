// Stand-in for the modelling framework: a document material from the material library, by library
// and asset name, or as a loaded asset instance.
using System;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class ProteinMaterial : RenderCacheContainerObject
    {
        public ProteinMaterial(IStorageProvider provider)
            : base(provider)
        {
        }

        /// <summary>Whether library materials are switched off in this application (they are not).</summary>
        public static bool Disabled { get; set; }

        public string LibraryName { get; set; }
        public string AssetDefinitionName { get; set; }
        public string GenericName { get; set; }
        public IntPtr AssetInstance { get; set; }

        public override RenderCacheContainerCapabilities CacheCapabilities
        {
            get { return RenderCacheContainerCapabilities.Protein; }
        }
    
        /// <summary>The material of the asset in the library, for the document's material list.</summary>
        public ProteinMaterial(System.Collections.Generic.List<ProteinMaterial> materials, string assetDefinitionName, string libraryName)
            : this((IStorageProvider)null)
        {
            AssetDefinitionName = assetDefinitionName;
            LibraryName = libraryName;
        }
    }
}
