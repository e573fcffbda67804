// Stand-in for the modelling framework: a document material (colours, finish, textures).
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class Material : RenderCacheContainerObject
    {
        public Material(IStorageProvider provider)
            : base(provider)
        {
            TextureMatrix = Matrix3d.Identity;
            Opacity = 1;
        }

        /// <summary>A material of the document's materials, in their storage.</summary>
        public Material(Components.Framework.Objects.DocumentMaterials materials)
            : this(materials.StorageProvider)
        {
        }

        private int mReferences;

        /// <summary>How many objects use the material.</summary>
        public int References
        {
            get { return mReferences; }
        }

        public void AddRef()
        {
            mReferences++;
        }

        public void RemoveRef()
        {
            mReferences--;
        }

        public string InternalName { get; set; }
        public string DisplayName { get; set; }
        public Color AmbientColor { get; set; }
        public Color DiffuseColor { get; set; }
        public Color EmissiveColor { get; set; }
        public Color SpecularColor { get; set; }
        public double Glossiness { get; set; }
        public double Opacity { get; set; }
        public double Refraction { get; set; }
        public ResourceImage DiffuseTexture { get; set; }
        public ResourceImage BumpTexture { get; set; }
        public double BumpAmount { get; set; }
        public Matrix3d TextureMatrix { get; set; }
        public TextureAddress TextureAddress { get; set; }
        public bool Decal { get; set; }

        public override RenderCacheContainerCapabilities CacheCapabilities
        {
            get { return RenderCacheContainerCapabilities.Texture; }
        }
    }
}
