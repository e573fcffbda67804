/*
 * Abstract base for work plane interactors. When a command begins it shows a HUD context menu
 * offering the other work plane commands, leaving out the running one, before the base begin logic
 * runs. It also adds scene groups for the planes in mCurrentPlanes, reads the active occurrence's
 * net transformation, and supplies the plug-in and context page names. FillFeatureData is empty
 * here and is overridden by subclasses such as the point-axis interactor.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal abstract class WorkPlaneCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        protected int mPrevSelCount;

        /// <summary>
        /// Planes drawn by CreateCurrentPlaneGraphics; nothing in this class adds to the list.
        /// </summary>
        protected List<BoundedPlane> mCurrentPlanes = new List<BoundedPlane>();

        public WorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            :
            base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = false;
        }

        public override void OnBegin()
        {
            FreewayHUDContextMenu hudWorkplaneContextMenu = GetHUDWorkplaneContextMenu();
            hudWorkplaneContextMenu.DisplayMenu(true);

            base.OnBegin();
        }

        /// <summary>
        /// Creates the HUD context menu for a workplane.
        /// </summary>
        /// <returns>The HUD context menu.</returns>
        protected FreewayHUDContextMenu GetHUDWorkplaneContextMenu()
        {
            // Four fixed entries map a command identifier to its resource label; being keyed by
            // identifier, a repeated identifier would overwrite its label.
            Dictionary<string, string> menuItems = new Dictionary<string, string>(4);
            menuItems[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.TwoPlanesWorkPlaneCommand] = Properties.WorkGeometryCommandsRes.TWOPT_WP_IDS;
            menuItems[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.TangentFaceWorkPlaneCommand] = Properties.WorkGeometryCommandsRes.CYLINDRICAL_FACE_WP_IDS;
            menuItems[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ThreePointsWorkPlaneCommand] = Properties.WorkGeometryCommandsRes.THREEPT_WP_IDS;
            menuItems[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.OffsetFaceWorkPlaneCommand] = Properties.WorkGeometryCommandsRes.OFFSET_FACE_WP_IDS;

            FreewayHUDCommandInvocationContextMenu hudContextMenus = new FreewayHUDCommandInvocationContextMenu(HUDController);
            foreach (string menuItemId in menuItems.Keys)
            {
                // The running command's own identifier is skipped, so three items appear when this
                // command is one of the four and four otherwise; every item uses the same work
                // plane icon.
                if (menuItemId.CompareTo(Command.UniqueIdentifier) != 0)
                {
                    hudContextMenus.AddCommandItemId(menuItemId, menuItems[menuItemId], Autodesk.Catalyst.Freeway.Properties.FreewayResource.IconWorkPlane16);
                }
            }
            return hudContextMenus;
        }

        public virtual void FillFeatureData(SelectionSet selSet)
        {
            //virtual function;
        }

        /// <summary>
        /// Does nothing on an empty list and skips null entries; each plane gets its own group
        /// tagged with this interactor, so one plane yields one child under inNode.
        /// </summary>
        protected void CreateCurrentPlaneGraphics(Group inNode)
        {
            if (mCurrentPlanes.Count < 1)
            {
                return;
            }

            for (int i = 0; i < mCurrentPlanes.Count; i++)
            {
                BoundedPlane plane = mCurrentPlanes[i];
                if (plane != null)
                {
                    Group nodeGeom = new Group(inNode._StorageProvider);
                    nodeGeom.UserData = this;

                    FreewayWorkPlaneGraphicsFactory.CreateGraphicalRepresentation(null, plane, nodeGeom, false, true);
                    // The group is made visible but not selectable, so the drawn plane cannot be
                    // picked.
                    nodeGeom.Attributes.SetSelectability(false, (byte)0x92);
                    nodeGeom.Attributes.SetVisibility(true, (byte)0x92);
                    inNode.AddNode(nodeGeom);
                }
            }
        }

        /// <summary>
        /// Falls back to the identity matrix when there is no 3D sheet, creation context or active
        /// occurrence path; the direct sheet cast throws rather than giving null for another sheet
        /// type.
        /// </summary>
        protected Matrix3d GetActiveComponentTransform()
        {
            FreewayDocument document  = Document as FreewayDocument;
            FreewaySheet3D sheet3D = (FreewaySheet3D)document.Sheet3D;
            Matrix3d transform = Matrix3d.Identity;

            if (sheet3D != null && sheet3D.Freeway3DCreationContext != null && sheet3D.Freeway3DCreationContext.ActiveOccurrencePath != null)
            {
                return sheet3D.Freeway3DCreationContext.ActiveOccurrencePath.NetTransformation;
            }

            return transform;
        }

        public string PluginName
        {
            get { return "FreewayWorkGeometryCommandPlugIn"; }
        }

        public string ContextPageName
        {
            get { return Properties.WorkGeometryCommandsRes.IDS_WORKPLANE_CONTEXTPAGE_NAME; }
        }

    }
}
