/*
 * Produces the display instance for a single Line and relays adornment show and hide requests for
 * it. OnCreate wraps geometry in an Instance node whose UserData is the line. That geometry is the
 * line's curve when the application enables high-order primitives and the line has a curve;
 * otherwise it is external line-list geometry built from the line. OnUpdate acts only on adornment
 * requests and forwards vertex or curve show and hide flags to the coalesced line-list factory for
 * the line's body. Attach, detach and dirty go to the base helpers, and delete does nothing.
 */
using System;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
   class LineGraphicsFactory : BaseGraphicsFactory
   {
      private static LineGraphicsFactory mInstance = null;
      public static LineGraphicsFactory Instance
      {
         get
         {
            if (mInstance == null)
            {
               mInstance = new LineGraphicsFactory();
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
         Line line = request.DisplayNode.Object as Line;

         if (line == null)
            return;


        Node lineNode = null;
         // Both conditions are needed: a line without a Curve falls back to LinesExternal even
         // when high-order primitives are on.
         if (ApplicationService.IsUseHighOrderPrimitiers && null != line.Curve)
         {
            Display.Geometry.Curve curve = new Display.Geometry.Curve(line._StorageProvider, line.Curve);
            lineNode = new Instance(curve);
            lineNode.UserData = line;
         }
         else
         {
            LinesExternal curve = new Display.Geometry.LinesExternal(line._StorageProvider, line);



            lineNode = new Instance(curve);
            lineNode.UserData = line;
         }
         request.Result = lineNode;
      }

      protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
      {
         NodePath nodePath;
         // The node path is also returned here, for the coalesced factory calls below; a node that
         // is not an Instance, or an object that is not a Line, ends the update.
         Instance lineNode = GetNodeAndPathFromRequest(request, out nodePath) as Instance;
         Line line = request.DisplayNode.Object as Line;
         if (lineNode == null || line == null)
            return;

         // Compared with ==, so a request whose flags combine ADORNMENT with other bits is not
         // handled here.
         if (UpdateFlags.ADORNMENT == request.Flags)
         {

            DisplayNodeGraphicsFactoryUpdateAdornmentRequest dUpdate = request as DisplayNodeGraphicsFactoryUpdateAdornmentRequest;
            if (dUpdate != null)
            {
               // Any show flag causes a single show call; a request carrying both a show and a
               // hide flag runs the show call first and then the hide call.
               if ((dUpdate.AdornmentFlags & (DisplayNodeGraphicsFactoryUpdateAdornmentRequest.Flag.SHOW_VERTICES | DisplayNodeGraphicsFactoryUpdateAdornmentRequest.Flag.SHOW_CURVE)) > 0)
               {
                  // Each call gets its own NodePath constructed from the request's path.
                  NodePath path = new NodePath(nodePath);
                  CoalescedLineListsGraphicsFactory.Instance.ShowCoalescedChild(line.Payload.Body, path, false);
               }
               if ((dUpdate.AdornmentFlags & (DisplayNodeGraphicsFactoryUpdateAdornmentRequest.Flag.HIDE_VERTICES | DisplayNodeGraphicsFactoryUpdateAdornmentRequest.Flag.HIDE_CURVE)) > 0)
               {
                  NodePath path = new NodePath(nodePath);
                  CoalescedLineListsGraphicsFactory.Instance.HideCoalescedChild(line.Payload.Body, path, false);
               }
            }
         }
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
   }
}
