/*
 * Drives an interactive command that adds one assembly constraint (align, center, angle or
 * tangent) between two picked faces, edges, work planes or work axes. CreateCommandStates builds
 * the selection, option, HUD value, sense glyph and grounded-toggle states, and
 * CommandStateEventSink routes their events. Each selection event rebuilds three parallel lists of
 * occurrence paths, pick points and tracked geometries. Once two geometries exist, ExecuteRequest
 * turns the chosen options into assembly data through PopulateAssyData and submits one reused
 * FIAddConstraintRequest. Option changes re-filter or prune the selection, and pushpin glyphs mark
 * grounded component occurrences until the command ends.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Objects.Tracker;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Rendering;
using Autodesk.Catalyst.Components.Framework.Helper;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.UI.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

using Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FIBodyUtil = Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using FIEntityTrackingUtil = Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using RC = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources;
using CFR = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes;
using OR = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources;
using FR = Autodesk.Catalyst.Freeway.Properties.FreewayResource;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
  /// <summary>
  /// Besides the constraint flow, the class supplies the plug-in and context page names through
  /// IContextPageDisplayer. Its state lives in the fields below and is rebuilt by events rather
  /// than passed between methods, so most methods read whatever the last selection or option event
  /// left behind.
  /// </summary>
  public class AssyAddConstraintCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
  {
    /// <summary>
    /// These identifiers are matched against UniqueIdentifier in GetCommandState. Each must equal
    /// the value assigned in CreateCommandStates, because callers cast and dereference the lookup
    /// result without a null check.
    /// </summary>
    private const string CONSTRAINT_CMDSTATE_ID = "Constraint";
    private const string CONSTRAINT_TYPE_CMDSTATE_ID = "Constraint Type";
    private const string GROUND_CMDSTATE_ID = "Show Grounded Components";
    private const string HUD_CMDSTATE_ID = "HUD state";
    private const string SENSE_FLIP_CMDSTATE_ID = "Sense";

    /// <summary>
    /// Last selection set reported by a selection event; it stays null until the first such event,
    /// which is why ProcessOptionChange tests it before use.
    /// </summary>
    private SelectionSet mSelSet;
    /// <summary>
    /// Index 0 holds the first selected object and index 1 the second. ProcessSelectionChange
    /// appends to this list, mPickPoints and mFreewayTrackGeometries together, so the three stay
    /// the same length and aligned by selection order.
    /// </summary>
    private List<FreewayOccurrencePath> mActivePaths = new List<FreewayOccurrencePath>();
    private List<IConstrainableEntity> mFreewayTrackGeometries = new List<IConstrainableEntity>();

    /// <summary>
    /// Created on the first ExecuteRequest and reused afterwards; each later run pushes fresh
    /// geometries, paths, data and preview flag into it through its setters.
    /// </summary>
    private FIAddConstraintRequest mAddConstraintRequest;
    /// <summary>
    /// Replaced with a new data object on every PopulateAssyData call, so it reflects the options
    /// read at that moment.
    /// </summary>
    private FreewayAssyData mAssyData;
    private List<Point3d> mPickPoints = new List<Point3d>();
    /// <summary>
    /// Overwritten for each object in ProcessSelectionChange, so after the loop it is the transform
    /// of the last selected object; GetGlyphPosition applies it to whichever pick point it returns.
    /// </summary>
    private Matrix3d mNetTransformation = Matrix3d.Identity;
    /// <summary>
    /// Pushpin glyphs for grounded occurrences, built once by CreatePushpinGroundedGlyphs and
    /// afterwards only shown or hidden; OnEnd deactivates and hides every entry.
    /// </summary>
    private List<FreewayGlyph> mGlyphs = new List<FreewayGlyph>();
    private bool mShowGroundedComponents = true;
    /// <summary>
    /// Current sense option text. OnPostCommandStatesActivation resets it to the auto option, sense
    /// glyph events replace it, and GetSenseOption overwrites it with mate or flush once it can
    /// resolve auto from two planes.
    /// </summary>
    private string mSenseType = RC.IDS_GLYPH_TEXT_FLUSH;
    /// <summary>
    /// False until OnPostCommandStatesActivation finishes; it gates HUD activation after a
    /// selection and HUD deactivation on an option change.
    /// </summary>
    private bool mPostCommandStatesActivated;
    /// <summary>
    /// Set only by OnCancel; OnEnd uses it to refresh document annotations after a cancelled run
    /// and not after a normal end.
    /// </summary>
    private bool mCancel;

    public AssyAddConstraintCommandInteractor(Application application, FreewayDocument document, Command command)
      : base(application, document, command)
    {
      IncrementPreviewWithUndo = true;
    }

    /// <summary>
    /// Returns a new empty list on every call, so context invocation gets no selection criteria
    /// from this method.
    /// </summary>
    internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
    {
      List<SelectionStateInfo> selStateInfos = new List<SelectionStateInfo>();
      return selStateInfos;
    }

    override public void OnEnd(Interactor.ReasonsForEnding reason)
    {
      // The base end runs first; the grounded pushpin glyphs are then turned off and hidden so
      // none remain active once the command has ended.
      base.OnEnd(reason);

      if (mGlyphs.Count > 0)
      {
        foreach (var glyph in mGlyphs)
        {
          glyph.Active = false;
          glyph.Hide();
        }
      }

      // Only a cancelled command revisits all annotations of the document with a
      // FreewayAnnotationUpdater.
      if (mCancel)
      {
        var annotationUpdater = new FreewayAnnotationUpdater();
        (Document as FreewayDocument).VisitAnnotations(annotationUpdater);
      }
    }

    protected override void OnCancel()
    {
      mCancel = true;
    }

    protected override void CreateCommandStates()
    {
      // The single selection state has no UniqueIdentifier, so GetSelectionCommandState finds it
      // by type instead of through GetCommandState. Its initial filter admits planar, cylindrical
      // and conical faces, edges, planes and axes, and ProcessOptionChange swaps the filter per
      // constraint type.
      SelectionCommandState selectionState = new SelectionCommandState(Application, 
        this, "AssyAddConstraintSelSet", true);
      selectionState.SetSelectionCmdStateFilter(
        SelectionCommandState.SelectionCmdStateFilter.kFilterFacesPlanarCylindricalConicalEdgesPlanesAxes);
      selectionState.ValidSelectionEssentialForCmdPreview = false;
      AddCommandState(selectionState);

      // Entity type dropdown: the component option keeps this command, while choosing the body
      // option makes ProcessOptionChange clear the selection and start the body constraint
      // command.
      OptionsCommandState constraintTypeOptionState = new OptionsCommandState(Application, this, true);
      constraintTypeOptionState.ControlText = RC.IDS_CONSTRAINT_TYPE_CONTROL_TEXT;
      constraintTypeOptionState.UniqueIdentifier = CONSTRAINT_TYPE_CMDSTATE_ID;
      constraintTypeOptionState.AddCommandStateOption(RC.IDS_CONSTRAINT_ENTITY_TYPE_COMPONENT);
      constraintTypeOptionState.AddCommandStateOption(RC.IDS_CONSTRAINT_ENTITY_TYPE_BODY);
      constraintTypeOptionState.SelectedOption = RC.IDS_CONSTRAINT_ENTITY_TYPE_COMPONENT;
      constraintTypeOptionState.SetUIType(UIRepEnum.kShowDropdown);
      AddCommandState(constraintTypeOptionState);

      // Constraint type radio buttons, with align as the default. The selected string is compared
      // in PopulateAssyData, EnableHUD, ProcessOptionChange and ProcessSelectionChange, so a new
      // option needs a branch in each of them.
      OptionsCommandState constraintOptionState = new OptionsCommandState(Application, this, true);
      constraintOptionState.UniqueIdentifier = CONSTRAINT_CMDSTATE_ID;
      constraintOptionState.ControlText = RC.IDS_CONSTRAINT_TYPES_CONTROL_TEXT;
      constraintOptionState.AddCommandStateOption(CFR.IDS_CONSTRAINT_TYPE_ALIGN);
      constraintOptionState.AddCommandStateOption(CFR.IDS_CONSTRAINT_TYPE_CENTER);
      constraintOptionState.AddCommandStateOption(CFR.IDS_CONSTRAINT_TYPE_ANGLE);
      constraintOptionState.AddCommandStateOption(CFR.IDS_CONSTRAINT_TYPE_TANGENT);
      constraintOptionState.SetUIType(UIRepEnum.kShowRadioButtons);
      constraintOptionState.SelectedOption = CFR.IDS_CONSTRAINT_TYPE_ALIGN;
      AddCommandState(constraintOptionState);

      // Numeric HUD input shared by all constraint types. It is an offset distance, except for the
      // angle constraint, where EnableHUD relabels it and makes it unitless and PopulateAssyData
      // converts it from radians to degrees.
      HUDRealValueStateRbC hudInputField = new HUDRealValueStateRbC(Application, this);
      hudInputField.ControlText = RC.IDS_ASSY_OFFSET_CONTROL_TEXT;
      hudInputField.ControlRibbonGroupName = RC.IDS_INPUT_VALUE;
      hudInputField.UniqueIdentifier = HUD_CMDSTATE_ID;
      // This adjustment serves then to place the input field (when active) underneath the Mate glyph (which is the tallest).
      hudInputField.SetShiftValuesForHUDEditField(0, FR.Constrain_Mate.Height + 5);
      AddCommandState(hudInputField);

      // Sense glyph with auto, mate and flush options. The active option string reaches
      // CommandStateEventSink and is stored in mSenseType, which GetSenseOption and
      // PopulateAssyData read.
      var constrainSenseFlip = 
        new GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>(Application, this);
      constrainSenseFlip.UniqueIdentifier = SENSE_FLIP_CMDSTATE_ID;
      constrainSenseFlip.ControlRibbonGroupName = RC.IDS_ASSY_SENSE;
      constrainSenseFlip.GlyphPositionEnum = GlyphPositionEnum.kGlyphLocationTopRight;
      // Each option: option string; glyph 1 image; glyph 2 text; glyph 2 image
      constrainSenseFlip.AddOption(RC.IDS_GLYPH_TEXT_AUTO, FR.IconMate, 
        RC.IDS_GLYPH_TEXT_AUTO, FR.Symmetric);
      constrainSenseFlip.AddOption(RC.IDS_GLYPH_TEXT_MATE, FR.IconMate, 
        RC.IDS_GLYPH_TEXT_MATE, FR.FlipUp);
      constrainSenseFlip.AddOption(RC.IDS_GLYPH_TEXT_FLUSH, FR.IconFlush, 
        RC.IDS_GLYPH_TEXT_FLUSH, FR.FlipDown);
      constrainSenseFlip.SelectionDependent = false;
      // Following means the ribbon control will be removed from ribbon when 
      // command state is deactivated (otherwise it is just disabled).
      constrainSenseFlip.RemoveRibbonRepresentationWhenDeactivated = true;
      AddCommandState(constrainSenseFlip);

      // Starts checked from mShowGroundedComponents; toggling it drives
      // CreatePushpinGroundedGlyphs through CommandStateEventSink.
      ToggleOptionCommandState showComponentsGroundedState = 
        new ToggleOptionCommandState(Application, this);
      showComponentsGroundedState.ControlText = RC.IDS_COMPONENTS_GROUNDED;
      showComponentsGroundedState.ControlRibbonGroupName = RC.IDS_COMPONENTS_GROUNDED_GROUP_NAME;
      showComponentsGroundedState.Checked = mShowGroundedComponents;
      showComponentsGroundedState.UniqueIdentifier = GROUND_CMDSTATE_ID;
      AddCommandState(showComponentsGroundedState);
    }

    /// <summary>
    /// Resolves the auto sense only when exactly two geometries are tracked and both are planes.
    /// Each plane is moved by its own occurrence transform so the normals are compared in one
    /// space. Normals (0,0,1) and (0,0,-1) give dot -1, so mate; two (0,0,1) normals give 1, so
    /// flush; perpendicular normals give 0, which also counts as mate. The result is written back
    /// to mSenseType, so later calls return the resolved value until a sense event or reactivation
    /// resets it.
    /// </summary>
    private string GetSenseOption()
    {
      if (mFreewayTrackGeometries.Count == 2 &&
          mSenseType == RC.IDS_GLYPH_TEXT_AUTO)
      {
        Geometry3d geometry1 = mFreewayTrackGeometries[0].GetConstrainableGeometry();
        Geometry3d geometry2 = mFreewayTrackGeometries[1].GetConstrainableGeometry();

        if (geometry1 != null && geometry2 != null)
        {
          Plane plane1 = geometry1.GeomEntity as Plane;
          Plane plane2 = geometry2.GeomEntity as Plane;

          if (plane1 != null && plane2 != null) 
          {
            Plane transPlane1 = plane1.transformBy(mActivePaths[0].NetTransformation) as Plane;
            Plane transPlane2 = plane2.transformBy(mActivePaths[1].NetTransformation) as Plane;

            double dot = transPlane1.normal.dotProduct(transPlane2.normal);

            if (dot <= 0.0)
            {
              mSenseType = RC.IDS_GLYPH_TEXT_MATE;
            }
            else
            {
              mSenseType = RC.IDS_GLYPH_TEXT_FLUSH;
            }
          }
        }
      }
      return mSenseType;
    }

    public void PopulateAssyData(bool preview)
    {
      // The active component of the sheet's 3D creation context supplies the storage provider
      // passed to every assembly data constructor below.
      var componentSheet = ((FreewaySheet3D)Application.ActiveDocument.ActiveSheet).Freeway3DCreationContext.ActiveComponent;
      string constraintOption = 
        ((OptionsCommandState)GetCommandState(CONSTRAINT_CMDSTATE_ID)).SelectedOption;
      // Builds a fresh data object for the selected constraint type, created with flush sense and
      // a zero value and then adjusted. An empty constraint option is handled as align. In each
      // branch the sense is matched against the OR mate and flush strings; empty counts as flush,
      // and any other text keeps the flush sense given to the constructor.
      string optionSense = GetSenseOption();

      // Add aligment mate
      if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_ALIGN || constraintOption == "")
      {
        mAssyData = new FreewayAssyAlignData(
          componentSheet._StorageProvider, FreewayAssyData.AssySenseType.kSenseFlush, 0.0);
        if (optionSense == OR.IDS_ASSY_SENSE_TYPE_FLUSH || optionSense == "")
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
        }
        else if (optionSense == OR.IDS_ASSY_SENSE_TYPE_MATE)
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseMate;
        }
        ((FreewayAssyAlignData)mAssyData).OffsetValue =
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Value;
      }
      // Add centric mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_CENTER)
      {
        mAssyData = new FreewayAssyCenterData(
          componentSheet._StorageProvider, FreewayAssyData.AssySenseType.kSenseFlush, 0.0);
        if (optionSense == OR.IDS_ASSY_SENSE_TYPE_FLUSH || optionSense == "")
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
        }
        else if (optionSense == OR.IDS_ASSY_SENSE_TYPE_MATE)
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseMate;
        }

        // figure out sense automatically.
        if (mSenseType == RC.IDS_GLYPH_TEXT_AUTO)
        {
          // Auto sense for a center constraint. Both selected faces are traced to a nearby
          // circular edge, each edge to its neighbouring face, and if both neighbours are planar
          // their normals decide mate or flush. Only the first two tracked geometries are used,
          // and the edge search runs only when both resolve to TagIdType entities.
          TagIdType face1 = null;
          TagIdType face2 = null;
          TagIdType faceEntity1 = mFreewayTrackGeometries[0].GetConstrainableEntity() as TagIdType;
          TagIdType faceEntity2 = mFreewayTrackGeometries[1].GetConstrainableEntity() as TagIdType;

          if (faceEntity1 != null && faceEntity2 != null)
          {
            // Among the circular edges of the first face, the edge whose circle center lies
            // nearest the first pick point is kept, and face1 receives that edge id. A distance of
            // 0.0 doubles as the nothing-yet marker: for center distances 5, 2 and 7 the loop
            // keeps the edge at 2.
            List<TagIdType> outTaggedEdgeIds = new List<TagIdType>();
            FIBodyUtil.FIBodyUtility.GetEdgesFromFace(faceEntity1, ref outTaggedEdgeIds);

            double distanceToClosestEdgeSoFar = 0.0;
            foreach (var taggedEdgeId in outTaggedEdgeIds)
            {
              if (FIBodyUtil.FIBodyUtility.IsEdgeCircular(taggedEdgeId))
              {
                Curve3d edgeCurve = FIBodyUtil.FIBodyUtility.GetEdgeSegment(taggedEdgeId);
                CircArc3d edgeEntity = edgeCurve as CircArc3d;
                Point3d pickPoint = mPickPoints[0];
                double distance = pickPoint.distanceTo(edgeEntity.center);
                if (distanceToClosestEdgeSoFar == 0.0 ||
                  distance < distanceToClosestEdgeSoFar)
                {
                  distanceToClosestEdgeSoFar = distance;
                  face1 = taggedEdgeId;
                }
              }
            }
            // The list is emptied so the second face's edges are not mixed with the first face's.
            outTaggedEdgeIds.Clear();

            // Same search for the second face against the second pick point, storing the chosen
            // edge in face2.
            FIBodyUtil.FIBodyUtility.GetEdgesFromFace(faceEntity2, ref outTaggedEdgeIds);
            distanceToClosestEdgeSoFar = 0.0;
            foreach (var taggedEdgeId in outTaggedEdgeIds)
            {
              if (FIBodyUtil.FIBodyUtility.IsEdgeCircular(taggedEdgeId))
              {
                Curve3d edgeCurve = FIBodyUtil.FIBodyUtility.GetEdgeSegment(taggedEdgeId);
                CircArc3d edgeEntity = edgeCurve as CircArc3d;
                Point3d pickPoint = mPickPoints[1];
                double distance = pickPoint.distanceTo(edgeEntity.center);
                if (distanceToClosestEdgeSoFar == 0.0 ||
                  distance < distanceToClosestEdgeSoFar)
                {
                  distanceToClosestEdgeSoFar = distance;
                  face2 = taggedEdgeId;
                }
              }
            }
          }

          // The adjacent faces of each chosen edge are listed, and the loops keep the last
          // adjacent face that differs from the originally selected face. For an edge bordering
          // two faces, this is the face across the edge.
          List<TagIdType> outTaggedFaceIds1 = new List<TagIdType>();
          List<TagIdType> outTaggedFaceIds2 = new List<TagIdType>();

          FIBodyUtil.FIBodyUtility.GetFacesFromEdge(face1, ref outTaggedFaceIds1);
          FIBodyUtil.FIBodyUtility.GetFacesFromEdge(face2, ref outTaggedFaceIds2);

          TagIdType otaggedFace1 = null;

          TagIdType otaggedFace2 = null;

          foreach (TagIdType taggedEntId1 in outTaggedFaceIds1)
          {
            if (taggedEntId1 != faceEntity1)
            {
              otaggedFace1 = taggedEntId1;
            }
          }

          foreach (TagIdType taggedEntId2 in outTaggedFaceIds2)
          {
            if (taggedEntId2 != faceEntity2)
            {
              otaggedFace2 = taggedEntId2;
            }
          }

          // The sense is recomputed only when both neighbouring faces are planar; otherwise it
          // stays as set from optionSense above. Their planes are moved by each selection's
          // occurrence transform and compared as in GetSenseOption: a dot product of 0 or less
          // gives mate, a positive one gives flush, and a missing plane falls back to flush.
          if (FIBodyUtil.FIBodyUtility.IsFacePlanar(otaggedFace1) &&
            FIBodyUtil.FIBodyUtility.IsFacePlanar(otaggedFace2))
          {
            Autodesk.Catalyst.Components.Core.Math.BoundedPlane plane1 = 
            FIBodyUtil.FIBodyUtility.GetPlaneInfo(otaggedFace1);
            Autodesk.Catalyst.Components.Core.Math.BoundedPlane plane2 =
            FIBodyUtil.FIBodyUtility.GetPlaneInfo(otaggedFace2);

            if (plane1 != null && plane2 != null)
            {
              Autodesk.Catalyst.Components.Core.Math.Entity3d transformPlane1 =
              plane1.transformBy(mActivePaths[0].NetTransformation);
              Autodesk.Catalyst.Components.Core.Math.BoundedPlane bPlane1 = 
              transformPlane1 as Autodesk.Catalyst.Components.Core.Math.BoundedPlane;

              Autodesk.Catalyst.Components.Core.Math.Entity3d transformPlane2 =
              plane2.transformBy(mActivePaths[1].NetTransformation);
              Autodesk.Catalyst.Components.Core.Math.BoundedPlane bPlane2 =
              transformPlane2 as Autodesk.Catalyst.Components.Core.Math.BoundedPlane;

              double dotProduct12 = bPlane1.normal.dotProduct(bPlane2.normal);

              if (dotProduct12 <= 0.0)
              {
                ((FreewayAssyCenterData)mAssyData).AssySense = FreewayAssyData.AssySenseType.kSenseMate;
              }
              else
              {
                ((FreewayAssyCenterData)mAssyData).AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
              }
            }
            else
            {
              ((FreewayAssyCenterData)mAssyData).AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
            }
          }
        }
        ((FreewayAssyCenterData)mAssyData).OffsetValue =
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Value;
      }
      // Add angle mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_ANGLE)
      {
        // Angle data takes the HUD value converted below, so a HUD value of π/2 (1.5708) is stored
        // as 90 degrees.
        mAssyData = new FreewayAssyAngleData(
          componentSheet._StorageProvider, FreewayAssyData.AssySenseType.kSenseFlush, 0.0);
        if (optionSense == OR.IDS_ASSY_SENSE_TYPE_FLUSH || optionSense == "")
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
        }
        else if (optionSense == OR.IDS_ASSY_SENSE_TYPE_MATE)
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseMate;
        }

        // The UI value is in radians; the assembly data needs the angle in degrees.
        ((FreewayAssyAngleData)mAssyData).Angle = 
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Value * 180.0 / System.Math.PI;
      }
      // Add tangent mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_TANGENT)
      {
        // Tangent data takes the HUD value as an offset, the same as align and center.
        mAssyData = new FreewayAssyTangentData(
          componentSheet._StorageProvider, FreewayAssyData.AssySenseType.kSenseFlush, 0.0);
        if (optionSense == OR.IDS_ASSY_SENSE_TYPE_FLUSH || optionSense == "")
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseFlush;
        }
        else if (optionSense == OR.IDS_ASSY_SENSE_TYPE_MATE)
        {
          mAssyData.AssySense = FreewayAssyData.AssySenseType.kSenseMate;
        }
        ((FreewayAssyTangentData)mAssyData).OffsetValue =
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Value;
      }

      // Pick points go to the data only when both selections supplied one; with fewer they are
      // left unset.
      if (mPickPoints.Count == 2)
      {
        mAssyData.SetPickPoints(mPickPoints[0], mPickPoints[1]);
      }
    }

    /// <summary>
    /// Shows the HUD value field once at least two pick points exist, activating it if needed and
    /// placing it at GetGlyphPosition. The angle constraint gets the angle label and a unitless
    /// value; every other type gets the offset label and distance units, matching how
    /// PopulateAssyData reads the value. With fewer than two picks nothing changes.
    /// </summary>
    private void EnableHUD()
    {
      // Check to see if entities require input values via HUD.
      string constraintOption = ((OptionsCommandState)GetCommandState(CONSTRAINT_CMDSTATE_ID)).SelectedOption;
      if (mPickPoints.Count > 1)
      {
        if (!((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Active)
        {
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).ActivateStateWithoutModifier(true);
        }
        // GetGlyphPosition is recomputed on each of the three reads; all of them use the same
        // lists, so the components agree.
        Point3d pos = new Point3d(GetGlyphPosition.x, GetGlyphPosition.y, GetGlyphPosition.z);
        if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_ANGLE)
        {
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).ControlText = CFR.IDS_CONSTRAINT_TYPE_ANGLE;
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).HUDPosition = pos;
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).UnitType = UnitType.kUnitlessType;
        }
        else
        {
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).ControlText = RC.IDS_ASSY_OFFSET_CONTROL_TEXT;
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).HUDPosition = pos;
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).UnitType = UnitType.kDistanceType;
        }
      }
    }

    /// <summary>
    /// ValidateInputsForRequest returns true only with two tracked geometries, and this method
    /// indexes [0] and [1] of them and of mActivePaths. The assembly data is rebuilt first, and
    /// every setter runs even on the first call. The reused request therefore carries the current
    /// selection, data and preview flag before ProcessChangeRequest reports into stat.
    /// </summary>
    protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
    {
      FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
      FreewayComponent currentComponent = ((FreewaySheet3D)Application.ActiveDocument.ActiveSheet).Freeway3DCreationContext.ActiveComponent;
      PopulateAssyData(preview);

      // Forming an assembly constrains comprised of two (2) parent parts and one (1) mate constrain
      if (mAddConstraintRequest == null)
      {
        mAddConstraintRequest = 
          new FIAddConstraintRequest(doc, currentComponent, 
            mFreewayTrackGeometries[0], mFreewayTrackGeometries[1], mAssyData, preview);
      }
      mAddConstraintRequest.SetTrackGeometries(mFreewayTrackGeometries[0], mFreewayTrackGeometries[1]);
      mAddConstraintRequest.SetFullOccPaths(mActivePaths[0], mActivePaths[1]);
      mAddConstraintRequest.SetAssyData(mAssyData);
      mAddConstraintRequest.SetPreviewFlag(preview);
      doc.ProcessChangeRequest(mAddConstraintRequest, ref stat);

      // Ensure that HUD is deactivated. This avoids a crash because we are reusing a tool 
      // after we processed a constraint (TFS: 742024)
      if (stat.IsError() && ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Active)
      {
        ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).DeactivateCommandState(true);
      }

      // The document is redrawn after every run, whether preview or final and whether or not stat
      // reports an error.
      Document.Draw();
    }

    /// <summary>
    /// Returns the first SelectionCommandState in mCommandStates, or null if none was added;
    /// CreateCommandStates adds exactly one.
    /// </summary>
    private SelectionCommandState GetSelectionCommandState()
    {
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
    /// Requires exactly two tracked geometries, so one selection or a third one makes the request
    /// invalid. Work planes and axes count the same as faces and edges.
    /// </summary>
    protected override bool ValidateInputsForRequest(bool preview)
    {
      if (mFreewayTrackGeometries.Count == 2)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Dispatches by the runtime type of the event arguments; each block below tests a different
    /// type, so one event normally enters only the block for its type.
    /// </summary>
    public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
    {
      // Handles information about existence of valid pre- or post-selection set
      SelectionCommandStateEventArgs selectionStateArgs = cmdEventArgs as SelectionCommandStateEventArgs;
      if (selectionStateArgs != null)
      {
        // The selection set is captured for every selection event before the context switch, so
        // ProcessSelectionChange and ProcessOptionChange see the newest set.
        mSelSet = selectionStateArgs.mSelectionSet;
        switch (selectionStateArgs.mSelectionStateContext)
        {
          case SelectionCommandStateEventArgs.SelectionStateContext.kQueryIntersection:
            {
              var selectionQueryArgs = selectionStateArgs.mSelectionEventContext as SelectionEventQueryContext;

              var selectionPath = selectionStateArgs.mLastSelection.PathedObject;

              if (mFreewayTrackGeometries.Count == 0 && selectionPath != null)
              {
                var occurPath = new FreewayOccurrencePath(selectionPath);
              }

              // Selection in an already preselected element is disabled to avoid self constraints
              if (mFreewayTrackGeometries.Count == 1 && selectionPath != null)
              {
                var occurPath = new FreewayOccurrencePath(selectionPath);

                // IsSame compares the candidate's occurrence path with the one already selected,
                // and IsPermitted is cleared only on a match. The return leaves the whole sink, so
                // no later block runs for this event.
                if (mActivePaths.Count == 1 && mActivePaths[0].IsSame(occurPath))
                {
                  selectionQueryArgs.IsPermitted = false;
                  return;
                }
              }
            } break;
          // Both a pre-existing and a newly accepted selection rebuild the tracked lists; the HUD
          // is offered only after the post-activation setup has run.
          case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionExists:
          case SelectionCommandStateEventArgs.SelectionStateContext.kAccepted:
            ProcessSelectionChange(true);
            if (mPostCommandStatesActivated)
            {
              EnableHUD();
            }
            break;
          // Deactivation also rebuilds from mSelSet, so the lists mirror whatever set was last
          // reported.
          case SelectionCommandStateEventArgs.SelectionStateContext.kDeactivated:
            ProcessSelectionChange(false);
            break;
          default:
            break;
        }
      }

      // Option refreshes from either options state, entity type or constraint type, go to
      // ProcessOptionChange with the sender; ribbon button clicks are ignored.
      OptionCommandStateEventArgs optionStateChangeArgs = cmdEventArgs as OptionCommandStateEventArgs;
      if (optionStateChangeArgs != null)
      {
        OptionsCommandState optionsCmdState = sender as OptionsCommandState;
        switch (optionStateChangeArgs.mContextArg)
        {
          case OptionCommandStateEventArgs.ContextArgs.RefreshOptions:
            ProcessOptionChange(optionsCmdState);
            break;
          case OptionCommandStateEventArgs.ContextArgs.RibbonButtonClicked:
            break;
        }
      }

      // Toggle events update the flag. The checkbox, glyphs and context page are then
      // resynchronised even for unhandled contexts, where the flag keeps its old value.
      ToggleOptionCommandStateEventArgs toggleOptionStateChangeArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
      if (toggleOptionStateChangeArgs != null)
      {
        switch (toggleOptionStateChangeArgs.mContextArg)
        {
          case ToggleOptionCommandStateEventArgs.ContextArgs.ToggleOn:
            mShowGroundedComponents = true;
            break;
          case ToggleOptionCommandStateEventArgs.ContextArgs.ToggleOff:
            mShowGroundedComponents = false;
            break;
          default:
            // Ignore all other events
            break;
        }
        ((ToggleOptionCommandState)GetCommandState(GROUND_CMDSTATE_ID)).Checked = mShowGroundedComponents;
        CreatePushpinGroundedGlyphs();

        // Update the ribbon to reflect the state change
        UpdateContextPageControls();
      }

      // Only the sense glyph state is handled; its active option replaces mSenseType and takes
      // effect the next time PopulateAssyData runs.
      GenericOptionCommandStateEventArgs glyphCommandStateEventArgs =
        cmdEventArgs as GenericOptionCommandStateEventArgs;
      if (glyphCommandStateEventArgs != null)
      {
        var glyphCommandState = sender as GenericOptionCommandState<
          RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>;

        if (glyphCommandState.UniqueIdentifier == SENSE_FLIP_CMDSTATE_ID)
        {
          mSenseType = glyphCommandStateEventArgs.mActiveOption;
        }
      }
    }

    /// <summary>
    /// Reacts to a changed option from either options state, so the string may be an entity type or
    /// a constraint type. Choosing the body entity type hands over to the body constraint command
    /// and returns early. Constraint types set the selection filter, and for center and tangent an
    /// existing two-item selection that the type cannot use is cleared. Every path that does not
    /// return early stores the option on the command for the next activation.
    /// </summary>
    private void ProcessOptionChange(
      OptionsCommandState optionsCommandState)
    {
      string constraintOption = optionsCommandState.SelectedOption;
      // After setup, the HUD is hidden on an option change unless the string equals the mate or
      // flush glyph text, and the view is redrawn.
      if (mPostCommandStatesActivated &&
          constraintOption != RC.IDS_GLYPH_TEXT_MATE &&
          constraintOption != RC.IDS_GLYPH_TEXT_FLUSH)
      {
        if (((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Active)
        {
          ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).DeactivateCommandState(true);
        }
        Document.Draw();
      }

      SelectionCommandState selectionState = GetSelectionCommandState();
      if (constraintOption == RC.IDS_CONSTRAINT_ENTITY_TYPE_BODY)
      {
        // The selection is cleared before the body constraint command runs; returning here skips
        // storing the option as the last constraint type.
        if (mSelSet != null)
        {
          mSelSet.Clear();
        }
        Command commandToCall = Application.CommandManager.Commands[Names.Commands.BodyConstraintCommand];
        commandToCall.Execute(Application.ActiveDocument);
        return;
      }
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_ALIGN)
      {
        {
          (selectionState as SelectionCommandState).SetSelectionCmdStateFilter(
            SelectionCommandState.SelectionCmdStateFilter.kFilterFacesPlanarCylindricalConicalEdgesPlanesAxes);
        }
      }
      // Add centric mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_CENTER)
      {
        {
          // Center keeps a two-face selection only if both faces are cylindrical, and any pair
          // that is not two faces is cleared as well. The filter is then narrowed to cylindrical
          // and conical faces.
          if (mSelSet != null && mSelSet.Count == 2)
          {
            if (mSelSet[0].Object is FreewayFace &&
                  mSelSet[1].Object is FreewayFace)
            {
              // Need to check if the selected faces are cylindrical.
              SelectedFaceInformation face1SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[0]) as SelectedFaceInformation;
              SelectedFaceInformation face2SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[1]) as SelectedFaceInformation;

              // All selected items need to be cylindrical in order to use center constraint
              if (!(FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face1SelInfo.mFaceId) &&
                     FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face2SelInfo.mFaceId)))
              {
                mSelSet.Clear();
              }
            }
            else
            {
              mSelSet.Clear();
            }
          }

          (selectionState as SelectionCommandState).SetSelectionCmdStateFilter(
            SelectionCommandState.SelectionCmdStateFilter.kFilterFacesCylindricalConical);
        }
      }
      // Add angle mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_ANGLE)
      {
        {
          (selectionState as SelectionCommandState).SetSelectionCmdStateFilter(
            SelectionCommandState.SelectionCmdStateFilter.kFilterCylindricalConicalFacesEdgesAndAxes);
        }
      }
      // Add tangent mate
      else if (constraintOption == CFR.IDS_CONSTRAINT_TYPE_TANGENT)
      {
        {
          // Tangent keeps a two-item selection only for these pairings: cylinder-cylinder,
          // plane-cylinder or cylinder-plane faces; circle-circle, line-circle or circle-line
          // edges; or a cylindrical face with a circular edge in either order. Any other pairing,
          // including two work geometries, clears the selection.
          if (mSelSet != null && mSelSet.Count == 2)
          {
            if (mSelSet[0].Object is FreewayFace &&
                  mSelSet[1].Object is FreewayFace)
            {
              // Need to check if the selected faces are cylindrical or planar.
              SelectedFaceInformation face1SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[0]) as SelectedFaceInformation;
              SelectedFaceInformation face2SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[1]) as SelectedFaceInformation;

              if (!(FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face1SelInfo.mFaceId) &&
                     FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face2SelInfo.mFaceId)) &&
                  !(FIBodyUtil.FIBodyUtility.IsFacePlanar(face1SelInfo.mFaceId) &&
                     FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face2SelInfo.mFaceId)) &&
                  !(FIBodyUtil.FIBodyUtility.IsFaceCylindrical(face1SelInfo.mFaceId) &&
                     FIBodyUtil.FIBodyUtility.IsFacePlanar(face2SelInfo.mFaceId)))
              {
                mSelSet.Clear();
              }
            }
            else if (mSelSet[0].Object is Edge &&
                       mSelSet[1].Object is Edge)
            {
              // Need to check if the selected edges are circular or linear.
              SelectedEdgeInformation edge1SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[0]) as SelectedEdgeInformation;
              SelectedEdgeInformation edge2SelInfo =
                selectionState.GetSelectedEntityInfo(mSelSet[1]) as SelectedEdgeInformation;

              if (!(FIBodyUtil.FIBodyUtility.IsEdgeCircular(edge1SelInfo.mEdgeId) &&
                     FIBodyUtil.FIBodyUtility.IsEdgeCircular(edge2SelInfo.mEdgeId)) &&
                  !(FIBodyUtil.FIBodyUtility.IsEdgeLinear(edge1SelInfo.mEdgeId) &&
                     FIBodyUtil.FIBodyUtility.IsEdgeCircular(edge2SelInfo.mEdgeId)) &&
                  !(FIBodyUtil.FIBodyUtility.IsEdgeCircular(edge1SelInfo.mEdgeId) &&
                     FIBodyUtil.FIBodyUtility.IsEdgeLinear(edge2SelInfo.mEdgeId)))
              {
                mSelSet.Clear();
              }
            }
              // face-to-edge and edge-to-face cases
            else if ((mSelSet[0].Object is FreewayFace &&
                       mSelSet[1].Object is Edge) ||
                      (mSelSet[0].Object is Edge &&
                        mSelSet[1].Object is FreewayFace))
            {
              // One selection is a face and the other an edge; only a cylindrical face
              // with a circular edge is supported.
              FreewayFace selectedFace = mSelSet[0].Object as FreewayFace;
              SelectedFaceInformation faceSelInfo;
              if (selectedFace == null)
              {
                selectedFace = mSelSet[1].Object as FreewayFace;
                faceSelInfo =
                  selectionState.GetSelectedEntityInfo(mSelSet[1]) as SelectedFaceInformation;
              }
              else
              {
                faceSelInfo =
                  selectionState.GetSelectedEntityInfo(mSelSet[0]) as SelectedFaceInformation;
              }
              Edge selectedEdge = mSelSet[0].Object as Edge;
              SelectedEdgeInformation edgeSelInfo;
              if (selectedEdge == null)
              {
                selectedEdge = mSelSet[1].Object as Edge;
                edgeSelInfo =
                  selectionState.GetSelectedEntityInfo(mSelSet[1]) as SelectedEdgeInformation;
              }
              else
              {
                edgeSelInfo =
                  selectionState.GetSelectedEntityInfo(mSelSet[0]) as SelectedEdgeInformation;
              }

              if (!(FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceSelInfo.mFaceId) &&
                     FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeSelInfo.mEdgeId)))
              {
                mSelSet.Clear();
              }
            }
            else
            {
              mSelSet.Clear();
            }
          }

          (selectionState as SelectionCommandState).SetSelectionCmdStateFilter(
            SelectionCommandState.SelectionCmdStateFilter.kFilterFacesPlanarCylindricalConicalEdgesPlanesAxes);
        }
      }

      // Stores the last constraint selection...
      (Command as AssyAddConstraintCommand).mLastConstraintType = constraintOption;
    }

    /// <summary>
    /// Restores defaults once the command states are active: the component entity type, the
    /// constraint type remembered on the command (align when none is stored), the auto sense glyph,
    /// and the grounded toggle with its glyphs. The HUD is deactivated, so it appears again only
    /// through EnableHUD after two picks.
    /// </summary>
    protected override void OnPostCommandStatesActivation()
    {
      base.OnPostCommandStatesActivation();

      ((OptionsCommandState)GetCommandState(CONSTRAINT_TYPE_CMDSTATE_ID)).SelectedOption =
        RC.IDS_CONSTRAINT_ENTITY_TYPE_COMPONENT;

      if ((Command as AssyAddConstraintCommand).mLastConstraintType == string.Empty)
      {
      ((OptionsCommandState)GetCommandState(CONSTRAINT_CMDSTATE_ID)).SelectedOption =
        CFR.IDS_CONSTRAINT_TYPE_ALIGN;
      }
      else
      {
        ((OptionsCommandState)GetCommandState(CONSTRAINT_CMDSTATE_ID)).SelectedOption =
            (Command as AssyAddConstraintCommand).mLastConstraintType;
      }

      ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).ActiveOption =
        RC.IDS_GLYPH_TEXT_AUTO;
      ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).ShowGlyph();

      ((ToggleOptionCommandState)GetCommandState(GROUND_CMDSTATE_ID)).Checked = mShowGroundedComponents;
      // mSenseType is reset to auto here as well, so a mate or flush that GetSenseOption resolved
      // earlier is worked out again for the new selection.
      mSenseType = RC.IDS_GLYPH_TEXT_AUTO;
      CreatePushpinGroundedGlyphs();

      if (((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).Active)
      {
        ((HUDRealValueStateRbC)GetCommandState(HUD_CMDSTATE_ID)).DeactivateCommandState(false);
      }

      // Set last, so until this point selection events skip EnableHUD and option changes skip the
      // HUD deactivation.
      mPostCommandStatesActivated = true;
    }

    public override void OnBegin()
    {
      // The context page is refreshed after the base has begun the command, so its controls match
      // the current states.
      base.OnBegin();

      // Update the state of the context page
      UpdateContextPageControls();
    }

    /// <summary>
    /// Linear search by UniqueIdentifier that returns null when no state matches. The selection
    /// state has no identifier and is reached through GetSelectionCommandState instead.
    /// </summary>
    private FreewayCommandState GetCommandState(string identifier)
    {
      foreach (FreewayCommandState state in mCommandStates)
      {
        if (state.UniqueIdentifier == identifier)
        {
          return state;
        }
      }
      return null;
    }
    
    /// <summary>
    /// Rebuilds the three parallel lists from mSelSet in its own order, so after the loop they
    /// describe the current selection. Each object gets a pick point, taken from the stored pick
    /// item or generated, and the sense glyph is moved to the newest transformed pick point.
    /// Objects other than faces, edges, work planes and work axes add no entries but still
    /// reposition and show the glyph.
    /// </summary>
    private void ProcessSelectionChange(bool selection)
    {
      mActivePaths.Clear();
      mFreewayTrackGeometries.Clear();
      mPickPoints.Clear();
      SelectionCommandState selectionState = GetSelectionCommandState();

      bool firstSelection = false;
      foreach (PathedObject pObj in mSelSet)
      {
        var entity = pObj.Object;

        // mSelSet is treated as a FreewaySelectionSet here to read the stored pick item for each
        // object.
        var fSelSet = mSelSet as FreewaySelectionSet;
        PickItem item = fSelSet.GetPickItem(pObj);

        if (item == null)
        {
          // Without a stored pick item, a point is generated on the current entity.
          item = FreewaySelectionSet.GenerateRandomPickItemOnEntity(pObj);
        }
        Point3d pickPoint = item.Point;

        FreewayOccurrencePath fullOccurrencePath = new FreewayOccurrencePath(pObj);
        // Reassigned per object, so after the loop mNetTransformation belongs to the last object
        // in the set.
        mNetTransformation = fullOccurrencePath.NetTransformation;

        if (!firstSelection)
        {
          firstSelection = true;
        }

        // Faces and edges become tracked instance entities through the entity tracking interface,
        // using the face or edge id from the selection state's info and this object's occurrence
        // path.
        if (entity is FreewayFace)
        {
          SelectedFaceInformation selInfo =
                selectionState.GetSelectedEntityInfo(pObj) as SelectedFaceInformation;
          FreewayOccurrencePath mActivePath = null;
          FreewayTrackInstEnt freeWayTrackEntity = null;
          mActivePath = new FreewayOccurrencePath(pObj);
          mActivePaths.Add(mActivePath);
          mPickPoints.Add(pickPoint);
          FIEntityTrackingUtil.FIEntityTrackingInterface.TrackInstSurface
          (selInfo.mFaceId, Document as FreewayDocument, mActivePath, ref freeWayTrackEntity);
          mFreewayTrackGeometries.Add(freeWayTrackEntity);
        }
        else if (entity is Edge)
        {
          SelectedEdgeInformation selInfo =
            selectionState.GetSelectedEntityInfo(pObj) as SelectedEdgeInformation;
          FreewayOccurrencePath mActivePath = null;
          FreewayTrackInstEnt freeWayTrackEntity = null;
          mActivePath = new FreewayOccurrencePath(pObj);
          mActivePaths.Add(mActivePath);
          mPickPoints.Add(pickPoint);
          FIEntityTrackingUtil.FIEntityTrackingInterface.TrackInstCurve(selInfo.mEdgeId,
            Document as FreewayDocument, mActivePath, ref freeWayTrackEntity);
          mFreewayTrackGeometries.Add(freeWayTrackEntity);
        }
        else if (entity is FreewayWorkPlane)
        {
          // Work planes and axes need no tracking lookup; they are wrapped together with their
          // occurrence path directly.
          var workGeometry = entity as FreewayWorkPlane;
          var path = new FreewayOccurrencePath(pObj);
          mActivePaths.Add(path);
          mPickPoints.Add(pickPoint);
          var trackWorkGeometry = new FreewayTrackWorkGeometry(workGeometry, path);
          mFreewayTrackGeometries.Add(trackWorkGeometry);
        }
        else if (entity is FreewayWorkAxis)
        {
          var workGeometry = entity as FreewayWorkAxis;
          var path = new FreewayOccurrencePath(pObj);
          mActivePaths.Add(path);
          mPickPoints.Add(pickPoint);
          var trackWorkGeometry = new FreewayTrackWorkGeometry(workGeometry, path);
          mFreewayTrackGeometries.Add(trackWorkGeometry);
        }

        // With two geometries where either is a curve, the sense glyph is switched off for every
        // type except angle. The continue then skips positioning and showing the glyph for this
        // object.
        if (mFreewayTrackGeometries.Count == 2)
        {
          if (mFreewayTrackGeometries[0].IsCurveType() || mFreewayTrackGeometries[1].IsCurveType())
          {
            string constraintOption = ((OptionsCommandState)GetCommandState(CONSTRAINT_CMDSTATE_ID)).SelectedOption;
            if (constraintOption != CFR.IDS_CONSTRAINT_TYPE_ANGLE)
            {
              ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).DeactivateCommandState(true);
              continue;
            }
          }
        }

        // Glyph position handled differently for the pick positions of a face and curve.
        Point3d glyphBasePosition = Point3d.kOrigin;
        // The glyph sits at the pick point of the newest entry, moved by that entry's occurrence
        // transform: index 0 with one entry, index 1 with two. Any other count leaves it at the
        // origin.
        if (mPickPoints.Count == 1)
        {
          glyphBasePosition = mActivePaths[0].NetTransformation * (mPickPoints[0]);
        }
        else if (mPickPoints.Count == 2)
        {
          glyphBasePosition = mActivePaths[1].NetTransformation * (mPickPoints[1]);
        }

        ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).SetGlyph3DPosition = glyphBasePosition;
        ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).SetDataForModifier(null);
        ((GenericOptionCommandState<RibbonComboBoxBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>)GetCommandState(SENSE_FLIP_CMDSTATE_ID)).ShowGlyph();
      }
    }

    /// <summary>
    /// When the flag is off, every cached glyph is deactivated and hidden. When it is on, cached
    /// glyphs are reactivated and shown, and new glyphs are built only while the cache is empty.
    /// </summary>
    private void CreatePushpinGroundedGlyphs()
    {
      if (!mShowGroundedComponents)
      {
        foreach (var glyph in mGlyphs)
        {
          glyph.Active = false;
          glyph.Hide();
        }
      }
      else
      {
        if (mGlyphs.Count > 0)
        {
          foreach (var glyph in mGlyphs)
          {
            glyph.Active = true;
            glyph.Show();
          }
          return;
        }

        mGlyphs.Clear();
        FreewayDocument fDocument = Document as FreewayDocument;
        // All component instances below the model's root instance are gathered. Each grounded one
        // is looked up along every occurrence path, and each path gets its own pushpin at the
        // instance centroid moved by that path's transform, so an instance used twice gets two
        // pushpins.
        ComponentInstance componentInstance = fDocument.Sheet3D.Model.ComponentInstance;
        var componentSet = new Set<ComponentInstance>();
        Autodesk.Catalyst.Freeway.Components.ComponentUtility.ComponentUtil.
          RecursivelyCollectAllComponentInstances(componentInstance, componentSet);
        foreach (var instance in componentSet)
        {
          if ((instance as FreewayComponentInstance).IsGrounded())
          {
            var occurrencePaths = new List<FreewayOccurrencePath>();
            var path = new FreewayOccurrencePath();
            Autodesk.Catalyst.Freeway.Components.ComponentUtility.ComponentUtil.
              RecursivelyFindInstance(instance, componentInstance, path, occurrencePaths);

            foreach (var occurencePath in occurrencePaths)
            {
              Point3d pickPoint = occurencePath.NetTransformation *
                Freeway.Components.FIAssemblyUtil.FIAssemblyUtil.GetCentroid(instance);

              FreewayGlyphStruct glyphStruct = new FreewayGlyphStruct(
                FR.PushpinGlyphSelectionDefault,
                FR.PushpinGlyphSelectionHighlight, pickPoint, 
                Components.FreewayInterfaces.Names.GlyphNames.PushPinGroundedGlyph);
              var glyph = new FreewayGlyph(Application, glyphStruct);
              glyph.GlyphVerticalLevel = 0; // Without this there is an offset which does not center the glyph vertically
              glyph.Glyph3DPosition = pickPoint;
              glyph.Active = true;
              mGlyphs.Add(glyph);
            }
          }
        }
      }
    }

    private void CreatePushpinGlyph(Point3d pickPnt)
    {
      
    }

    /// <summary>
    /// Applies mNetTransformation, the transform of the last object handled in
    /// ProcessSelectionChange, to the newest pick point: index 1 with two picks and index 0 with
    /// one. It returns the origin with no picks or more than two.
    /// </summary>
    public Point3d GetGlyphPosition 
    { 
      get 
      {
        if (mPickPoints.Count == 2)
        {
          return mNetTransformation * mPickPoints[1];
        }
        else if (mPickPoints.Count == 1)
        {
          return mNetTransformation * mPickPoints[0];
        }
        return new Point3d(0.0, 0.0, 0.0);
      } 
    }

    #region IContextPageDisplayer Members

    /// <summary>
    /// Hides the base class PluginName with a fixed plug-in name for the context page.
    /// </summary>
    public new string PluginName
    {
      get { return "FreewayBodyModificationCommandsPlugIn"; }
    }

    public string ContextPageName
    {
      get { return RC.IDS_ASSY_ADD_CONS_CONTEXTPAGE_NAME; }
    }

    #endregion
  }
}
