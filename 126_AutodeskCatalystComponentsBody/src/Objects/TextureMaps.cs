using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Graphics;
using Autodesk.Catalyst.Components.Body.PlugIn;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    ///<para> TextureMaps is a collection of <see cref="Autodesk.Catalyst.Components.Body.Objects.TextureMap"/> handles.</para>
    ///<para> It provides for uniform access to the collection of TextureMap's whether the TextureMap's are owned by the meshes of a body </para>
    ///<para> or by the associated graphics/render payload.</para>
    /// </summary>
    ///<seealso cref="Autodesk.Catalyst.Components.Body.Objects.TextureMap"/>
    ///<seealso cref="Autodesk.Catalyst.Components.Body.Objects.Payload"/>
    ///<seealso cref="Autodesk.Catalyst.Components.Interfaces.Storage.StorageObjectIdentified"/>
    public class TextureMaps : StorageObjectIdentified, IEnumerable<TextureMap>, IStorageObjectCloneable
    {
        /// <summary>
        /// Each texture map is held through a storage handle, so the collection persists and clones
        /// as handle references rather than as embedded TextureMap data.
        /// </summary>
        private LinkedList<StorageObjectHandle<TextureMap>> mTextureMaps;

        /// <summary>
        /// <para> This constructor creates an empty set of TextureMaps, </para>
        /// <para> which is initialized from the specified Mesh. The mesh specifies the StorageProvider </para>
        /// <para> for the TextureMap collection.</para>
        /// </summary>
        /// <param name="mesh">Mesh determines the StorageProvider to be used for this object.</param>
        ///<seealso cref="Autodesk.Catalyst.Components.Body.Objects.TextureMap"/>
        /// <seealso cref="Autodesk.Catalyst.Components.Body.Objects.Payload"/>
        public TextureMaps(Mesh mesh) : base(mesh._StorageProvider)
        {
            // Only this constructor creates the list. The activation constructor leaves it unset
            // until Load assigns it from the stream.
            mTextureMaps = new LinkedList<StorageObjectHandle<TextureMap>>();
        }

        /// <summary>
        /// <para>This constructor is used by the MemberwiseActivation/CallbackActivation mechanism </para>
        /// <para> to support IStorageObject fault activation.  If you are a developer and are </para>
        /// <para> instantiating new object use one of the other constructors.</para>
        /// </summary>
        /// <param name="context">Context defines the StorageProvider for the new object.</param>
        ///<seealso cref="Autodesk.Catalyst.Components.Body.Objects.TextureMap"/>
        /// <seealso cref="Autodesk.Catalyst.Components.Body.Objects.Payload"/>
        public TextureMaps(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// <para>Add a TextureMap to the collection.</para>
        /// </summary>
        /// <param name="textureMap">It's ok for a TextureMap to already exist in the collection.</param>
        public virtual void Add(TextureMap textureMap)
        {
            // Adding a map that is already present leaves the collection unchanged, so callers may
            // add the same map more than once.
            if (!mTextureMaps.Contains(textureMap))
            {
                StorageObjectHandle<TextureMap> handle = new StorageObjectHandle<TextureMap>(textureMap);
                // Maps are appended, so enumeration, save and load keep insertion order.
                mTextureMaps.AddLast(handle);
            }
        }

        /// <summary>
        /// <para>Remove all TextureMap's from the collection.</para>
        /// </summary>
        public virtual void Clear()
        {
            mTextureMaps.Clear();
        }

        /// <summary>
        /// <para>Gets the size of the TextureMap collection.</para>
        /// </summary>
        public int Count
        {
            get { return mTextureMaps.Count; }
        }

        /// <summary>
        /// <para>Save the TextureMap collection to the specified stream.</para>
        /// <remarks>This is for internal use and should not be called directly by clients.</remarks>
        /// </summary>
        public override void Save(IStorageContext context)
        {
            // The base state is written inside its own "StorageObjectIdentified" section. Load
            // must push the same name in the same order, or the fields will not line up.
            context.CurrentStream.PushBase("StorageObjectIdentified");

            base.Save(context);

            context.CurrentStream.PopBase();


            // The handle list is written after the base section, under the "TextureMaps" key that
            // Load reads back.
            context.CurrentStream.SaveLinkedListHandles<TextureMap>("TextureMaps", this.mTextureMaps);
        }

        /// <summary>
        /// <para>Load the TextureMap collection from the specified stream.</para>
        /// <remarks>This is for internal use and should not be called directly by clients.</remarks>
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // The stored version decides which layout to read.
            ulong version = context.CurrentObject.StorageObjectVersion;
            
            // Only the Initial layout is read. For any other version nothing is loaded, and the
            // list keeps whatever it held before.
            if ((UInt64)Globals.RegisteredTypeVersions.TextureMaps.Initial == version)
            {
                context.CurrentStream.PushBase("StorageObjectIdentified");

                base.Load(context);

                context.CurrentStream.PopBase();


                // This replaces the list wholesale with the handles read from the stream.
                context.CurrentStream.LoadLinkedListHandles<TextureMap>("TextureMaps", out mTextureMaps);
            }
        }

        #region IEnumerable overloads
        IEnumerator<TextureMap> IEnumerable<TextureMap>.GetEnumerator()
        {
            // The enumerator walks the handle list and hands out TextureMap objects, so callers
            // never see the handles.
            return new StorageObjectHandleEnumerator<TextureMap>(mTextureMaps.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new StorageObjectHandleEnumerator<TextureMap>(mTextureMaps.GetEnumerator());
        }
        #endregion

        #region IStorageObjectCloneable overloads
        /// <summary>
        /// This method is called by cloning during the preparation of an object for cloning.
        /// </summary>
        /// <param name="context">Context that records cloning information.</param>
        public override void PrepareForCloning(ClonePreparationContext context)
        {
            // Registers every referenced texture map with the clone context, so the maps are
            // carried along with this collection.
            context.PrepareForCloning<TextureMap>(mTextureMaps);
        }
        /// <summary>
        /// This method is called by cloning during the preparation of an object for paste.
        /// </summary>
        /// <param name="context">The paste container context.</param>
        public override void PostPasteFixup(PasteContainerContext context)
        {
            // The handles are remapped to the pasted maps before the base fixup runs.
            context.PostPasteFixup<TextureMap>(mTextureMaps);
            base.PostPasteFixup(context);
        }

        #endregion
    }
}
