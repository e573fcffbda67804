/*
 * Builds scene groups for collections of body entities. OnCreate turns any enumerable display
 * object into a Group whose UserData is the collection. Each Entity item is attached as a child of
 * that group. When the collection is the faces or coalesced meshes of a surface body, the group
 * gets a fixed translucent opacity. Subclasses add attributes through AddAttributes before the
 * children are attached; EdgesGraphicsFactory uses this hook to tag edge groups. Attach, detach
 * and dirty requests go straight to the base helpers, while update and delete do nothing.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
   class EntitiesGraphicsFactory : BaseGraphicsFactory
   {
      /// <summary>
      /// Created on the first read of Instance and reused after that.
      /// </summary>
      private static EntitiesGraphicsFactory mInstance = null;
      /// <summary>
      /// Opacity given to the groups of surface bodies; OnCreate compares it with exact float
      /// equality.
      /// </summary>
      private static float mSurfaceOpacity = 0.52F;

      public static EntitiesGraphicsFactory Instance
      {
         get
         {
            if (mInstance == null)
            {
               mInstance = new EntitiesGraphicsFactory();
            }
            return mInstance;
         }
      }

      protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
      {
         ProcessAttach(request);
      }

      protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
      {
         // Objects that are not enumerable get no graphics, and request.Result stays unset.
         IEnumerable children = request.DisplayNode.Object as IEnumerable;
         if (children == null)
            return;
         IStorageObject soChildren = children as IStorageObject;

         // The group uses the collection's storage provider, so the collection must also be an
         // IStorageObject.
         Group to = new Group(soChildren.StorageProvider);
         to.UserData = children;
         AddAttributes(to);

         // Items that are not Entity instances are skipped without notice.
         foreach (object item in children)
         {
            Entity entity = item as Entity;
            if (entity != null)
            {
               AttachChild(to, entity);
            }
         }
         // The result is set before the opacity step, but that step changes the same group object,
         // so the result still reflects it.
         request.Result = to;

         Objects.Body body = null;
         Objects.Faces faces = children as Objects.Faces;
         if (null != faces)
            body = faces.Body;
         else
         {
            // The coalesced-mesh collection is recognized by its runtime type name and then cast
            // to Entities<CoalescedMesh> to reach its body.
            if (children.GetType().Name == "CoalescedMeshes")
            {
               Entities<CoalescedMesh> meshes = children as Entities<CoalescedMesh>;
               if (null != meshes)
               {
                  body = meshes.Body;
               }
            }
         }
         {
            if (null != body && body.IsSurface())
            {
               OpacityAttribute opacity = to.Attributes.OpacityAttribute;
               if (null != opacity)
               {
                  // The attribute is taken out, changed and put back into the collection; an
                  // attribute already at 0.52 is left untouched.
                  if (opacity.Opacity != mSurfaceOpacity)
                  {
                     to.Attributes.Remove(opacity);
                     opacity.Opacity = mSurfaceOpacity;
                     to.Attributes.Add(opacity);
                  }
               }
               else
               {
                  // With no opacity attribute yet, a new one at the surface value is added.
                  opacity = new OpacityAttribute(mSurfaceOpacity);
                  to.Attributes.Add(opacity);
               }
            }
         }
      }

      protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
      {
      }

      protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
      {
      }

      protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
      {
         ProcessDetach(request);
      }

      protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
      {
         ProcessDirty(request);
      }

      /// <summary>
      /// Hook that is empty here; it runs once per created group, before any child is attached.
      /// </summary>
      protected virtual void AddAttributes(Group g)
      {
      }
   }

   class EdgesGraphicsFactory : EntitiesGraphicsFactory
   {
      private static EdgesGraphicsFactory mInstance = null;
      /// <summary>
      /// Hides the base Instance, so edges get their own singleton, separate from the base
      /// factory's one.
      /// </summary>
      public new static EdgesGraphicsFactory Instance
      {
         get
         {
            if (mInstance == null)
            {
               mInstance = new EdgesGraphicsFactory();
            }
            return mInstance;
         }
      }


      protected override void AddAttributes(Group g)
      {
         base.AddAttributes(g);

         // Added after the base attributes, so subclasses of this class see it already present.
         g.Attributes.Add(new QualificationAttribute(8));
      }
   }
}
