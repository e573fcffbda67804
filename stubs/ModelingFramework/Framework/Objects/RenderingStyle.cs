// Stand-in for the modelling framework: a named look for the display (shaded, illustration, ...),
// kept in a document's storage. A subclass gives its kind and copies its own fields in OnClone.
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class RenderingStyle : StorageObject
    {
        private Document mDocument;
        private string mUniqueIdentifier;
        private OverrideMask mOverride;

        protected RenderingStyle(IStorageProvider provider)
            : this(provider, Guid.NewGuid().ToString())
        {
        }

        protected RenderingStyle(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected RenderingStyle(Document document)
            : this(document, Guid.NewGuid().ToString())
        {
        }

        protected RenderingStyle(Document document, string uniqueIdentifier)
            : this(document == null ? null : document._StorageProvider, uniqueIdentifier)
        {
            mDocument = document;
        }

        protected RenderingStyle(IStorageProvider provider, string uniqueIdentifier)
            : base(provider)
        {
            mUniqueIdentifier = uniqueIdentifier;
        }

        public Document Document
        {
            get { return mDocument; }
        }

        public string UniqueIdentifier
        {
            get { return mUniqueIdentifier; }
        }

        public string Name { get; set; }

        public Image LargeImage { get; set; }

        public Image SmallImage { get; set; }

        public StyleClassification StyleClassification { get; set; }

        /// <summary>What this copy overrides of the style it was made from.</summary>
        public OverrideMask Override
        {
            get { return mOverride; }
        }

        /// <summary>The kind of style (shaded, illustration, ...), as shown to the user.</summary>
        public abstract string UniqueStyleType { get; }

        public void SetOverride(OverrideMask mask)
        {
            mOverride |= mask;
        }

        /// <summary>A copy with the subclass's fields (OnClone) and this class's.</summary>
        public RenderingStyle Clone()
        {
            RenderingStyle clone = OnClone();
            if (clone != null)
            {
                clone.Name = Name;
                clone.LargeImage = LargeImage;
                clone.SmallImage = SmallImage;
                clone.StyleClassification = StyleClassification;
                clone.mOverride = mOverride;
            }
            return clone;
        }

        protected abstract RenderingStyle OnClone();

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveString("UniqueIdentifier", mUniqueIdentifier);
            context.CurrentStream.SaveString("Name", Name);
            context.CurrentStream.SaveInt32("StyleClassification", (int)StyleClassification);
            context.CurrentStream.SaveInt32("Override", (int)mOverride);
        }

        public override void Load(IStorageContext context)
        {
            string name;
            int classification, mask;
            context.CurrentStream.LoadString("UniqueIdentifier", out mUniqueIdentifier);
            context.CurrentStream.LoadString("Name", out name);
            context.CurrentStream.LoadInt32("StyleClassification", out classification);
            context.CurrentStream.LoadInt32("Override", out mask);
            Name = name;
            StyleClassification = (StyleClassification)classification;
            mOverride = (OverrideMask)mask;
        }
    }
}
