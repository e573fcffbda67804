/*
 * Validates the selected surface bodies, optionally repairs them, moves faces that cannot be
 * repaired or that intersect into special surface groups, and stitches the remaining good bodies
 * back together. Selection events fill mSelectedBodies and mBodyTagList. ExecuteRequest groups
 * those bodies by component and effective surface group, runs ValidateEachBody on each body of a
 * group, then runs AggregateBodiesAndValidate on the good bodies it collected. Each geometric step
 * is a request object sent through mDoc.ProcessChangeRequest, and all steps share one status
 * reference. A progress dialog runs its own message loop on a second thread, fed by the run
 * counters, and StopButtonPressed is checked between steps to end the run early.
 */
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Components.Framework.Objects.Utility;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITypes;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Commands;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Thread = System.Threading.Thread;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
  /// <summary>
  /// Owns three command states (body selection, stitch tolerance, checking level) and keeps the
  /// selected bodies, run counters and dialog position as instance fields used across the
  /// selection, execution and dialog methods.
  /// </summary>
  public class ValidateCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
  {
    #region Ctor and Private Constants
    // Command state identifiers
    private const String SELECTION_CMDSTATE_ID = "Validate Body Selection State";
    private const String TOLERANCE_CMDSTATE_ID = "Tolerance State";
    private const String CHECKING_LEVEL_CMDSTATE_ID = "Checking Level State";

    // Methods
    public ValidateCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, Autodesk.Catalyst.Components.Framework.Objects.Command cmd) : base(app, doc, cmd)
    {
    }
    #endregion Ctor and Private Constants

    #region Implementation of Interactor

    /// <summary>
    /// Provide command state specific information of the CMD interactor
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method is used for enabling a command button
    /// when the command should be disabled.  An implementation
    /// is used to return a list of command state information
    /// so that when that is active and the selection of all
    /// active command states matches one of the selections
    /// in the list, then the command button is enabled.
    /// </para>
    /// <para>
    /// The interactor returns a list of command states
    /// of this form instead of the current command states
    /// because it is not yet active.
    /// </para>
    /// </remarks>
    /// 
    /// <returns>List of SelectionStateInfo objects</returns>
    static internal List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
    {
      // The list holds a single entry: a selection of bodies or surface groups, restricted to
      // surface bodies.
      List<SelectionStateInfo> ssStates = new List<SelectionStateInfo>();

      SelectionCommandState.SelectionCmdStateFilter selFilter =
          SelectionCommandState.SelectionCmdStateFilter.Body |
          SelectionCommandState.SelectionCmdStateFilter.SurfaceGroup;
      SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
        SelectionCommandState.SelectionCmdStateBodyTypeFilter.Surface;

      ssStates.Add(new SelectionStateInfo(selFilter, bodyTypeFilter, true));

      return ssStates;
    }
    #endregion Implementation of Interactor

    #region Plugin Specific Methods

    /// <summary>
    /// Public setter so code holding this interactor can set it; it is read at entry to
    /// ValidateEachBody, between its phases and between bodies and groups in ExecuteRequest, and
    /// once true the remaining work is skipped.
    /// </summary>
    public bool StopButtonPressed
    {
      get { return mStopButtonPressed; }
      set { mStopButtonPressed = value; }
    }

    // Validate an active selection
    protected override bool ValidateInputsForRequest(bool preview)
    {
      // A request can run only when at least one body has been collected; the preview flag plays
      // no part in the check.
      return (mSelectedBodies.Count > 0);
    }

    // Group selected bodies by components and surface group
    private void GroupBodiesByComponentAndSurfaceGroup()
    {
      // The map is rebuilt from mSelectedBodies on every run. Keys join the owning component's
      // name and the effective group name with "::", so a body in group G of component C gives
      // "C::G" and a body with no effective group gives "C::". Bodies keep their selection order
      // within a key.
      mComponentPlusGroup_bodiesMap = new Dictionary<String, List<FreewayBody>>();
      foreach (FreewayBody body in mSelectedBodies)
      {
        FreewayComponent freewayComponent = body.Owner as FreewayComponent;
        FreewaySurfaceGroup group = GetEffectiveGroup(body);
        string groupName = "";
        if (group != null)
        {
          groupName = group.FreewayName;
        }
        string key = freewayComponent.FreewayName + "::" + groupName;
        List<FreewayBody> bodies = null;

        // The first body for a key creates its list; later bodies with the same key are appended
        // to it.
        if (mComponentPlusGroup_bodiesMap.ContainsKey(key))
        {
          mComponentPlusGroup_bodiesMap.TryGetValue(key, out bodies);
          bodies.Add(body);
        }
        else
        {
          bodies = new List<FreewayBody>();
          bodies.Add(body);
          mComponentPlusGroup_bodiesMap.Add(key, bodies);
        }
      }
    }

    // Get or create surface group for this component
    private void GetSurfaceGroup(ref FreewaySurfaceGroup group, FreewayComponent component, FreewayBody body, ref FreewayStatus status)
    {
      //No need if a valid group is defined, return directly
      if (null != group)
      {
        // Because group is passed by ref, the group found or created here is stored in the
        // caller's variable, so later calls from the same caller return at once.
        return;
      }

      // Lookup order: the body's effective group, then the component's default group, and only
      // when both are null is a new group created under the component's group collection.
      group = GetEffectiveGroup(body);

      if (null == group)
      {
        FreewaySurfaceGroups groups = component.FreewaySurfaceGroups;
        PathedObject groupsObj = new PathedObject(groups);

        group = groups.GetDefaultGroup();

        // Make sure: the group is in the component
        if (null == group)
        {
          // The new group is read from the request after ProcessChangeRequest has run it; the call
          // also updates the shared status.
          NewGroupRequest newGroupRequest = new NewGroupRequest(mDoc, groupsObj);

          mDoc.ProcessChangeRequest(newGroupRequest, ref status);

          // Pick the default default group...
          group = newGroupRequest.NewGroup;
        }
      }
    }

    // Validate a single selected body
    private void ValidateEachBodyWithoutUnstitching(FreewayComponent component, FreewayBody body, bool attemptHeal, out List<TagIdType> unrepairedFaceIds, out List<TagIdType> intersectingFaceIds, ref FreewayStatus status)
    {
      // The provider information is cast to FreewayProviderInformationForBody, and its mBodyID
      // identifies the body inside the request.
      FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;

      TagIdType tagID = providerInfo.mBodyID;

      //Validate the current body
      Autodesk.Catalyst.Freeway.Components.FIRequests.FIValidateSingleBodyRequest validateSinglebodyReq = new Autodesk.Catalyst.Freeway.Components.FIRequests.FIValidateSingleBodyRequest(mDoc, component, false, mTolerance, mCheckingLevel);

      // The request was built with the current mTolerance and mCheckingLevel, so a change to the
      // tolerance or checking level state affects the next validation.
      validateSinglebodyReq.AddBody(tagID, body);
      validateSinglebodyReq.BodyId = tagID;
      // attemptHeal decides whether the request may repair the body; any repairs made are reported
      // back through FixedCount.
      validateSinglebodyReq.AttemptRepair = attemptHeal;

      mDoc.ProcessChangeRequest(validateSinglebodyReq, ref status);
      // Both face lists come from the request and reach the caller through the out parameters;
      // callers read Count on them directly.
      unrepairedFaceIds = validateSinglebodyReq.UnrepairedFaceIds;
      intersectingFaceIds = validateSinglebodyReq.IntersectingFaceIds;

      // Record number of bodies which are fixed.
      if (validateSinglebodyReq.FixedCount > 0)
      {
        // Only repairs made by this request are added to the running total, and the status lines
        // are refreshed only when that total changed.
        mFixedCount += validateSinglebodyReq.FixedCount;
        SetStatusString(mProgressDialog, false);
      }
    }

    // Create requested count of empty bodies
    private void CreateEmptyBodies(FreewayComponent component, FreewaySurfaceGroup group, int requiredCount, ref List<TagIdType> emptyBodies, ref FreewayStatus status)
    {
      // requiredCount is a target size for the list, not a number to add: with 2 tags already
      // present and requiredCount 5, three bodies are created; a zero or negative difference
      // creates none.
      int needCreatedCount = requiredCount - emptyBodies.Count;

      // Create empty bodies needed
      for (int i = 0; i < needCreatedCount; i++)
      {
        //Create a body 
        Autodesk.Catalyst.Freeway.Components.FIRequests.FIEmptyBodyRequest emptyBodyReq = new FIEmptyBodyRequest(mDoc, component, false);
        // Each new body is an empty surface body placed in the given group, and its tag is
        // appended to emptyBodies.
        emptyBodyReq.CreateSurface(true);
        emptyBodyReq.SetCreateFromEmpty(true);
        emptyBodyReq.SetGroup(group);
        mDoc.ProcessChangeRequest(emptyBodyReq, ref status);
        emptyBodies.Add(emptyBodyReq.GetEmptyBody());
      }
    }

    // Unstitch bad faces and move to empty bodies
    private void ExtractBadSurfaces(FreewayComponent component, FreewayBody body, List<TagIdType> unrepairedFaceIds, List<TagIdType> emptyBodies, ref List<TagIdType> extractedBodies, ref FreewayStatus status)
    {
      // The request moves the listed faces out of the body into the supplied empty bodies and
      // returns the tags of the bodies that now hold them; extractedBodies is replaced by that
      // list, not appended to.
      FIExtractBadSurfacesRequest extractBadSurfacesReq = new FIExtractBadSurfacesRequest(mDoc, component, false);
      extractBadSurfacesReq.SetBodyId(body.Tag);
      extractBadSurfacesReq.SetUnrepairedFaces(unrepairedFaceIds);
      extractBadSurfacesReq.SetEmptyBodies(emptyBodies);

      mDoc.ProcessChangeRequest(extractBadSurfacesReq, ref status);
      extractedBodies = extractBadSurfacesReq.GetExtractedBodies();
    }

    // Move invalid or bad faces into special groups
    private void MoveBadFaceToSpecialGroup(FreewayComponent component, FreewayBody body, SurfaceGroupType groupType, ref FreewayStatus status)
    {
      FreewaySurfaceGroups groups = component.FreewaySurfaceGroups;

      // The special group is looked up under the body's effective group. A default group counts as
      // no parent, so bodies from the default group get special groups directly under the
      // component's group collection.
      FreewaySurfaceGroup parentGroupOfSpecialGroup = GetEffectiveGroup(body);

      if (null != parentGroupOfSpecialGroup && parentGroupOfSpecialGroup.IsDefaultGroup())
      {
        parentGroupOfSpecialGroup = null;
      }

      FreewaySurfaceGroup specialGroup = groups.GetSpecialSurfaceGroup(parentGroupOfSpecialGroup, groupType);

      // When no special group of this type exists yet, NewGroupRequest creates one under the
      // parent group or, with no parent, under the component's group collection.
      if (null == specialGroup)
      {
        PathedObject parent = new PathedObject(groups);
        if (null != parentGroupOfSpecialGroup)
        {
          parent = new PathedObject(parentGroupOfSpecialGroup);
        }
        NewGroupRequest newGroupReq = new NewGroupRequest(mDoc, parent, groupType, true);
        mDoc.ProcessChangeRequest(newGroupReq, ref status);
        specialGroup = newGroupReq.NewGroup;
      }

      if (null != specialGroup)
      {
        // The body is removed from its current group first, so that group can be tested for being
        // purgeable and deleted before the body is appended at the end of the special group.
        FreewaySurfaceGroup tmpGroup = body.Group;
        FIRemoveBodyFromGroupRequest removeReq = new FIRemoveBodyFromGroupRequest(mDoc, tmpGroup, body);
        mDoc.ProcessChangeRequest(removeReq, ref status);
        if (tmpGroup.IsPurgeable())
        {
          PathedObject deleteGroupObj = new PathedObject(tmpGroup);
          FIDeleteSurfaceGroupRequest deleteReq = new FIDeleteSurfaceGroupRequest(mDoc, tmpGroup.FreewayComponent, deleteGroupObj);
          mDoc.ProcessChangeRequest(deleteReq, ref status);
        }

        FIAddBodyToGroupRequest addReq = new FIAddBodyToGroupRequest(mDoc, specialGroup, body, null, BrowserUtil.DropPointPosition.Last);
        mDoc.ProcessChangeRequest(addReq, ref status);
      }
    }

    // Extract, repair and move invalid faces
    private void UnstitchIntersectingFaces(FreewayComponent component, FreewayBody body, List<TagIdType> intersectingFaceIds, List<TagIdType> emptyBodies, ref FreewayStatus status)
    {
      List<TagIdType> extractedBodies = new List<TagIdType>();
      // The intersecting faces are split into the empty bodies prepared by the caller, which
      // creates one empty body per intersecting face.
      ExtractBadSurfaces(component, body, intersectingFaceIds, emptyBodies, ref extractedBodies, ref status);
      foreach (TagIdType tagId in extractedBodies)
      {
        FreewayBody extractedBody = component.GetBodyFromTag(tagId) as FreewayBody;
        List<TagIdType> unrepairedFaceIds = null;
        List<TagIdType> intersectingFaceIds2 = null;
        // Each extracted body is validated again with repair enabled. If faces still cannot be
        // repaired it goes to the Invalid group; otherwise it is counted as intersecting and goes
        // to the Intersecting group.
        ValidateEachBodyWithoutUnstitching(component, extractedBody, true, out unrepairedFaceIds, out intersectingFaceIds2, ref status);

        if (unrepairedFaceIds.Count > 0)
        {
          //invalid bodies
          MoveBadFaceToSpecialGroup(component, extractedBody, SurfaceGroupType.Invalid, ref status);
          mInvalidCount++;
        }
        else
        {
          //Intersecting bodies
          MoveBadFaceToSpecialGroup(component, extractedBody, SurfaceGroupType.Intersecting, ref status);
          mIntersectingCount++;
        }

        SetStatusString(mProgressDialog, false);
      }
    }

    // Extract, repair and process invalid faces
    private void UnstitchBadFacesAndProcess(FreewayComponent component, FreewayBody body, bool bDoRepair, List<TagIdType> unrepairedFaceIds, List<TagIdType> emptyBodies, ref List<FreewayBody> goodBodies, ref FreewayStatus status)
    {
      // When every face of the body is unrepaired, the body itself serves as one of the holders,
      // which is why ValidateEachBody creates one fewer empty body. Example: 4 faces, all
      // unrepaired, give 3 empty bodies plus the original body.
      bool unstitchAll = (body.Faces.Count == unrepairedFaceIds.Count);
      List<TagIdType> extractedBodies = new List<TagIdType>();

      // extracted bodies should include the bad faces to be fixed
      // and the invalid faces that cannot be fixed
      ExtractBadSurfaces(component, body, unrepairedFaceIds, emptyBodies, ref extractedBodies, ref status);

      if (unstitchAll)
      {
        // The original body's tag is added after extraction so the loop below treats it like any
        // extracted body.
        extractedBodies.Add(body.Tag);
      }

      // With repair on, what is left of the original body is kept for stitching, unless the whole
      // body went into the extracted list.
      if (bDoRepair && !unstitchAll)
      {
        goodBodies.Add(body);
      }

      foreach (TagIdType tagId in extractedBodies)
      {
        FreewayBody extractedBody = component.GetBodyFromTag(tagId) as FreewayBody;
        // Repair mode: each extracted body is validated with repair. Bodies that still fail go to
        // Invalid; bodies that pass join goodBodies and count as fixed.
        if (bDoRepair)
        {
          //Further validate again
          List<TagIdType> unrepairedFaceIds2 = null;
          List<TagIdType> intersectingFaceIds2 = null;
          ValidateEachBodyWithoutUnstitching(component, extractedBody, true, out unrepairedFaceIds2, out intersectingFaceIds2, ref status);

          if (unrepairedFaceIds2.Count > 0)
          {
            //Move an untuitchable body with a lot of double filleted faces and holes to the Invalid group
            MoveBadFaceToSpecialGroup(component, extractedBody, SurfaceGroupType.Invalid, ref status);
            mInvalidCount++;
            SetStatusString(mProgressDialog, false);
          }
          else
          {
            goodBodies.Add(extractedBody);
            mFixedCount++;
            SetStatusString(mProgressDialog, false);
          }
        }
        else
        {
          // Without repair, the extracted body is still validated with repair enabled, and it is
          // then moved to the Unstitchable group whatever that validation returned.
          List<TagIdType> unrepairedFaceIds2 = null;
          List<TagIdType> intersectingFaceIds2 = null;
          ValidateEachBodyWithoutUnstitching(component, extractedBody, true, out unrepairedFaceIds2, out intersectingFaceIds2, ref status);

          //Move an untuitchable body to the Unstitchable group
          MoveBadFaceToSpecialGroup(component, extractedBody, SurfaceGroupType.Unstitchable, ref status);
          mUnstitchableCount++;
          SetStatusString(mProgressDialog, false);
        }

        SetStatusString(mProgressDialog, false);
      }
    }

    // Validate each selected body
    private void ValidateEachBody(FreewayComponent component, FreewayBody body, ref FreewaySurfaceGroup group, bool bDoRepair, ref List<FreewayBody> goodBodies, ref FreewayStatus status)
    {
      // Stop is checked at entry and again between phases, so a stop can leave a body partly
      // processed and not added to goodBodies.
      if (StopButtonPressed == true)
      {
        return;
      }

      PathedObject pObj = new PathedObject(body);

      // Remove the highlighting for this body, this would save us the problem of clearing it manually
      if (mDoc.HighlightSet.Contains(pObj))
      {
        mDoc.HighlightSet.Remove(pObj);
      }

      //Validate the current body
      List<TagIdType> unrepairedFaceIds = null;
      List<TagIdType> intersectingFaceIds = null;
      // bDoRepair is passed on as attemptHeal, so this first pass repairs only when the caller
      // asks for it.
      ValidateEachBodyWithoutUnstitching(component, body, bDoRepair, out unrepairedFaceIds, out intersectingFaceIds, ref status);

      if (StopButtonPressed == true)
      {
        return;
      }

      // Intersecting faces are handled first, one empty body per face, created in the group found
      // or made by GetSurfaceGroup.
      if (intersectingFaceIds.Count > 0)
      {
        GetSurfaceGroup(ref group, component, body, ref status);

        //Handle intersecting faces
        List<TagIdType> emptyBodies = new List<TagIdType>();

        CreateEmptyBodies(component, group, intersectingFaceIds.Count, ref emptyBodies, ref status);
        UnstitchIntersectingFaces(component, body, intersectingFaceIds, emptyBodies, ref status);
      }

      if (StopButtonPressed == true)
      {
        return;
      }

      //Handle invalid faces
      int unrepairedCount = unrepairedFaceIds.Count;

      // body.Faces.Count is read after the intersecting faces have been split off, so it counts
      // only the faces still in the body.
      bool unstitchAll = (body.Faces.Count == unrepairedCount);

      // Example: 5 faces, all unrepaired, need 4 empty bodies because the original body holds the
      // fifth; 5 faces with 2 unrepaired need 2.
      int needCreatedCount = (unstitchAll) ? unrepairedCount - 1 : unrepairedCount;

      if (unrepairedCount > 0)
      {
        GetSurfaceGroup(ref group, component, body, ref status);

        List<TagIdType> emptyBodies = new List<TagIdType>();

        // This will create empty bodies needed for UnstitchBadFacesAndProcess to do its job.
        CreateEmptyBodies(component, group, needCreatedCount, ref emptyBodies, ref status);
        // Good parts of the body, and repaired extracted bodies when bDoRepair is true, are added
        // to goodBodies here.
        UnstitchBadFacesAndProcess(component, body, bDoRepair, unrepairedFaceIds, emptyBodies, ref goodBodies, ref status);

        // Validate again to make sure the body that has PunchedHole and DoubleFillet but stiched together can be validated correctly
        if (!bDoRepair && !unstitchAll)
        {
          List<TagIdType> unrepairedFaceIds2 = null;
          List<TagIdType> intersectingFaceIds2 = null;
          // The face lists from this extra pass are not read; only the effects of the request and
          // any change to mFixedCount remain.
          ValidateEachBodyWithoutUnstitching(component, body, true, out unrepairedFaceIds2, out intersectingFaceIds2, ref status);
        }
      }
      else
      {
        // A body with no unrepaired faces is kept whole as good, even if intersecting faces were
        // split off from it above.
        goodBodies.Add(body);
      }
    }

    // Delete given bodies
    private void DeleteBodies(FreewayComponent component, List<FreewayBody> bodiesToDelete, ref FreewayStatus status)
    {
      // One request deletes all the listed bodies at once; the request is still sent when the list
      // is empty.
      FIDeleteBodyRequest deleteReq = new FIDeleteBodyRequest(mDoc, component);

      for (int i = 0; i < bodiesToDelete.Count; i++)
      {
        deleteReq.AddBody(bodiesToDelete[i].Tag, bodiesToDelete[i]);
      }
      mDoc.ProcessChangeRequest(deleteReq, ref status);
    }

    // Stitch Bodies and Validate
    private void StitchValidBodies(FreewayComponent component, FreewaySurfaceGroup group, List<FreewayBody> goodBodies, ref TagIdType stitchResultBodyId, ref FreewayStatus status)
    {
      //Stitch all good bodies together
      FIStitchBodiesRequest stitchReq = new FIStitchBodiesRequest(mDoc, component, false, mTolerance);
      // The stitch request takes tags, so the good bodies are mapped to their tags in list order.
      List<TagIdType> tmpGoodBodies = new List<TagIdType>();
      foreach (FreewayBody body in goodBodies)
      {
        tmpGoodBodies.Add(body.Tag);
      }
      stitchReq.SetBodiesToStitch(tmpGoodBodies);
      // The stitched result is written into the body whose tag is passed in; this method does not
      // reassign stitchResultBodyId.
      stitchReq.SetStitchResultBodyId(stitchResultBodyId);
      stitchReq.SetHasSolidBody(null != component.SolidBody);
      // Once the request has run, the next call deletes the source bodies, leaving the result body
      // as the holder of their geometry.
      mDoc.ProcessChangeRequest(stitchReq, ref status);

      // Remove good bodies to be stitched
      DeleteBodies(component, goodBodies, ref status);
    }

    // Separate stitched body into lumps
    private void SeparateStitchedBodyIntoLumps(FreewayComponent component, List<TagIdType> lumpBodies, TagIdType stitchResultBodyId, ref FreewayStatus status)
    {
      // Only the stitched result is split. lumpBodies must already hold one empty body per extra
      // lump, as AggregateBodiesAndValidate prepares.
      List<TagIdType> toBreakBodies = new List<TagIdType>();
      toBreakBodies.Add(stitchResultBodyId);

      //Separate lumps
      FISeparateLumpsRequest separateLumpsReq = new FISeparateLumpsRequest(toBreakBodies, lumpBodies, mDoc, component, false);
      mDoc.ProcessChangeRequest(separateLumpsReq, ref status);
    }

    // Add solid body for the component if necessary
    private void AddSolidBody(FreewayComponent component, FreewayBody body, TagIdType bodyId, ref FreewayStatus status)
    {
      FreewayBody solidBody = component.SolidBody;

      // Nothing is done when this body is already the component's solid body and that solid body
      // reports HasASMBody.
      if (null != solidBody && solidBody.HasASMBody() && bodyId == solidBody.Tag)
        return;

      TagIdType solidBodyTagId = null;

      // With no solid body yet, an empty non-surface body is created and the closed body is
      // stitched into it; StitchValidBodies then deletes the closed body.
      if (null == solidBody)
      {
        FIEmptyBodyRequest createEmptyReq = new FIEmptyBodyRequest(mDoc, component, false);
        createEmptyReq.CreateSurface(false);
        createEmptyReq.SetCreateFromEmpty(true);
        mDoc.ProcessChangeRequest(createEmptyReq, ref status);
        solidBodyTagId = createEmptyReq.GetEmptyBody();

        List<FreewayBody> bodyList = new List<FreewayBody>();

        bodyList.Add(body);

        //stitch the body again for the new SolidBody stitching
        StitchValidBodies(component, body.Group, bodyList, ref solidBodyTagId, ref status);
      }
      else
      {
        // With an existing solid body, FIAddSolidBodyRequest copies the body into it and the
        // original is then deleted.
        solidBodyTagId = solidBody.Tag;
        //copy the body to the solid body
        FIAddSolidBodyRequest addSolidBodyReq = new FIAddSolidBodyRequest(mDoc, component, bodyId, solidBodyTagId, false);
        mDoc.ProcessChangeRequest(addSolidBodyReq, ref status);

        //And then remove the body in this group
        FIDeleteBodyRequest deleteBodyReq = new FIDeleteBodyRequest(mDoc, component);
        deleteBodyReq.AddBody(bodyId, body);
        mDoc.ProcessChangeRequest(deleteBodyReq, ref status);
      }
    }

    // Stich solid/Closed body and validate again
    private void AggregateBodiesAndValidate(FreewayComponent component, FreewaySurfaceGroup group, List<FreewayBody> goodBodies, ref FreewayStatus status)
    {
      // An empty good list creates no groups or bodies and stitches nothing.
      if (0 == goodBodies.Count)
      {
        return;
      }

      // group is a value parameter here, so a group found or created by GetSurfaceGroup is used
      // only inside this method.
      GetSurfaceGroup(ref group, component, goodBodies[0], ref status);

      //Stitching good solid and sheet bodies
      List<TagIdType> bodiesToStitchEmpties = new List<TagIdType>();
      CreateEmptyBodies(component, group, 1, ref bodiesToStitchEmpties, ref status);
      // The single empty body created above receives the stitch result; its tag is taken before
      // stitching.
      TagIdType stitchResultBodyId = bodiesToStitchEmpties[0];

      int resultBodyLumpCount = 1;
      //use lumps to hold the empty bodies that are just created for processing lump issue
      List<TagIdType> lumpBodies = new List<TagIdType>();

      if (goodBodies.Count > 0)
      {
        StitchValidBodies(component, group, goodBodies, ref stitchResultBodyId, ref status);
        // The lump count decides how many extra empty bodies are needed: 3 lumps need 2 empty
        // bodies, and the stitched body keeps the third.
        resultBodyLumpCount = FIBodyUtility.GetNumberOfLumps(stitchResultBodyId);

        if (StopButtonPressed == true)
        {
          return;
        }

        CreateEmptyBodies(component, group, resultBodyLumpCount - 1, ref lumpBodies, ref status);

        //Separate lumps of the stitched body
        SeparateStitchedBodyIntoLumps(component, lumpBodies, stitchResultBodyId, ref status);
      }

      // The stitched body is appended last, so lumpBodies holds resultBodyLumpCount entries, the
      // separated lumps first.
      lumpBodies.Add(stitchResultBodyId);

      //Validate each body again
      for (int i = 0; i < resultBodyLumpCount; i++)
      {
        FreewayBody body = component.GetBodyFromTag(lumpBodies[i]) as FreewayBody;

        List<FreewayBody> tmpGoodBodies = new List<FreewayBody>();

        // Each lump is validated again without repair into a throwaway list, so faces that fail
        // now are moved to Unstitchable groups rather than stitched again.
        ValidateEachBody(component, body, ref group, false, ref tmpGoodBodies, ref status);

        // Closed bodies are then moved into the component's solid body.
        if (FIBodyUtility.IsClosedBody(body.Tag))
        {
          //Try to add body to solid body
          AddSolidBody(component, body, lumpBodies[i], ref status);
        }

        if (StopButtonPressed == true)
        {
          return;
        }
      }
    }

    // Execute the validate command
    protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
    {
      // A preview does nothing; the work runs only on a real execution.
      if (preview)
      {
        return;
      }

      // mDoc is set here from the active document, and every helper uses it.
      mDoc = base.Application.ActiveDocument as FreewayDocument;

      GroupBodiesByComponentAndSurfaceGroup();

      // The current cursor is saved so it can be restored after all groups are done.
      Cursor curCursor = mDoc.MDIChild.Cursor;

      AnimatedCursor.SetCursor(mDoc);

      // ProgressDialogStart creates the dialog on this new thread; until it exists mProgressDialog
      // is null, a case SetDialogString allows for.
      Thread progressThread = new Thread(ProgressDialogStart);

      progressThread.Start();

      // componentIndex counts components as they change between map entries, starting at 1;
      // groupIndex counts bodies within the current entry and is reset for each entry.
      int componentIndex = 0;
      FreewayComponent prevCompInGrpMap = null;
      int groupIndex = 0;

      foreach (KeyValuePair<String, List<FreewayBody>> entry in mComponentPlusGroup_bodiesMap)
      {
        String comp_Group = entry.Key;
        // The group name is the text after the first "::" in the key: "C::G" gives "G", and "C::"
        // gives an empty name.
        String groupName = comp_Group.Substring(comp_Group.IndexOf("::") + 2);
        List<FreewayBody> bodiesInGroup = entry.Value;
        List<FreewayBody> needStitchingBodies = new List<FreewayBody>();

        // When an entry belongs to a different component than the previous entry, the previous
        // component's default group is cleaned up first; on the first entry that component is null
        // and the cleanup does nothing.
        if (prevCompInGrpMap != (bodiesInGroup[0].Owner as FreewayComponent))
        {
          CleanupDefaultSurfaceGroup(prevCompInGrpMap, ref status);
          componentIndex++;
          prevCompInGrpMap = bodiesInGroup[0].Owner as FreewayComponent;
        }

        FreewayComponent component = prevCompInGrpMap;
        String componentName = component.FreewayName;
        // The group is taken from the entry's first body before any body is processed;
        // ValidateEachBody fills it through ref when it is null and a group is needed.
        FreewaySurfaceGroup group = GetEffectiveGroup(bodiesInGroup[0]);
        groupIndex = 0;

        String dialogStr = Properties.Resources.IDS_VALIDATE_COMP_NAME + ": "
                         + componentName
                         + " (#" + componentIndex.ToString() + ")      "
                         + Properties.Resources.IDS_VALIDATE_GROUP_NAME + ": " + groupName;

        SetDialogString(mProgressDialog, 1, dialogStr);
        foreach (FreewayBody body in bodiesInGroup)
        {
          groupIndex++;

          String dialogStr2 = Properties.Resources.IDS_VALIDATE_VALIDATING_BODY
                            + " " + groupIndex.ToString() + " : "
                            + bodiesInGroup.Count.ToString();

          // The per-body progress text also goes to the trace output.
          Trace.WriteLine(dialogStr2);
          SetDialogString(mProgressDialog, 2, dialogStr2);

          // Repair is on for this first pass, and good bodies collect in needStitchingBodies for
          // the stitching step of this group.
          ValidateEachBody(component, body, ref group, true, ref needStitchingBodies, ref status);

          if (StopButtonPressed == true)
          {
            break;
          }
        }

        // A stop ends the body loop and then the group loop, so the current group's stitching step
        // is skipped.
        if (StopButtonPressed == true)
        {
          break;
        }

        String stitchingStr = Properties.Resources.IDS_VALIDATE_STITCHING + " " + groupName;
        SetDialogString(mProgressDialog, 2, stitchingStr);

        AggregateBodiesAndValidate(component, group, needStitchingBodies, ref status);

        if (true == StopButtonPressed)
        {
          break;
        }
      }

      // The last component's default group is cleaned up after the loop, also after a stop.
      CleanupDefaultSurfaceGroup(prevCompInGrpMap, ref status);

      // Validate result dialog
      ValidateProgress validateResult = new ValidateProgress(this);

      // The result dialog opens where a dialog was last closed, using the position saved by
      // ValidateProgress_FormClosed, or at 100,100 before any close.
      validateResult.SetPosition(mDialogLeft, mDialogTop);
      validateResult.SetTextField(1, Properties.Resources.IDS_VALIDATE_SUMMARY_TITLE);
      // finished set to true adds either the stopped line or the no-issues line.
      SetStatusString(validateResult, true);
      mDoc.MDIChild.Cursor = curCursor;
      // The progress dialog is closed before the modal result dialog is shown, and the document is
      // redrawn only after the result dialog is closed.
      mProgressDialog.CloseForm();
      validateResult.ShowDialog();
      mDoc.Draw();
    }

    // Delete the default group in which no body exists
    private void CleanupDefaultSurfaceGroup(FreewayComponent component, ref FreewayStatus status)
    {
      // A null component or group collection leaves everything as it is; only a default group
      // holding no bodies is deleted.
      if (null != component)
      {
        FreewaySurfaceGroups groups = component.FreewaySurfaceGroups;
        if (null != groups)
        {
          FreewaySurfaceGroup defaultGroup = groups.GetDefaultGroup();
          if (null != defaultGroup && 0 == defaultGroup.BodyCount)
          {
            FIDeleteGroupRequest deleteReq = new FIDeleteGroupRequest(mDoc, component, defaultGroup);
            mDoc.ProcessChangeRequest(deleteReq, ref status);
          }
        }
      }
    }

    // Get effective group except sub-type(such as Invalid) and GeneratedGroup
    private FreewaySurfaceGroup GetEffectiveGroup(FreewayBody body)
    {
      // For a body in a special group (any type other than Normal) the parent group is returned
      // instead, and a top-level parent of type None gives null. Example: a body in an Invalid
      // group under Normal group G yields G; a body with no group yields null.
      FreewaySurfaceGroup group = body.Group;

      if (null != group)
      {
        if (group.SurfaceGroupType != SurfaceGroupType.Normal)
        {
          group = group.Parent;

          if (null != group && group.SurfaceGroupType == SurfaceGroupType.None && null == group.Parent)
          {
            group = null;
          }
        }
      }

      return group;
    }

    #region ProgressDialog Related Code

    // Progress dialog related methods.
    private void ProgressDialogStart()
    {
      // Runs on the progress thread: the dialog is created here and shown through its own message
      // loop, which returns when the form closes after ExecuteRequest calls CloseForm.
      mProgressDialog = new ValidateProgress(this);

      // While the work runs, the OK button is hidden and the stop button is shown.
      mProgressDialog.OK_button.Visible = false;
      mProgressDialog.ShowStopButton();

      System.Windows.Forms.Application.Run(mProgressDialog);
    }

    // THis method is the callback from the Validate Result dialog, whenever it closes.
    public void ValidateProgress_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Saves the closing form's position so the next result dialog opens in the same place; a
      // sender that is not a Form is ignored.
      Form form = sender as Form;

      if (form == null)
        return;

      mDialogLeft = form.Left;
      mDialogTop = form.Top;
    }
    // Common method used to set dialog strings based on the index.
    private void SetDialogString(ValidateProgress progressDialog, int index, String msg)
    {
      // When the dialog is not null, the text is written once. When it is null, the loop sleeps 5
      // ms per pass for up to 100 passes, about half a second, and returns without writing; the
      // loop test reads the parameter, which keeps its value during the wait.
      int iterCount = 0;
      do
      {
        iterCount++;
        if (progressDialog != null)
        {
          progressDialog.SetTextField(index, msg);
        }
        else
        {
          // This is the wait before the dialog is actually created
          System.Threading.Thread.Sleep(5);
        }
      }
      while (progressDialog == null && iterCount < 100);
    }

    // Method used to update dialog string.
    private void SetStatusString(ValidateProgress progressDialog, bool finished)
    {
      String statusStr = "";

      // Index for we are using this for get the next line number
      //      to be displayed.
      int index = 3;

      // Only non-zero counters get a line, placed from field 3 onward in the fixed order fixed,
      // invalid, unstitchable, intersecting. Example: fixed 0, invalid 2, intersecting 1 puts
      // invalid in field 3 and intersecting in field 4.
      if (mFixedCount > 0)
      {
        statusStr = Properties.Resources.IDS_VALIDATE_FIXED + ": " + mFixedCount.ToString();
        SetDialogString(progressDialog, index, statusStr);
        index++;
      }

      if (mInvalidCount > 0)
      {
        statusStr = Properties.Resources.IDS_VALIDATE_INVALID + ": " + mInvalidCount.ToString();
        SetDialogString(progressDialog, index, statusStr);
        index++;
      }

      if (mUnstitchableCount > 0)
      {
        statusStr = Properties.Resources.IDS_VALIDATE_UNSTITCHABLE + ": " + mUnstitchableCount.ToString();
        SetDialogString(progressDialog, index, statusStr);
        index++;
      }

      if (mIntersectingCount > 0)
      {
        statusStr = Properties.Resources.IDS_VALIDATE_INTERSECT + ": " + mIntersectingCount.ToString();
        SetDialogString(progressDialog, index, statusStr);
        index++;
      }

      // The final call adds one more line: the stopped message after a stop, otherwise the
      // no-issues message, but only when no counter wrote a line and index is still 3.
      if (true == finished)
      {
        if (StopButtonPressed)
        {
          statusStr = Properties.Resources.IDS_VALIDATE_STOPPED;
          SetDialogString(progressDialog, index, statusStr);
          return;
        }

        if (3 == index)
        {
          statusStr = Properties.Resources.IDS_VALIDATE_NO_ISSUES;
          SetDialogString(progressDialog, index, statusStr);
        }
      }
    }
    #endregion ProgressDialog Related Code

    #endregion Plugin Specific Methods

    #region Interactor Overrides

    /// <summary>
    /// The three states are created in order (body selection, stitch tolerance, checking level),
    /// and each is given its UniqueIdentifier so the rest of the class can find it.
    /// </summary>
    protected override void CreateCommandStates()
    {
      // Selection
      SelectionCommandState selState = new SelectionCommandState(base.Application, (FreewayCmdInteractor)this, "BodySelSet", true);

      selState.UniqueIdentifier = SELECTION_CMDSTATE_ID;
      // The selection accepts surface groups, bodies and components, limited to surface bodies.
      selState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SurfaceGroup |
                                          SelectionCommandState.SelectionCmdStateFilter.Body |
                                          SelectionCommandState.SelectionCmdStateFilter.Component);

      selState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.Surface);

      selState.Prompt = Properties.Resources.IDS_VALIDATE_PROMPT;

      // The command preview does not need a valid selection.
      selState.ValidSelectionEssentialForCmdPreview = false;

      AddCommandState(selState);

      // Stich tolerance
      SimpleRealValueState stichTolStat = new SimpleRealValueState(Application,
                                                                   this,
                                                                   Properties.Resources.IDS_STICH_TOLERANCE,
                                                                   Autodesk.Catalyst.Components.Framework.Objects.UnitType.Distance);

      stichTolStat.UniqueIdentifier = TOLERANCE_CMDSTATE_ID;
      stichTolStat.ControlText = Properties.Resources.IDS_STICH_TOLERANCE;
      stichTolStat.ControlRibbonGroupName = Resources.IDS_STICH_TOLERANCE;
      stichTolStat.SelectionDependent = false;
      // The tolerance is a distance value that does not depend on the selection and accepts only
      // positive values.
      stichTolStat.PositiveValuesOnly = true;

      AddCommandState(stichTolStat);

      // Checking Level
      GlyphableOptionCommandState checkingLevelStat = new GlyphableOptionCommandState(Application, this, true/*allow modification*/);

      // This command state should only have one applicable control
      checkingLevelStat.ShowRibbon = true;
      checkingLevelStat.ControlText = Properties.Resources.IDS_VALIDATE_CHECKING_LEVEL;
      checkingLevelStat.ControlRibbonGroupName = Resources.IDS_VALIDATE_CHECKING_LEVEL;
      checkingLevelStat.UniqueIdentifier = CHECKING_LEVEL_CMDSTATE_ID;

      //Variant Option
      checkingLevelStat.GlyphPositionEnum = GlyphPositionEnum.BottomPos1;

      // Each option uses its label for both text arguments; CommandStateEventSink compares the
      // selected option with these same resource strings.
      checkingLevelStat.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_VALIDATE_BASIC_CHECKING, Properties.Resources.IDS_VALIDATE_BASIC_CHECKING, checkingLevelStat.GlyphPositionEnum));
      checkingLevelStat.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_VALIDATE_STANDARD_CHECKING, Properties.Resources.IDS_VALIDATE_STANDARD_CHECKING, checkingLevelStat.GlyphPositionEnum));

      // Set some appearance properties
      checkingLevelStat.MinWidth = 110;

      // Only fire an option changed event if the option changes instead of
      // firing an event every time the option is clicked - even if the
      // option is already selected.
      checkingLevelStat.FirePreOptionChange = true;

      // Now, we make all the glyphs be in a straight upright column instead 
      // of being in a circle.
      checkingLevelStat.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);

      // The checking level options are shown as a drop-down control.
      checkingLevelStat.SetUIType(UIRepEnum.DropDownControl);

      // Add the fully configured object to the list
      AddCommandState(checkingLevelStat);
    }

    protected override void OnCancel()
    {

      // Forwards only to the base implementation.
      base.OnCancel();
    }

    protected override void OnApply()
    {

      // Forwards only to the base implementation.
      base.OnApply();
    }

    public override void OnEnd(ReasonsForEnding reason)
    {
      //Restore the length unit
      Units units = base.Application.ActiveDocument.Units;
      // Restores the display precision saved in OnPostCommandStatesActivation, or 3 if no value
      // was saved there.
      units.LengthDisplayPrecision = mOriginalLengthDisplayPrecision;

      SelectionCommandState selCommand = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
      if (null != selCommand)
      {
        // When the command ends, the selection filter is set back to bodies, components and faces.
        selCommand.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Body |
                                              SelectionCommandState.SelectionCmdStateFilter.Component |
                                              SelectionCommandState.SelectionCmdStateFilter.Face);
      }
      base.OnEnd(reason);
    }
    public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
    {
      // Dispatch goes by event argument type in separate checks: selection events update the body
      // lists, distance events copy the tolerance, and option events from the checking level state
      // set mCheckingLevel.
      FreewayCommandState cmdState = sender as FreewayCommandState;

      SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
      if (selStateEventArgs != null)
      {
        HandleSelectionStateEvent(selStateEventArgs, cmdState);
      }

      DistanceCommandStateEventArgs distStateEventArgs = cmdEventArgs as DistanceCommandStateEventArgs;
      if (distStateEventArgs != null)
      {
        SimpleRealValueState realStateNow = sender as SimpleRealValueState;
        if (realStateNow != null)
        {
          // The new tolerance is used by the next validation and stitch requests.
          mTolerance = realStateNow.Value;
        }
      }

      OptionCommandStateEventArgs optionStateEventArgs = cmdEventArgs as OptionCommandStateEventArgs;

      if (optionStateEventArgs != null)
      {
        if ((((FreewayCommandState)sender).UniqueIdentifier == CHECKING_LEVEL_CMDSTATE_ID))
        {
          GlyphableOptionCommandState checkingLevelStat = sender as GlyphableOptionCommandState;

          String selOption = checkingLevelStat.SelectedOption;
          // Basic checking maps to 30 and standard to 35; any other option leaves the level
          // unchanged.
          if (Properties.Resources.IDS_VALIDATE_BASIC_CHECKING == selOption)
          {
            mCheckingLevel = 30;
          }
          else if (Properties.Resources.IDS_VALIDATE_STANDARD_CHECKING == selOption)
          {
            mCheckingLevel = 35;
          }
        }
      }
    }
    private void HandleSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs, FreewayCommandState freewayCmdState)
    {
      SelectionSet selSet = selStateEventArgs.mSelectionSet;

      switch (selStateEventArgs.mSelectionStateContext)
      {
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectiondAdded:
          // A whole-set change rebuilds both lists from the current selection set.
          AddBodiesFromActiveSelectionSet();
          break;

        case SelectionCommandStateEventArgs.SelectionStateContext.LastSelectionAdded:
          Selection lastSel = selStateEventArgs.mLastSelection;
          Boolean isLastSel = lastSel.SelectionContext.IsLastSelection;
          PathedObject pathedObject = lastSel.PathedObject;
          // A single added selection is processed on its own, so a body or every body of a group
          // is appended.
          ProcessSelection(pathedObject);
          break;

        case SelectionCommandStateEventArgs.SelectionStateContext.LastSelectionRemoved:
          // Removing the last remaining selection clears both lists; otherwise only the removed
          // object is passed on, and RemoveBody acts on body objects only.
          if (selSet.Count == 0)
          {
            Cleanup();
          }
          else
          {
            // Need to remove bodies out of mSelectedBodies
            Selection removedSel = selStateEventArgs.mLastSelection;
            PathedObject removedObject = removedSel.PathedObject;
            RemoveBody(removedObject);
          }
          break;

        case SelectionCommandStateEventArgs.SelectionStateContext.LastSelectionCleared:
          // Cleanup list of bodies as what happens if we get a LastSelectionRemoved with an isLastSelection context.
          Cleanup();
          break;

        // These contexts need no action here.
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionCommitted:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionUncommitted:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionPreFilter:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionPreHightlight:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionProSelect:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionPreAddHighlight:
        case SelectionCommandStateEventArgs.SelectionStateContext.SelectionPreRemoveHighlight:
        default:
          break;
      }
    }

    protected override void OnPostCommandStatesActivation()
    {
      base.OnPostCommandStatesActivation();

      SelectionCommandState selState = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;

      // The same filter as in CreateCommandStates is applied again after activation.
      selState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SurfaceGroup
                                        | SelectionCommandState.SelectionCmdStateFilter.Body
                                        | SelectionCommandState.SelectionCmdStateFilter.Component);

      selState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.Surface);

      SimpleRealValueState stichTolStat = GetCommandState(TOLERANCE_CMDSTATE_ID) as SimpleRealValueState;
      if (stichTolStat != null)
      {
        Units units = Application.ActiveDocument.Units;
        // The display precision is saved before it is raised to 6 so OnEnd can restore it; this
        // happens only when the tolerance state is found.
        mOriginalLengthDisplayPrecision = units.LengthDisplayPrecision;

        units.LengthDisplayPrecision = 6;

        // The tolerance state shows the current mTolerance, 0.001 by default.
        stichTolStat.Value = mTolerance;
      }

      GlyphableOptionCommandState checkingLevelStat = GetCommandState(CHECKING_LEVEL_CMDSTATE_ID) as GlyphableOptionCommandState;
      if (checkingLevelStat != null)
      {
        checkingLevelStat.EnableOption(Properties.Resources.IDS_VALIDATE_BASIC_CHECKING, true);
        checkingLevelStat.EnableOption(Properties.Resources.IDS_VALIDATE_STANDARD_CHECKING, true);
        // Standard checking is selected on activation, matching the default mCheckingLevel of 35.
        checkingLevelStat.SelectedOption = Resources.IDS_VALIDATE_STANDARD_CHECKING;
      }
    }
    #endregion Interactor Overrides

    #region Selection Methods

    // Get selection command for this object.
    private SelectionCommandState GetSelectionCommandState()
    {
      // Returns the first SelectionCommandState in mCommandStates, or null when there is none.
      foreach (FreewayCommandState freewayCommandState in mCommandStates)
      {
        if (freewayCommandState is SelectionCommandState)
        {
          return freewayCommandState as SelectionCommandState;
        }
      }

      return null;
    }

    private void AddBodiesFromActiveSelectionSet()
    {
      // Both lists are cleared first, so afterwards they hold only what is in the current
      // selection set.
      Cleanup();

      SelectionCommandState selState = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
      SelectionSet selSet = selState.GetSelectionSet();
      foreach (PathedObject pathedObj in selSet)
      {
        // A body goes through AddBody, a face adds its owning body directly, and a surface group
        // adds its bodies through ProcessSelection; the face path does not check the body type or
        // set mActiveComponent.
        FreewayBody body = pathedObj.Object as FreewayBody;
        if (null != body && !mSelectedBodies.Contains(body))
        {
          AddBody(body);
        }
        else
        {
          FreewayFace face = pathedObj.Object as FreewayFace;
          if (null != face && null != face.Payload && null != face.Payload.Body)
          {
            body = face.Payload.Body as FreewayBody;
            FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;

            if (!mSelectedBodies.Contains(body) && null != providerInfo)
            {
              // Add the lump body tag to body tag list
              mBodyTagList.Add(providerInfo.mBodyID);

              // Add the lump body to selected body list
              mSelectedBodies.Add(body);
            }
          }
          else if (pathedObj.Object is FreewaySurfaceGroup)
          {
            ProcessSelection(pathedObj);
          }
        }
      }
    }

    // Add body.
    private void AddBody(FreewayBody body)
    {
      // Add the lump body to selected body list
      if (null != body &&
          body.BodyType == FreewayBodyType.Surface &&
          !mSelectedBodies.Contains(body))
      {
        // Only surface bodies that are not yet listed and have provider information are added; the
        // tag list and body list grow together, and mActiveComponent becomes the owner of the last
        // body added.
        FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;

        if (null != providerInfo)
        {
          // Add the lump body tag to body tag list
          mBodyTagList.Add(providerInfo.mBodyID);

          // Add the lump body to selected body list
          mSelectedBodies.Add(body);

          // Set current active component.
          mActiveComponent = body.Owner as FreewayComponent;
        }
      }
    }

    // Process selected path object.
    private void ProcessSelection(PathedObject pObj)
    {
      FreewayBody body = pObj.Object as FreewayBody;

      if (null != body)
      {
        AddBody(body);
      }
      else
      {
        FreewaySurfaceGroup group = pObj.Object as FreewaySurfaceGroup;

        if (null != group)
        {
          // The group's bodies are copied into a new list before the loop; AddBody skips
          // duplicates and bodies that are not surface bodies.
          List<FreewayBody> bodies = new List<FreewayBody>(group.Bodies);

          for (int iter = 0; iter < bodies.Count; iter++)
          {
            AddBody(bodies[iter]);
          }
        }
      }
    }

    // Remove selected path object.
    private void RemoveBody(PathedObject pObj)
    {
      SelectionCommandState selState = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
      FreewayBody freewayBody = pObj.Object as FreewayBody;
      if (null != freewayBody)
      {
        FreewayProviderInformationForBody providerInfor = freewayBody.ProviderInformation as FreewayProviderInformationForBody;
        if (null != providerInfor)
        {
          // The tag and the body are removed together so the two lists stay in step.
          mBodyTagList.Remove(providerInfor.mBodyID);
          mSelectedBodies.Remove(freewayBody);
        }
      }
    }

    // Cleanup data.
    private void Cleanup()
    {
      // Reinitialize the body tag and body lists.
      mBodyTagList.Clear();
      mSelectedBodies.Clear();
    }
    #endregion Selection Methods

    #region IContextPageDisplayer Implementation

    public string PluginName
    {
      // Fixed plug-in name reported through IContextPageDisplayer.
      get { return "SurfaceCommandsPlugIn"; }
    }

    public string ContextPageName
    {
      get
      {
        // The context page title comes from the resource string.
        return Resources.IDS_VALIDATE;
      }
    }

    #endregion IContextPageDisplayer Implementation

    #region Private Member Data

    /// <summary>
    /// mBodyTagList and mSelectedBodies are filled and cleared together by the selection methods.
    /// </summary>
    private List<TagIdType> mBodyTagList = new List<TagIdType>();
    private FreewayComponent mActiveComponent = null;
    private List<FreewayBody> mSelectedBodies = new List<FreewayBody>();
    FreewayDocument mDoc = null;
    /// <summary>
    /// Built by GroupBodiesByComponentAndSurfaceGroup at the start of each execution.
    /// </summary>
    private Dictionary<String, List<FreewayBody>> mComponentPlusGroup_bodiesMap = null;

    //Progress dialog parameters
    private ValidateProgress mProgressDialog = null;
    /// <summary>
    /// Run totals shown by SetStatusString; they grow as bodies are fixed or moved to special
    /// groups.
    /// </summary>
    int mFixedCount = 0;
    int mInvalidCount = 0;
    int mUnstitchableCount = 0;
    int mIntersectingCount = 0;
    /// <summary>
    /// Backing field for StopButtonPressed.
    /// </summary>
    private bool mStopButtonPressed = false;

    // Tolerance for validating a body
    private double mTolerance = 0.001;

    //Checking level
    private int mCheckingLevel = 35;

    // Length unit
    private ushort mOriginalLengthDisplayPrecision = 3;

    //Position of result dialog
    private int mDialogLeft = 100;
    /// <summary>
    /// Updated together with mDialogLeft by ValidateProgress_FormClosed.
    /// </summary>
    private int mDialogTop = 100;

    #endregion Private Member Data
  }
}
