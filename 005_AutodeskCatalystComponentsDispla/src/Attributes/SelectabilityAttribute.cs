using System;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{

   /// <summary>
   /// Selectability Attribute Class. Define how a display component is selectable.
   /// </summary>
   /// \ingroup CoreApi_DisplayCommon_Existing_Attributes
   public class SelectabilityAttribute : Attribute
   {
      /// <summary>
      /// Defaults to not always traversable; version 0 files leave it at this value.
      /// </summary>
      private bool mTraversableAlways = false;
      /// <summary>
      /// Overwritten by both constructors' callers or by Load; the activation-context constructor
      /// keeps this default.
      /// </summary>
      private Selectability mSelectability = Selectability.SelectableWhenVisible;


      public SelectabilityAttribute( Selectability selectability )
      {
         mSelectability = selectability;
      }

      ///<summary>
      ///Required constructor.
      ///</summary>
      ///<param name="context"> Document that will act as default provider for loading and persistance</param>
      public SelectabilityAttribute( IRegisteredTypeActivationContext context )
         :base( context )
      {
      }

      /// <summary>
      /// Retrieves the type of this attribute.
      /// </summary>
      public override AttributeTypes AttributeType
      {
         get
         {
            return AttributeTypes.Selectability;
         }
      }

       /// <summary>
       /// Selectable status.
       /// </summary>
       public Selectability Selectability
       {
           get { return mSelectability; }
           set { mSelectability = value; }
       }

      /// <summary>
      /// Determines if the display component is traversable always.
      /// </summary>
      public bool TraversableAlways
      {
         get { return mTraversableAlways; }
         set { mTraversableAlways = value; }
      }

      /// <summary>
      /// Used to save data onto the stream
      /// </summary>
      public override void Save( IStorageContext context )
      {
         // The base attribute data goes first in its own "Attribute" section; Load reads the
         // sections in the same order.
         context.CurrentStream.PushBase("Attribute");
         base.Save( context );
         context.CurrentStream.PopBase();
         // Selectability is stored as a byte, so its values must fit in 0 to 255 to round-trip.
         context.CurrentStream.SaveByte( "Selectable", (byte)mSelectability );
         context.CurrentStream.SaveBoolean( "TraversableAlways", mTraversableAlways );
      }

      /// <summary>
      /// Used to load data from the stream
      /// </summary>
      public override void Load( IStorageContext context )
      {
         // Unknown versions skip even the base attribute data, leaving the object as constructed.
         if ( 0 == context.CurrentObject.StorageObjectVersion )
         {
            context.CurrentStream.PushBase( "Attribute" );
            base.Load( context );
            context.CurrentStream.PopBase();
            byte val = 0;
            context.CurrentStream.LoadByte( "Selectable", out val );
            mSelectability = (Selectability)val;
         }
         else if ( 1 == context.CurrentObject.StorageObjectVersion )
         {
            context.CurrentStream.PushBase( "Attribute" );
            base.Load( context );
            context.CurrentStream.PopBase();
            byte val = 0;
            context.CurrentStream.LoadByte( "Selectable", out val );
            mSelectability = (Selectability)val;
            context.CurrentStream.LoadBoolean( "TraversableAlways", out mTraversableAlways );
         }
      }

      /// <summary>
      /// Deliberately empty: visitors are never dispatched for this attribute.
      /// </summary>
      public override void Accept(IAttributeVisitor visitor)
      {
         
      }
   }
}
