/*
 * Lets the user pick a face and previews a work plane touching it. On cylindrical and conical
 * faces the plane is turned about the face's axis by an angle from a ribbon value or a rotational
 * grab handle; on spherical faces a second planar face or work plane can set the plane's
 * direction. Selection and angle events arrive in CommandStateEventSink. It fills mFaces and
 * mPoints through FillFeatureData and sets up the grab handle through StartModifier and
 * GetDataForModifier, or updates mAlongAngleValue and mOffsetAngle through
 * HandleAngleValueStateEvents. Each redraw runs GeneratePreviewPlane, which rebuilds
 * mCurrentPlanes and rewrites NewPoint and NewNormal. ExecuteRequest sends those two values, so
 * the request carries whatever the last preview computed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Types;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Controls.Common;
using Autodesk.Catalyst.Components.Controls.CustomControls.Framework;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Overlay;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Constants;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Components.Inferencing;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.CustomControls;
using Autodesk.Catalyst.Freeway.CommandFramework.Inferencing;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using CmdRes=Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes;
using FilterNames=Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommandFilterNames;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIDisplay.CommandTools;
using Autodesk.Catalyst.Freeway.Components.FIModeling.CommandTools;
using Autodesk.Catalyst.Freeway.Components.FIDisplay.Inferencing;
using Autodesk.Catalyst.Freeway.Components.FIModeling.Inferencing;
using Autodesk.Catalyst.Freeway.Components.FIModeling.InferenceTools;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FIColors;
using Autodesk.Catalyst.Freeway.Components.FIModelingTransactions;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIResources;

using Autodesk.Catalyst.Freeway.Components.Controls.Ribbon;
using Autodesk.Catalyst.Freeway.Components.Controls;
using Autodesk.Catalyst.Freeway.Components.Utility;

using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.Interfaces;
using Autodesk.Catalyst.Freeway.Components.Tpl.Interfaces;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    //This Class is used to interact with the user and  grab user inputs from the task ribbon and any mouse or keyboard events
    //and pass them in as request to let the backend create geometry.
    class CylindricalFaceWorkPlaneCmdInteractor : WorkPlaneCmdInteractor, IDisplaysTemporaryGraphics, IImplementsInteractiveEntitySnap
    {
        // Collection of faces the user has selected
        List<PathedObject> mFaces = new List<PathedObject>();
        /// <summary>
        /// Pick points kept in step with mFaces, one per held face. Only index 0 of both lists is
        /// read elsewhere, so only the first held face drives the preview and the grab handle.
        /// </summary>
        List<Point3d> mPoints = new List<Point3d>();
        /// <summary>
        /// Unique identifier given to the angular value command state in CreateCommandStates and
        /// searched for by GetModifierInvokerCmdState; both places must use this same string or no
        /// grab handle gets its data.
        /// </summary>
        private const string IDS_REVOLVE_ALONG_ANGLE_STATE = "AlongAngleCmdState";
        private const string IDS_REVOLVE_LIMIT = "Limit";
        private const string IDS_REVOLVE_ALONG_ANGLE = "Along Angle";

        //Current value for all planes created so far.  This is used 
        //to create the preview for the next plane
        private double mAlongAngleValue = 0;

        //New plane to be created
        private Point3d NewPoint = new Point3d();
        /// <summary>
        /// Plane normal scaled by normalScaleFactor rather than kept at unit length; with a unit
        /// normal (0,0,1) and a factor of 40 it becomes (0,0,40), and ExecuteRequest sends it at
        /// that length.
        /// </summary>
        private Vector3d NewNormal = new Vector3d();
        /// <summary>
        /// Starts as the pick point. The conical branch of GetDataForModifier replaces it with a
        /// point on the cone's base circle, and committed cylinder rotations turn it about the
        /// axis; the cone preview uses it as the plane origin.
        /// </summary>
        private Point3d GrabPoint = new Point3d();
        /// <summary>
        /// Normal taken from a second selected item, either a planar face at its pick point or a
        /// work plane. It is read only by the spherical preview, and only once mSnappedSel is set.
        /// </summary>
        private Vector3d SnappedFaceNormal = new Vector3d();

        /// <summary>
        /// Combined flags handed to the angular modifier data, listing which kinds of snapped
        /// entity the grab handle may snap to.
        /// </summary>
        private SnappedSelection.eEntityType mSnapEntityType = SnappedSelection.eEntityType.HALF_PLANE |
        SnappedSelection.eEntityType.SURFACE_X_AXIS |
        SnappedSelection.eEntityType.SURFACE_Y_AXIS |
        SnappedSelection.eEntityType.SURFACE_NORMAL;
        /// <summary>
        /// Recomputed on every preview from the face's bounding-box size, so preview normals scale
        /// with the face.
        /// </summary>
        private double normalScaleFactor = 1.0;
        /// <summary>
        /// Rotation already committed, in radians given the ±2π handle limits. A commit adds the
        /// live mAlongAngleValue to it and resets the live value to 0: commit 0.3 and then drag
        /// 0.2, and the cylinder preview turns by 0.5.
        /// </summary>
        private double mOffsetAngle = 0;
   
        //Denotes that on Inference the state is that of angle or design value
        private string mModifyingAngleState = "";

        /// <summary>
        /// Set only while this class removes an item from the selection set itself, so the
        /// selection event that removal raises is ignored by CommandStateEventSink.
        /// </summary>
        bool mbSelfSelect = false;

        //Denotes atleast one snap has happened
        bool mSnappedSel = false;

        // Constructor
        public CylindricalFaceWorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            // Turns on entity inferencing, which routes grab-handle snapping through the
            // InteractiveEntitySnap_ members at the end of this class.
            mbSupportsEntityInferencing = true;
        }

        /// <summary>
        /// Returns a single criterion for invoking the command from a context: the cylindrical-face
        /// work plane filter together with a filter that accepts any B-rep body.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> infoList = new List<SelectionStateInfo>();

            var selFilter = (SelectionCommandState.SelectionCmdStateFilter)FilterNames.WorkGeometry.kCylindericalFaceWorkPlaneFilter;
            var selBodyFilter = (SelectionCommandState.SelectionCmdStateBodyTypeFilter)FilterNames.BodyType.kAnyBRepBodyFilter;
            infoList.Add(new SelectionStateInfo(selFilter, selBodyFilter, true));

            return infoList;
        }

        // Use the selection set to initialize the workspace
        public override void FillFeatureData(SelectionSet selSet)
        {
            // Both lists are cleared first so they reflect only the current selection. Entries
            // that are not faces are skipped, so an index into mFaces need not match the same
            // index in selSet.
            FreewaySelectionSet sSet = selSet as FreewaySelectionSet;

            mFaces.Clear();
            mPoints.Clear();
            if (selSet.Count > 0)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    FreewayFace face = sSet[i].Object as FreewayFace;
                    PickItem item = sSet.GetPickItem(sSet[i]);

                    if (face != null)
                    {
                        mFaces.Add(sSet[i]);
                        if (item == null)
                        {
                            // A selection without a pick item still needs a point on the face,
                            // because the tangent plane and grab point are built from it.
                            item = FreewaySelectionSet.GenerateRandomPickItemOnEntity(sSet[i]);
                        }
                        mPoints.Add(item.Point);
                        // NewPoint and GrabPoint are overwritten for each face in the loop, so
                        // with several faces the last face's point is the one kept.
                        NewPoint.set(item.Point);
                        GrabPoint.set(item.Point);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the angular grab handle for the first held face. Cylindrical and conical faces
        /// both feed the one angle state identified by IDS_REVOLVE_ALONG_ANGLE_STATE; other face
        /// types get no handle data. For cones, GetDataForModifier also moves GrabPoint, so calling
        /// this changes the cone preview origin.
        /// </summary>
        private void StartModifier()
        {
            SelectionCommandState selectionState = GetSelectionCommandState();
            FreewaySelectionSet sSet = selectionState.GetSelectionSet() as FreewaySelectionSet;

            PathedObject curSel = sSet[0];

            // Get the ModelSelection for that selected entity
            ModelSelection modSel = new ModelSelection(new DefaultSelectionContext(), curSel, sSet.GetPickItem(curSel));

            // Get the occurrence path
            var occurPath = new FreewayOccurrencePath(modSel.PathedObject);

            // With no held face there is no face to read geometry from, so nothing is configured.
            if(mFaces.Count == 0)
            {
                return;
            }

            FreewayFace fFace = mFaces[0].Object as FreewayFace;
            FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
            FIBodyUtility.GetTangentPlaneInfo(providerFaceID.mFaceID, mPoints[0]);
           
            // Both branches make the same calls; the difference between cylinder and cone handle
            // data is built inside GetDataForModifier.
            if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID))
            {
                DataForModifier data = GetDataForModifier(IDS_REVOLVE_ALONG_ANGLE_STATE);
                
                IInvokesModifier angularModifierCmdState = GetModifierInvokerCmdState(IDS_REVOLVE_ALONG_ANGLE_STATE);
                angularModifierCmdState.SetDataForModifier(data);
            }
            else if(FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
            {
                DataForModifier data = GetDataForModifier(IDS_REVOLVE_ALONG_ANGLE_STATE);

                IInvokesModifier angularModifierCmdState = GetModifierInvokerCmdState(IDS_REVOLVE_ALONG_ANGLE_STATE);
                angularModifierCmdState.SetDataForModifier(data);
            }
        }

        /// <summary>
        /// Rebuilds the single preview plane. It starts from the tangent plane at the first pick
        /// point with its normal scaled by the face size, then reshapes it by face type: cylinders
        /// turn about their axis by the total angle, cones turn about their axis by the live angle,
        /// and spheres place the plane on the surface along a chosen direction. Other face types
        /// keep the tangent plane. The result is copied back into NewPoint and NewNormal for
        /// ExecuteRequest.
        /// </summary>
        private void GeneratePreviewPlane()
        {
            //Get the currently selected face, so that when the parameter is changed
            //we can preview the new plane
            ClearPreviewBodies();
            mCurrentPlanes.Clear();
            if (mFaces.Count > 0)
            {
                FreewayFace fFace = mFaces[0].Object as FreewayFace;
                FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;

                BoundedPlane newPlane = FIBodyUtility.GetTangentPlaneInfo(providerFaceID.mFaceID, mPoints[0]);
                normalScaleFactor = FIBodyUtility.GetBBSizeForFace(providerFaceID.mFaceID);
                // Example: a tangent normal of (0,1,0) and a bounding-box size of 25 give
                // NewNormal (0,25,0).
                NewNormal.set(newPlane.normal.x * normalScaleFactor, newPlane.normal.y * normalScaleFactor , newPlane.normal.z * normalScaleFactor);

                if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID))
                {
                    //get Matrix for Occurrence
                    Matrix3d component = Matrix3d.Identity;
                    var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                    component = occurPathToFace.NetTransformation;

                    Point3d origin = new Point3d(0, 0, 0);
                    double tempRadius = 0;
                    Vector3d axis = new Vector3d(0, 0, 0);
                    bool reversed = false;
                    FIBodyUtility.GetCylinderInfo(providerFaceID.mFaceID, ref tempRadius, ref origin, ref axis, ref reversed);

                    // The inverse of the active component transform times the occurrence transform
                    // maps from the face's component into the active component's space. If the
                    // occurrence is moved by (10,0,0) and the active component is the identity,
                    // netTransform moves the plane by 10 along x.
                    Matrix3d netInvActive = GetActiveComponentTransform();
                    netInvActive.invert();
                    Matrix3d netTransform = netInvActive * component;

                    // Total rotation is the committed part plus the live part; 0.5 committed plus
                    // 0.2 being dragged gives 0.7.
                    double rAngle = mOffsetAngle + mAlongAngleValue;
                    // The rotation is applied before netTransform, so it uses the axis and origin
                    // in the same space as the tangent plane.
                    Entity3d rotatedPlane = newPlane.rotateBy(rAngle, axis, origin);

                    newPlane = rotatedPlane.transformBy(netTransform) as BoundedPlane;

                }
                else if (FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
                {
                    // With a snapped selection, the cone plane sits at GrabPoint on the base
                    // circle and faces outward from the base point, rather than using the tangent
                    // normal.
                    if (mSnappedSel)
                    {
                        double baseRadius = FIBodyUtility.GetConeBaseRadius(providerFaceID.mFaceID);
                        Matrix3d component = Matrix3d.Identity;
                        var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                        component = occurPathToFace.NetTransformation;

                        Vector3d coneAxis = FIBodyUtility.GetConeAxis(providerFaceID.mFaceID);
                        Point3d conePoint = FIBodyUtility.GetConeBasePoint(providerFaceID.mFaceID);

                        Vector3d vecCB = new Vector3d(conePoint, GrabPoint);

                        Matrix3d netInvActive = GetActiveComponentTransform();
                        netInvActive.invert();
                        Matrix3d netTransform = netInvActive * component;

                        // The direction from the cone base point to GrabPoint is radial when
                        // GrabPoint lies on the base circle, as GetDataForModifier places it; it
                        // is then scaled to the face size.
                        Vector3d PlaneNormal = vecCB.normal() * normalScaleFactor;
                        newPlane = new BoundedPlane(GrabPoint, PlaneNormal);
                        // Only the live angle is applied here, because mOffsetAngle is already
                        // built into GrabPoint by GetDataForModifier.
                        Entity3d rotatedPlane = newPlane.rotateBy(mAlongAngleValue, coneAxis, conePoint);

                        newPlane = rotatedPlane.transformBy(netTransform) as BoundedPlane;
                    }
                    else
                    {
                        //get Matrix for Occurrence
                        Matrix3d component = Matrix3d.Identity;
                        var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                        component = occurPathToFace.NetTransformation;

                        Vector3d coneAxis = FIBodyUtility.GetConeAxis(providerFaceID.mFaceID);
                        Point3d conePoint = FIBodyUtility.GetConeBasePoint(providerFaceID.mFaceID);

                        Matrix3d netInvActive = GetActiveComponentTransform();
                        netInvActive.invert();
                        Matrix3d netTransform = netInvActive * component;

                        // Without a snapped selection the tangent-plane normal is kept and only
                        // the origin moves to GrabPoint.
                        newPlane = new BoundedPlane(GrabPoint, NewNormal);
                        Entity3d rotatedPlane = newPlane.rotateBy(mAlongAngleValue, coneAxis, conePoint);

                        newPlane = rotatedPlane.transformBy(netTransform) as BoundedPlane;

            
                    }
                }
                else if (FIBodyUtility.IsFaceSpherical(providerFaceID.mFaceID))
                {
                    // The plane point lies on the sphere along the snapped direction from the
                    // center. The center is moved by the occurrence's net transformation first.
                    // Example: center (0,0,0), radius 5 and a snapped normal of (0,0,2) give the
                    // point (0,0,5).
                    if (mSnappedSel)
                    {
                        Point3d center = new Point3d(0, 0, 0);
                        double radius = 0;
                        FIBodyUtility.GetSphereDefinition(providerFaceID.mFaceID, ref center, ref radius);

                        FreewayOccurrencePath foccurPath = new FreewayOccurrencePath(mFaces[0]);
                        Matrix3d spheremat = foccurPath.NetTransformation;
                        Point3d pt = spheremat*center;

                        NewPoint = pt + SnappedFaceNormal.normal() * radius;

                        Vector3d PlaneNormal = SnappedFaceNormal.normal() * normalScaleFactor;
                        newPlane = new BoundedPlane(NewPoint, PlaneNormal);
                    }
                    else
                    {
                        Point3d center = new Point3d(0, 0, 0);
                        double radius = 0;
                        FIBodyUtility.GetSphereDefinition(providerFaceID.mFaceID, ref center, ref radius);

                        FreewayOccurrencePath foccurPath = new FreewayOccurrencePath(mFaces[0]);
                        Matrix3d spheremat = foccurPath.NetTransformation;
                        Point3d pt = spheremat * center;

                        // Without a snapped reference the tangent normal picks the direction, so
                        // the point lands back on the sphere beneath the tangent plane.
                        NewPoint = pt + NewNormal.normal() * radius;

                        Vector3d PlaneNormal = NewNormal.normal() * normalScaleFactor;
                        newPlane = new BoundedPlane(NewPoint, PlaneNormal);


                    }
                }

                // mCurrentPlanes was cleared above, so it holds exactly this one plane.
                mCurrentPlanes.Add(newPlane);

                // These become the values ExecuteRequest sends, so the request always matches the
                // last preview.
                NewPoint.set(newPlane.Center);
                NewNormal.set(newPlane.normal.x * normalScaleFactor, newPlane.normal.y * normalScaleFactor, newPlane.normal.z * normalScaleFactor);
               
               
            }
            else
            {
                // With no held face no plane is drawn.
                mCurrentPlanes.Clear();
            }
        }

        /// <summary>
        /// Recomputes the preview on every redraw, so angle and selection changes appear without
        /// any other refresh call.
        /// </summary>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            
            GeneratePreviewPlane();

            //create the graphic so that it appears for the user.
            CreateCurrentPlaneGraphics(topNode);
       
        }

        // This is the event handler for the calls from the Command tools
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Ignores events raised while this class edits the selection set itself, to avoid
            // re-entering this handler.
            if (mbSelfSelect)
            {
                return;
            }

            FreewayCommandState senderState = sender as FreewayCommandState;
            if (cmdEventArgs is SelectionCommandStateEventArgs)
            {
                var selEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
                SelectionSet selSet = selEventArgs.mSelectionSet;

                switch (selEventArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.PreSelection:
                        // Let's not allow the pre-selection of work geometry yet
                               if(mFaces.Count == 0)
                               {
                                   // Before any face is held, pre-selection rejects work geometry
                                   // and planar faces, so the first pick must be a non-planar
                                   // face.
                                   var evtContext = selEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                                   var workGeom = selEventArgs.mLastSelection.PathedObject.Object as WorkGeometry;
                                   if (workGeom != null)
                                   {
                                       evtContext.IsPermitted = false;
                                   }

                                   var pathToTheSelection = selEventArgs.mLastSelection.PathedObject;
                                   var occurPathToFace = new FreewayOccurrencePath(pathToTheSelection);

                                   FreewayFace fFace = pathToTheSelection.Object as FreewayFace;
                                   if (fFace != null)
                                   {
                                       FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
                                       if (providerFaceID != null)
                                       {
                                           if (FIBodyUtility.IsFacePlanar(providerFaceID.mFaceID))
                                           {
                                               evtContext.IsPermitted = false;
                                           }
                                       }
                                   }
                               }else
                               {
                                   // When a face is already held, what may be pre-selected next
                                   // depends on that face's type.
                                   FreewayFace fFace = mFaces[0].Object as FreewayFace;
                                   FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
                                   if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID) || FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
                                   {
                                       // With a held cylindrical or conical face, work geometry
                                       // and planar faces are rejected.
                                       var evtContext = selEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                                       var workGeom = selEventArgs.mLastSelection.PathedObject.Object as WorkGeometry;
                                       if (workGeom != null)
                                       {
                                           evtContext.IsPermitted = false;
                                       }

                                       var pathToTheSelection = selEventArgs.mLastSelection.PathedObject;
                                       var occurPathToFace = new FreewayOccurrencePath(pathToTheSelection);

                                       FreewayFace selFace = pathToTheSelection.Object as FreewayFace;
                                       FreewayProviderInformationForFace providerFaceID1 = selFace == null ? null : selFace.ProviderInformation as FreewayProviderInformationForFace;
                                       if (providerFaceID1 != null)
                                       {
                                           if (FIBodyUtility.IsFacePlanar(providerFaceID1.mFaceID))
                                           {
                                               evtContext.IsPermitted = false;
                                           }
                                       }
                                   }
                                   else if (FIBodyUtility.IsFaceSpherical(providerFaceID.mFaceID))
                                   {
                                       // With a held spherical face, only cylindrical and conical
                                       // faces are rejected, so a planar face or work plane can be
                                       // picked as a direction reference. Held faces of other
                                       // types reject nothing.
                                       var evtContext = selEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                                       

                                       var pathToTheSelection = selEventArgs.mLastSelection.PathedObject;
                                       var occurPathToFace = new FreewayOccurrencePath(pathToTheSelection);

                                       FreewayFace fFace2 = pathToTheSelection.Object as FreewayFace;
                                       if (fFace2 != null)
                                       {
                                           FreewayProviderInformationForFace providerFaceID2 = fFace2.ProviderInformation as FreewayProviderInformationForFace;
                                           if (providerFaceID2 != null)
                                           {
                                               if (FIBodyUtility.IsFaceCylindrical(providerFaceID2.mFaceID) || FIBodyUtility.IsFaceConical(providerFaceID2.mFaceID))
                                               {
                                                   evtContext.IsPermitted = false;
                                               }

                                           }
                                       }

                                   }
                               }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.QueryComplete:
                    case SelectionCommandStateEventArgs.SelectionStateContext.RequestInvocation:

                        // A single item is the face itself: record it and set up the grab handle.
                        if ((selSet as FreewaySelectionSet).Count == 1)
                        {
                            FillFeatureData(selSet);
                            StartModifier();
                            
                        }
                        else if((selSet as FreewaySelectionSet).Count > 1)
                        {
                            // With more than one item, only the item at index 1 is read, as a
                            // direction reference. A planar face gives its normal at the pick
                            // point, a work plane gives its plane normal, and anything else is
                            // still removed without setting a normal.
                            FreewaySelectionSet sSet = selSet as FreewaySelectionSet;
                            PathedObject curSel = sSet[1];
                         
                            FreewayFace fFace1 = sSet[1].Object as FreewayFace;
                            PickItem item = sSet.GetPickItem(sSet[1]);

                            WorkPlane retWorkPlane = sSet[1].Object as WorkPlane; 

                            if (fFace1 != null)
                            {
                                var providerFaceId = fFace1.ProviderInformation as FreewayProviderInformationForFace;

                                if (FIBodyUtility.IsFacePlanar(providerFaceId.mFaceID))
                                {

                                    SnappedFaceNormal = FIBodyUtility.GetFaceNormalVector(providerFaceId.mFaceID, item.Point);
                                    mSnappedSel = true;
                                }
                            }
                            else if (retWorkPlane != null)
                            {
                                BoundedPlane currPlane = retWorkPlane.Location;

                                SnappedFaceNormal = currPlane.normal;
                                mSnappedSel = true;
                            }

                            // The reference is removed so the set keeps only the face. The flag
                            // makes the selection event raised by this removal return early.
                            mbSelfSelect = true;
                            sSet.Remove(curSel);
                            mbSelfSelect = false;

                        }
                        break;
                    // Any non-empty selection refills the face data and rebuilds the handle, even
                    // if it holds several items.
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelChanged:
                        if (selEventArgs.mSelectionSet.Count >= 1)
                        {
                            FillFeatureData(selSet);
                            StartModifier();

                        }
                        else
                        {
                            // An emptied selection drops the snapped reference and the held
                            // face, so nothing is previewed or applied until a new pick.
                            mSnappedSel = false;
                            mFaces.Clear();
                            mPoints.Clear();
                        }
                        break;
                }
            }
            else if (cmdEventArgs is DistanceCommandStateEventArgs)
            {
                // Angle events are handled only for cylindrical and conical held faces. An event
                // that carries a snapped selection also turns on snapped mode for later previews.
                var distCmdEventArgs = cmdEventArgs as DistanceCommandStateEventArgs;

                // Angle events need a held face; an emptied selection leaves none.
                if (mFaces.Count == 0)
                {
                    return;
                }
                FreewayFace fFace = mFaces[0].Object as FreewayFace;
                FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
                if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID) || FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
                {
                    HandleAngleValueStateEvents(distCmdEventArgs, senderState);
                    if (distCmdEventArgs.mSnappedSel != null)
                    {
                        mSnappedSel = true;
                    }
                }
            }
        }

        //Get the invoker command state object given the guid
        private IInvokesModifier GetModifierInvokerCmdState(string identifier)
        {
            // Returns the first command state with this identifier that can invoke a modifier, or
            // null if none matches.
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state.UniqueIdentifier == identifier && state is IInvokesModifier)
                {
                    return state as IInvokesModifier;
                }
            }
            return null;
        }

        // To produce subtle behaviors for the grab handle, we need to give it some data
        private DataForModifier GetDataForModifier(string identifier)
        {

            // Builds the rotational grab-handle data for a cylindrical or conical first face; any
            // other face type returns null. Positions are mapped into the active component's space
            // with the same netTransform as the preview.
            DataForModifier modifierData = null;

            FreewayFace fFace = mFaces[0].Object as FreewayFace;
            FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
            FIBodyUtility.GetTangentPlaneInfo(providerFaceID.mFaceID, mPoints[0]);
              
            Matrix3d component = Matrix3d.Identity;

            if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID))
            {
                modifierData = new AngularModifierData((ModelSelection)null, true);

                //get Matrix for Occurrence
                var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                component = occurPathToFace.NetTransformation;

                Line3d cylAxis = FIModelingUtil.GetAxisFromFace(providerFaceID.mFaceID);
                Matrix3d netInvActive = GetActiveComponentTransform();
                netInvActive.invert();
                Matrix3d netTransform = netInvActive * component;

                Cylinder cyl = FIBodyUtility.GetSurface(providerFaceID.mFaceID) as Cylinder;


                Line3d transformedAxis = cylAxis.transformBy(netTransform) as Line3d;
                Point3d tPlaneoriginTransformed = netTransform * GrabPoint;

                Point3d axisPoint = netTransform * cyl.origin;

                AngularModifierData angData = modifierData as AngularModifierData;



                // The handle is set up as a one-way barrel handle around the cylinder axis through
                // the cylinder origin, and it grabs at GrabPoint.
                angData.mGrabHandleType = AngularModifierData.eGrabHandleType.BarrelUniDirection;
                angData.mEnableDimensions = true;
                angData.mAxisPoint = axisPoint;
                angData.mAxisVector = transformedAxis.direction.normal();
                angData.mGrabPoint = tPlaneoriginTransformed;

                modifierData.mEnableInferencing = true;
                // Limits of ±2π let the handle turn a full revolution either way.
                angData.mUpperRotationLimit = (2.0 * Math.PI);
                angData.mLowerRotationLimit = (-2.0 * Math.PI);

                angData.mTerminationType = TerminationType.kAlongAngle;

                //set snap value
                angData.mSnapEntityType = mSnapEntityType;
                // The rotational handle uses entity inference, so its snap targets come from
                // InteractiveEntitySnap_GetSourceAndInferenceTypes.
                modifierData.mModifierComponentInferenceType[ModifierIdentification.RotationalGrabHandleId] = InferenceType.kAsEntityInference;

                
               
            }
            else if (FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
            {

                modifierData = new AngularModifierData((ModelSelection)null, true);

                //get Matrix for Occurrence
                var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                component = occurPathToFace.NetTransformation;

                Line3d coneAxis = FIModelingUtil.GetAxisFromFace(providerFaceID.mFaceID);
                Matrix3d netInvActive = GetActiveComponentTransform();
                netInvActive.invert();
                Matrix3d netTransform = netInvActive * component;


                Line3d transformedAxis = coneAxis.transformBy(netTransform) as Line3d;

               
                Point3d coneBasePoint = FIBodyUtility.GetConeBasePoint(providerFaceID.mFaceID);
                // Projects the first pick point onto the plane through the cone base point that is
                // perpendicular to the axis, so the grab point ends up on the base circle.
                Point3d cpPoint = GeomUtility.ClosestPointToPlane(mPoints[0], coneBasePoint, transformedAxis.direction.normal());

                double baseRadius = FIBodyUtility.GetConeBaseRadius(providerFaceID.mFaceID);   
                Vector3d vecCB = new Vector3d(coneBasePoint,cpPoint);
                // Example: base point (0,0,0), axis along z, base radius 3 and a pick at (2,2,5)
                // project to (2,2,0). That gives the direction (0.707,0.707,0) and the point
                // (2.12,2.12,0).
                Point3d tgtPt = coneBasePoint + (baseRadius * vecCB.normal()) ;

                // Overwrites GrabPoint with the base-circle point turned by the committed angle.
                // The snapped cone preview reads this value.
                GrabPoint = tgtPt.rotateBy(mOffsetAngle, transformedAxis.direction.normal(), coneBasePoint);


                Point3d tPlaneoriginTransformed = netTransform * GrabPoint;

                Point3d axisPoint = netTransform * FIBodyUtility.GetConeBasePoint(providerFaceID.mFaceID);

                AngularModifierData angData = modifierData as AngularModifierData;

                angData.mGrabHandleType = AngularModifierData.eGrabHandleType.BarrelUniDirection;
                angData.mEnableDimensions = true;
                angData.mAxisPoint = axisPoint;
                angData.mAxisVector = transformedAxis.direction.normal();
                angData.mGrabPoint = tPlaneoriginTransformed;

                modifierData.mEnableInferencing = true;
                angData.mUpperRotationLimit = (2.0 * Math.PI);
                angData.mLowerRotationLimit = (-2.0 * Math.PI);

                angData.mTerminationType = TerminationType.kAlongAngle;

                //set snap value
                angData.mSnapEntityType = mSnapEntityType;
                modifierData.mModifierComponentInferenceType[ModifierIdentification.RotationalGrabHandleId] = InferenceType.kAsEntityInference;
                
            }

            return modifierData;
        }

        /// <summary>
        /// ModifyingLeft stores the live angle only. ModifyingRight and edit-box events that carry
        /// a snapped selection commit it: the angle is added to mOffsetAngle, the handle is rebuilt
        /// at the new position, and the live angle goes back to 0. Without a snapped selection they
        /// also just store the live angle. Callers must have ensured mFaces is not empty.
        /// </summary>
        private void HandleAngleValueStateEvents(DistanceCommandStateEventArgs distCmdEventArgs, FreewayCommandState freewayCmdState)
        {
            switch (distCmdEventArgs.mModificationState)
            {
                case DistanceCommandStateEventArgs.DistanceModificationState.ModifyingLeft:
                    mModifyingAngleState = freewayCmdState.UniqueIdentifier;
                    mAlongAngleValue = distCmdEventArgs.mValue;
                    break;
                case DistanceCommandStateEventArgs.DistanceModificationState.ModifyingRight:
                case DistanceCommandStateEventArgs.DistanceModificationState.EditBoxEvent:
                    if (distCmdEventArgs.mSnappedSel != null)
                    {
                        mModifyingAngleState = freewayCmdState.UniqueIdentifier;
                        mAlongAngleValue = distCmdEventArgs.mValue;

                        FreewayFace fFace = mFaces[0].Object as FreewayFace;
                        FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;

                        if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID))
                        {
                            //get Matrix for Occurrence
                            Matrix3d component = Matrix3d.Identity;
                            var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                            component = occurPathToFace.NetTransformation;

                            Point3d origin = new Point3d(0, 0, 0);
                            double tempRadius = 0;
                            Vector3d axis = new Vector3d(0, 0, 0);
                            bool reversed = false;
                            FIBodyUtility.GetCylinderInfo(providerFaceID.mFaceID, ref tempRadius, ref origin, ref axis, ref reversed);

                            Line3d cylAxis = FIModelingUtil.GetAxisFromFace(providerFaceID.mFaceID);
                            Matrix3d netInvActive = GetActiveComponentTransform();
                            netInvActive.invert();
                            Matrix3d netTransform = netInvActive * component;


                            Line3d transformedAxis = cylAxis.transformBy(netTransform) as Line3d;
                            // For cylinders the grab point is turned by the committed angle so
                            // StartModifier places the handle where the plane now is.
                            GrabPoint = GrabPoint.rotateBy(mAlongAngleValue, transformedAxis.direction.normal(), origin);

                            mOffsetAngle = mOffsetAngle + mAlongAngleValue;

                            // StartModifier is called before the live angle is reset, but it reads
                            // only mOffsetAngle, which already includes the commit.
                            StartModifier();

                            // Resetting both the field and the event value leaves the total
                            // unchanged: with offset 0.3 and value 0.4, the total goes from
                            // 0.3+0.4 to 0.7+0, so the preview does not jump.
                            mAlongAngleValue = 0;
                            distCmdEventArgs.mValue = 0;
                        }
                        else if (FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
                        {
                            // Cones need no GrabPoint rotation here, because GetDataForModifier
                            // rebuilds GrabPoint from mOffsetAngle.
                            mOffsetAngle = mOffsetAngle + mAlongAngleValue;
                            StartModifier();

                            mAlongAngleValue = 0;
                            distCmdEventArgs.mValue = 0;
                        }
                            

                    }
                    else
                    {
                        mAlongAngleValue = distCmdEventArgs.mValue;
                    }
                    break;
            }
        }

        // Get the SelectionCommandState from the command state array
        private SelectionCommandState GetSelectionCommandState()
        {
            // Returns the first selection command state, or null if none is registered.
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is SelectionCommandState)
                {
                    return state as SelectionCommandState;
                }
            }
            return null;
        }

        /// <summary>
        /// Registers the selection state first and then the angle state; the angle state's
        /// identifier must equal IDS_REVOLVE_ALONG_ANGLE_STATE for StartModifier to find it.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // Create SelectionCommandState
            var selCmdState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selCmdState.Prompt = WorkGeometryCommandsRes.CYLFACE_WP_PROMPT_IDS;

            var selFilter = (SelectionCommandState.SelectionCmdStateFilter)FilterNames.WorkGeometry.FreewayWorkGeometryPrefilter;
            selCmdState.SetSelectionCmdStateFilter(selFilter);

            var selBodyFilter = (SelectionCommandState.SelectionCmdStateBodyTypeFilter)FilterNames.BodyType.kAnyBRepBodyFilter;
            selCmdState.SetSelectionCmdStateBodyTypeFilter(selBodyFilter);

            // Multi-selection lets a second reference item be added; CommandStateEventSink then
            // trims the set back to the face.
            selCmdState.MultiSelection = true;
            selCmdState.MinSelectionNumForCommand = 1;
            AddCommandState(selCmdState);

            // Create AngularValueCommandState
            var angleValueCmdState = new AngularValueCommandState(Application, this);
            // Negative angles are allowed so the plane can be turned either way, matching the ±2π
            // handle limits.
            angleValueCmdState.PositiveValuesOnly = false;
            angleValueCmdState.ValidForSelectionPill = true;
            angleValueCmdState.ControlText = CmdRes.IDS_REVOLVE_ANGLE;
            angleValueCmdState.ControlRibbonGroupName = WorkGeometryCommandsRes.IDS_ANG_PLANE_ANGLE_VALUE_CONTROL_TEXT;
            angleValueCmdState.UniqueIdentifier = IDS_REVOLVE_ALONG_ANGLE_STATE;
            AddCommandState(angleValueCmdState);
          
        }


        /// <summary>
        /// Reports to the base class whether a face is held. A preview call never validates; only a
        /// non-preview call with at least one held face does.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Validate inputs
            bool somethingSelected = mFaces.Count > 0;

            base.ReadyForApply(somethingSelected);

            if (preview)
            {
                return false;
            }
           
            // Return valid status
            return somethingSelected;
        }

        /// <summary>
        /// Sends one point and one normal, both taken from the last GeneratePreviewPlane run, for a
        /// work plane in the active component.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            FreewayDocument fDoc = Document as FreewayDocument;

            //create list for Points and vectors
            List<Point3d> planePoints = new List<Point3d>();
            planePoints.Add(NewPoint);
            List<Vector3d> planeNormals = new List<Vector3d>();
            planeNormals.Add(NewNormal);

            fDoc.ProcessChangeRequest(
                new FICylindricalFaceWorkPlaneRequest((
                FreewayDocument)Document,                     
                (fDoc.ActiveComponent as FreewayComponent),
                                                planePoints, 
                                                planeNormals)
                                                , ref status);
            
        }


        /// <summary>
        /// Snap sources always come from this command rather than from another provider.
        /// </summary>
        public FreewayInteractiveEntityInferenceEvaluator.InferenceSource InteractiveEntitySnap_GetSourceProvider(string modifierComponent)
        {
            return FreewayInteractiveEntityInferenceEvaluator.InferenceSource.kOwningCommand;
        }

        // Gives the snapping mechanism a chance to decide what is valid to snap to w/ entity inferencing.
        public void InteractiveEntitySnap_GetSourceAndInferenceTypes(string forModifierComponent, ref Dictionary<object, SnappedSelection.eSnapReferenceType> sources)
        { 
            // With no held face, no snap sources are added.
            if(mFaces.Count == 0)
            {
               return; 
            }

            //snap to the face that is already selected.
            FreewayFace fFace = mFaces[0].Object as FreewayFace;
            FreewayProviderInformationForFace providerFaceID = fFace.ProviderInformation as FreewayProviderInformationForFace;
            if (FIBodyUtility.IsFaceCylindrical(providerFaceID.mFaceID))
            {
                Cylinder cyl = FIBodyUtility.GetSurface(providerFaceID.mFaceID) as Cylinder;

                //get Matrix for Occurrence
                Matrix3d component = Matrix3d.Identity;
                var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                component = occurPathToFace.NetTransformation;

                // The cylinder surface is moved by the occurrence's net transformation and added
                // as a snap-to-entity target.
                sources[cyl.transformBy(component) as Cylinder] = SnappedSelection.eSnapReferenceType.SNAP_TO_ENTITY;
            }
            else if(FIBodyUtility.IsFaceConical(providerFaceID.mFaceID))
            {
                Cone cone = FIBodyUtility.GetSurface(providerFaceID.mFaceID) as Cone;

                //get Matrix for Occurrence
                Matrix3d component = Matrix3d.Identity;
                var occurPathToFace = new FreewayOccurrencePath(mFaces[0]);
                component = occurPathToFace.NetTransformation;
                double radius = FIBodyUtility.GetConeBaseRadius(providerFaceID.mFaceID);
                // A cone is offered for snapping as a cylinder with the cone's base radius, base
                // point and axis, which matches the base-circle grab point that GetDataForModifier
                // uses for cones.
                Cylinder baseCyl = new Cylinder(radius, FIBodyUtility.GetConeBasePoint(providerFaceID.mFaceID), FIBodyUtility.GetConeAxis(providerFaceID.mFaceID));

                sources[baseCyl.transformBy(component) as Cylinder] = SnappedSelection.eSnapReferenceType.SNAP_TO_ENTITY;

                
            }

        }

        /// <summary>
        /// Every snapped selection is accepted here; limits on what can be snapped come from the
        /// sources and snap entity types.
        /// </summary>
        public bool InteractiveEntitySnap_IsValidSelection(SnappedSelection sel)
        {
            return true;
        }
    }

}
