using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Common
{
   /// <summary>
   /// Surface Appearance Class. This class represents Advanced shading definitions. This class
   /// parallels the Style Class in that adhoc instances are created if none already exist.
   /// </summary>
   /// \ingroup CoreApi_DisplayCommon_Existing_Appearances
   public class StdProteinMaterial : Appearance,
       IVisitable,
       IRenderCacheForProtein,
       IDisposable
   {
      // Retain an InstanceHandle to the current assigned ProOptx Asset
      private IntPtr mAssetInstance = IntPtr.Zero;

      // Retain the current assigned Asset Definition Name
      private string mAssetDefinitionName = string.Empty;

      // Retain the current Material Library Name
      private string mLibraryName = string.Empty;

      // Retain the current asset's generic name
      private string mGenericName = string.Empty;

      // These are cached for performance, will get reset any time we update the surface color
      private Color mCachedDiffuse = Color.Empty;

      // Default Surface Appearance applied when none is assigned
      static StdProteinMaterial mDefault;

      /// <summary>
      /// Starts true on construction; nothing in this class clears it, so any false value comes
      /// from a caller.
      /// </summary>
      private bool mIsValidInLibrary = true;

      /// <summary>
      /// Required constructor
      /// </summary>
      /// <param name="provider">Document that will act as default provider for loading and persistance</param>
      public StdProteinMaterial(IStorageProvider provider) : base(provider)
      {
      }
      ///<summary>
      ///Required constructor.
      ///</summary>
      ///<param name="context"> Document that will act as default provider for loading and persistance</param>
      public StdProteinMaterial( IRegisteredTypeActivationContext context )
         :base( context )
      {
      }

      /// <summary
      /// This property is used to get/set the Surface Asset Instance
      /// </summary>
      public IntPtr AssetInstance
      {
         get
         {
            return mAssetInstance;
         }
         set
         {
            // Changing the instance drops the cached diffuse so the next DiffuseColor read
            // recomputes it from the new asset.
            mAssetInstance = value;
            mCachedDiffuse = Color.Empty;
         }
      }

      /// <summary>
      /// This property is used to get/set the Surface Asset Definition name
      /// </summary>
      public string AssetDefinitionName
      {
         get
         {
            return mAssetDefinitionName;
         }
         set
         {
            // Clears the cache because a definition name may resolve to a different library asset
            // when no instance is held.
            mAssetDefinitionName = value;
            mCachedDiffuse = Color.Empty;
         }

      }

      /// <summary>
      /// This property is used to get/set the Surface Asset Library name
      /// </summary>
      public string LibraryName
      {
         get
         {
            return mLibraryName;
         }
         set
         {
            // Clears the cache because the library name is half of the lookup key used when no
            // instance is held.
            mLibraryName = value;
            mCachedDiffuse = Color.Empty;
         }
      }

      /// <summary>
      /// This property is used to get/set the generic name of the asset
      /// </summary>
      public string GenericName
      {
          get
          {
              return mGenericName;
          }
          set
          {
              // Clears the cache even though DiffuseColor does not read the generic name, keeping
              // every asset setter consistent.
              mGenericName = value;
              mCachedDiffuse = Color.Empty;
          }
      }

      /// <summary>
      /// returns the color of surface
      /// <note>
      /// Because the diffuse color retrieval requires MAX's interception, the method cannot
      /// be called on a background thread, nor can it be called on any thread when MAX's main
      /// thread is occupied with a long running internal command. Note that the behavior (or
      /// misbehavior) of MAX's internal command in response to a call from the master thread by a
      /// second thread can be completely unpredictable, so you must exercise caution before calling
      /// this method from a background thread or a thread that's not the master thread.
      /// </note>
      /// </summary>
      public Color DiffuseColor
      {
         get
         {
            // Color.Empty marks "not yet computed"; a resolved colour, including the Black
            // fallback, is never Empty, so it is cached until a setter clears it.
            if ( Color.Empty == mCachedDiffuse )
            {
               IntPtr assetInstance = AssetInstance;
               // A held instance takes precedence; the library lookup is tried only when both
               // names are non-empty.
               if ( IntPtr.Zero == assetInstance && string.Empty != AssetDefinitionName && AssetDefinitionName.Length > 0 && string.Empty != LibraryName && LibraryName.Length > 0 )
               {
                  assetInstance = MaterialLibraryUtil.GetAssetInstanceIntPtr( LibraryName, AssetDefinitionName );
               }
               if ( IntPtr.Zero == assetInstance )
               {
                  // With no instance and no resolvable library asset the surface reads as black,
                  // and that result is cached too.
                  mCachedDiffuse = Color.Black;
               }
               else
               {
                  mCachedDiffuse = MaterialLibraryUtil.GetDiffuseColor( assetInstance );
               }
               // Only the local copy is cleared; the field keeps the instance it already held.
               assetInstance = IntPtr.Zero;
            }
            return mCachedDiffuse;
         }
      }

      /// <summary>
      /// Returns the default surface appearance that is used when none is assigned
      /// </summary>
      public static StdProteinMaterial Default
      {
         get
         {
            // Built lazily on first read and shared for the process lifetime, bound to the global
            // storage provider rather than a document.
            if ( null == mDefault )
            {
               mDefault = new StdProteinMaterial( Components.Interfaces.Storage.GlobalStorageProvider.Instance );
            }
            return mDefault;
         }
      }

      public bool IsValidInLibrary
      {
          get
          {
              return mIsValidInLibrary;
          }
          set
          {
              mIsValidInLibrary = value;
          }
      }

      /// <summary>
      /// used to save data onto the stream
      /// </summary>
      public override void Save( IStorageContext context )
      {
         // Write order must match the version 3 branch of Load: names, the flag, then the instance
         // block only when the flag is true.
         context.CurrentStream.SaveString( "AssetDefinitionName", mAssetDefinitionName );
         context.CurrentStream.SaveString( "LibraryName", mLibraryName );
         context.CurrentStream.SaveBoolean( "HasAssetInstance", mAssetInstance != IntPtr.Zero );
         if ( mAssetInstance != IntPtr.Zero )
         {
             string xml = "";
             ProteinSerializationProvider p = MaterialLibraryUtil.GetActiveSerializationProvider();
             // The serializer fills xml with the asset ID through the ref argument and returns the
             // asset body as a stream.
             System.IO.Stream m = p.SerializeAssetInstance(mAssetInstance, ref xml);
             context.CurrentStream.SaveString("AssetID", xml);
             context.CurrentStream.SaveString("GenericName", mGenericName);
             // Storing the provider id lets Load pick the same serializer; Load leaves the
             // instance zero when that id no longer resolves.
             context.CurrentStream.SaveString("SerializerId", p.ProviderId);
             context.CurrentStream.SaveStream("AssetInstance", m);
         }
      }

      /// <summary>
      /// used to load data from the stream
      /// </summary>
      public override void Load( IStorageContext context )
      {
         // Each branch reads exactly the keys that file version wrote; an unknown version loads
         // nothing and leaves every field at its current value.
         if ( 0 == context.CurrentObject.StorageObjectVersion )
         {
            context.CurrentStream.LoadString( "AssetDefinitionName", out mAssetDefinitionName );
            context.CurrentStream.LoadString( "LibraryName", out mLibraryName );
         }
         else if ( 1 == context.CurrentObject.StorageObjectVersion )
         {
            context.CurrentStream.LoadString( "AssetDefinitionName", out mAssetDefinitionName );
            context.CurrentStream.LoadString( "LibraryName", out mLibraryName );
            // Version 1 files carry an embedded asset only for unnamed or "Generic" definitions;
            // library-named assets are resolved by name later.
            if ( 0 == mAssetDefinitionName.Length || mAssetDefinitionName.Equals("Generic") )
            {
                string xml = "";
                context.CurrentStream.LoadString("AssetID", out xml);
                if (null != xml && "" != xml)
                {
                    System.IO.Stream contents;
                    context.CurrentStream.LoadStream("AssetInstance", true, out contents);
                    mAssetInstance = MaterialLibraryUtil.DeserializeAsset(contents, xml);
                    context.CurrentStream.LoadString("GenericName", out mGenericName);
                }
            }
         }
         else if ( 2 == context.CurrentObject.StorageObjectVersion )
         {
            context.CurrentStream.LoadString( "AssetDefinitionName", out mAssetDefinitionName );
            context.CurrentStream.LoadString( "LibraryName", out mLibraryName );
            string xml = "";
            context.CurrentStream.LoadString("AssetID", out xml);
            // An empty or null ID means no embedded asset, so the instance stays as it was.
            if (null != xml && "" != xml)
            {
                // this is version 2, which included GUIDs on the AssetInstance
                // if the saved ID is not a guid then earlier serialization scheme was used
                // and that makes this asset invalid
                try
                {
                    // Used only as a format check: an ID that does not parse as a Guid throws and
                    // ends the load with no instance or generic name read.
                    Guid aId = new System.Guid(xml);
                }
                catch (Exception)
                {
                    // leave assetinstance null
                    return;
                }
                System.IO.Stream contents;
                context.CurrentStream.LoadStream("AssetInstance", true, out contents);
                mAssetInstance = MaterialLibraryUtil.DeserializeAsset(contents, xml);
                context.CurrentStream.LoadString("GenericName", out mGenericName);
            }
         }
         else if ( 3 == context.CurrentObject.StorageObjectVersion )
         {
             context.CurrentStream.LoadString("AssetDefinitionName", out mAssetDefinitionName);
             context.CurrentStream.LoadString("LibraryName", out mLibraryName);
             bool hasInstance = false;
             context.CurrentStream.LoadBoolean("HasAssetInstance", out hasInstance);
             // The flag written by Save decides whether the instance block follows, so an empty ID
             // no longer stands for "no asset".
             if (hasInstance)
             {
                 string xml = "";
                 context.CurrentStream.LoadString("AssetID", out xml);
                 context.CurrentStream.LoadString("GenericName", out mGenericName);
                 string serializerId = "";
                 context.CurrentStream.LoadString("SerializerId", out serializerId);
                 System.IO.Stream contents = null;
                 context.CurrentStream.LoadStream("AssetInstance", true, out contents);
                 ProteinSerializationProvider p = MaterialLibraryUtil.GetSerializationProvider(serializerId);
                 // An unknown serializer id yields no provider; the stream is still consumed but
                 // the instance stays zero.
                 if (null != p)
                 {
                     mAssetInstance = p.DeserializeAssetInstance(_StorageDocument, contents, xml);
                 }
             }
         }
      }

        #region IVisitable Members

        /// <summary>
        /// Push followed at once by Pop marks this node with no children to visit.
        /// </summary>
        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
            context.Push(this);
            context.Pop();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Clear the asset instance, but DO NOT free it, as that would destroy ProVis cloned materials.
        /// The exporter must be modified to retain the initial enum instance, and codependent materials
        /// must be handled within the Proxy
        /// </summary>
        public void Dispose()
        {
            // Only forgets the pointer; the asset itself is not released here, per the summary
            // above.
            mAssetInstance = IntPtr.Zero;
        }

        #endregion
    }
}
