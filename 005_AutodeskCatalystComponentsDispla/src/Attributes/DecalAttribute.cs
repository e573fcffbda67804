using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Holds a list of texture map items that are enumerable. Items are added without duplicates.
    /// </summary>
    public class DecalAttribute : Attribute, IEnumerable<TextureMapItem>
    {
        public DecalAttribute()
        {
            mTextureMapItemList = new List<TextureMapItem>();
        }

        /// <summary>
        /// Construct the DecalAttribute from an activation context.
        /// </summary>
        public DecalAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Get the AttributeType for DecalAttribute.
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.Decal; }
        }

        /// <summary>
        /// Add a Texture Map Item to this attribute.
        /// </summary>
        public void AddTextureMapItem(TextureMapItem item)
        {
            // Contains uses the item's equality, so a duplicate entry is ignored.
            if (!mTextureMapItemList.Contains(item))
            {
                mTextureMapItemList.Add(item);
            }
        }

        public int TextureMapItemCount()
        {
            return mTextureMapItemList == null ? 0 : mTextureMapItemList.Count;
        }

        /// <summary>
        /// Returns null for an index out of range instead of throwing.
        /// </summary>
        public TextureMapItem GetTextureMapItemByIndex(int index)
        {
            if (mTextureMapItemList != null
                && mTextureMapItemList.Count > index
                && index >= 0)
                return mTextureMapItemList[index];
            else
                return null;
        }

        public void ClearTextureMapItems()
        {
            mTextureMapItemList.Clear();
        }

        public override void Save(IStorageContext context)
        {
            // Save out the base types
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();

            // store list of TextureMap Items
            context.CurrentStream.SaveListBase<TextureMapItem>("TextureMapItemList", mTextureMapItemList);
        }

        public override void Load(IStorageContext context)
        {
            // Only storage version 0 is read. Any other version leaves the fields unchanged.
            if (context.CurrentObject.StorageObjectVersion == 0)
            {
                // Load the base types
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadListBase<TextureMapItem>("TextureMapItemList", out mTextureMapItemList);
            }
        }

        IEnumerator<TextureMapItem> IEnumerable<TextureMapItem>.GetEnumerator()
        {
            return mTextureMapItemList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mTextureMapItemList.GetEnumerator();
        }

        /// <summary>
        /// Calls Visitor.Visit() for this type, allowing the resolve method
        ///	to be explicitly defined and avoiding code doing explicit type checks.
        /// </summary>
        /// <param name="visitor">visitor to visit.</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            // The cast picks the base Attribute overload of Visit, so visitors handle decals as a
            // generic attribute.
            visitor.Visit((Attribute)this);
        }

        #region Fields

        private List<TextureMapItem> mTextureMapItemList;

        #endregion

    }// end-of-class

}// end-of-namespace
