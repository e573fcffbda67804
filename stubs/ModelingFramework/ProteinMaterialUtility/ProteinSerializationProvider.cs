// Stand-in for the material library: writes and reads library assets with a document. The plain
// provider of this stand-in has no assets to write, so it writes nothing and reads nothing back.
using System;
using System.IO;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public class ProteinSerializationProvider
    {
        internal static readonly ProteinSerializationProvider Plain = new ProteinSerializationProvider("Plain");

        private ProteinSerializationProvider(string providerId)
        {
            ProviderId = providerId;
        }

        public string ProviderId { get; private set; }

        /// <summary>The asset's contents; xml is given the asset's identifier.</summary>
        public Stream SerializeAssetInstance(IntPtr assetInstance, ref string xml)
        {
            return new MemoryStream();
        }

        public IntPtr DeserializeAssetInstance(object document, Stream contents, string xml)
        {
            return IntPtr.Zero;
        }
    }
}
