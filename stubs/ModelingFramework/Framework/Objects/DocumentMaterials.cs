// Stand-in for the modelling framework: the materials of a document; a material like one already
// there is not added twice.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class DocumentMaterials
    {
        private readonly Document mDocument;
        private readonly List<Material> mMaterials = new List<Material>();

        public DocumentMaterials(Document document)
        {
            mDocument = document;
        }

        /// <summary>The storage the document's materials are kept in.</summary>
        public IStorageProvider StorageProvider
        {
            get { return mDocument.StorageProvider; }
        }

        public int Count
        {
            get { return mMaterials.Count; }
        }

        /// <summary>The document's material of the internal name, or null.</summary>
        public Material FindByInternalName(string internalName)
        {
            return mMaterials.Find(m => m.InternalName == internalName);
        }

        /// <summary>The document's (first) material of the display name, or null.</summary>
        public Material FindByDisplayName(string displayName)
        {
            return mMaterials.Find(m => m.DisplayName == displayName);
        }

        /// <summary>The document's material like this one (the same colours, finish and textures); this one when there is none.</summary>
        public Material UseSimilar(Material material)
        {
            foreach (Material m in mMaterials)
            {
                if (m == material || IsSimilar(m, material))
                    return m;
            }
            material.StorageProvider = StorageProvider;
            mMaterials.Add(material);
            return material;
        }

        private static bool IsSimilar(Material a, Material b)
        {
            return a.AmbientColor == b.AmbientColor && a.DiffuseColor == b.DiffuseColor
                && a.EmissiveColor == b.EmissiveColor && a.SpecularColor == b.SpecularColor
                && a.Glossiness == b.Glossiness && a.Opacity == b.Opacity && a.Refraction == b.Refraction
                && a.DiffuseTexture == b.DiffuseTexture && a.BumpTexture == b.BumpTexture
                && a.BumpAmount == b.BumpAmount && a.TextureMatrix.Equals(b.TextureMatrix)
                && a.TextureAddress == b.TextureAddress && a.Decal == b.Decal;
        }
    }
}
