/*
 * Builds an on-path work plane from one picked edge, work axis or sketch curve.
 * CreateCommandStates sets up a single selection state. CommandStateEventSink receives its events
 * and, for a non-empty selection, calls FillFeatureData and then ApplyAndEndCommand.
 * FillFeatureData records the first selected object and its pick point in the member fields.
 * ValidateInputsForRequest and ExecuteRequest then read those fields to build and submit an
 * FIOnPathWorkPlaneRequest.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands

{
  /// <summary>
/// OnPathWorkPlaneCmdInteractor contains our implementation of the cmd on
/// path workplane command.
/// </summary>
internal class OnPathWorkPlaneCmdInteractor : WorkPlaneCmdInteractor
{
  public OnPathWorkPlaneCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument doc, Autodesk.Catalyst.Components.Framework.Objects.Command cmd) : 
    base(app, doc, cmd)
  {
  }

  /// <summary>
  /// Uses the same entity filter and body-type filter as CreateCommandStates, so preselected
  /// objects are judged by the same rules as interactive picks.
  /// </summary>
  internal static System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
  {
    System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> a_FilterInfo = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo>();
    a_FilterInfo.Add(new Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo(Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Feature | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Edge | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.WorkPlane | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.WorkAxis | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SketchCurve, Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateBodyTypeFilter.EmptyState, true));
    return a_FilterInfo;
  }

    /// <summary>
    /// Each FillFeatureData call sets at most one of these three fields, the one matching the first
    /// selected object's type, and does not reset the other two.
    /// </summary>
    private Autodesk.Catalyst.Components.Core.Utility.PathedObject mEdge;
    /// <summary>
    /// Stays at the origin until a selection has been filled.
    /// </summary>
    private Autodesk.Catalyst.Components.Core.Math.Point3d mPoint = Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin;
    private Autodesk.Catalyst.Components.Core.Utility.PathedObject mWorkAxis;
    private Autodesk.Catalyst.Components.Core.Utility.PathedObject mSketchCurve;
    
    /// <summary>
    /// Only sel[0] is read, even though the selection state allows multiple selection.
    /// </summary>
    public  override void FillFeatureData(Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selSet)
    {
        Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySelectionSet sel = selSet as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySelectionSet;
        if(sel.Count > 0)
        {
            PickItem item = sel.GetPickItem(sel[0]);
            // When the selection holds no pick item for the object, as can happen with
            // preselection, a pick item generated on the entity supplies the point instead.
            mPoint = item != null ? item.Point : Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySelectionSet.GenerateRandomPickItemOnEntity(sel[0]).Point;

            // A selected Feature or WorkPlane passes the filter but matches none of these casts,
            // so it sets no path field.
            Edge edge = sel[0].Object as Edge;
            if (edge != null)
            {
              mEdge = sel[0];
            }
            WorkAxis workAxis = sel[0].Object as WorkAxis;
            if(workAxis != null)
            {
                mWorkAxis = sel[0];                          
            }
            SketchCurve sketchCurve = sel[0].Object as SketchCurve;
            if (sketchCurve != null)
            {
              mSketchCurve = sel[0];
            }
        }
    }

    /// <summary>
    /// Handles events from the selection state; only selection events are processed, and any other
    /// event args are ignored.
    /// </summary>
    public  override void CommandStateEventSink(object sender, Autodesk.Catalyst.Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs)
    {
        Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs cmdArgs = cmdEventArgs as Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs;
        if (null != cmdArgs)
        {
            Autodesk.Catalyst.Components.Framework.Objects.SelectionSet sel = cmdArgs.mSelectionSet;
            switch (cmdArgs.mSelectionStateContext)
            {
                case Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.None:
                case Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectionStateContextInvocation:
                {
                    // An empty selection returns before ApplyAndEndCommand, so the command stays
                    // active and waits for a pick.
                    if (sel.Count <= 0)
                    {
                        return;
                    }
                    FillFeatureData(sel);
                }
                break;

                case Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.Interactive:
                {
                    if (sel.Count < 1) return;
                    FillFeatureData(sel);
                }
                break;

                // Any other context returns here and skips ApplyAndEndCommand.
                default:
                {
                    // Preview has nothing to do.
                    return;
                }
            }

            // Reached only after FillFeatureData has run on a non-empty selection, so the fields
            // reflect the latest pick before the request is applied.
            ApplyAndEndCommand();
        }
    }

    /// <summary>
    /// Scans the command states in order and returns the first SelectionCommandState; returns null
    /// if there is none.
    /// </summary>
    private Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState GetSelectionCommandState()
    {
        foreach (FreewayCommandState cmdState in mCommandStates)
        {
            if (cmdState is Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState)
            {
                return cmdState as Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState;
            }
        }
        return null;
    }

    protected override void CreateCommandStates()
    {
        // "WpSelSet" names this state.
        Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState selCmdState = new Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState(Application, this, "WpSelSet", true);
        selCmdState.Prompt = WorkGeometryCommandsRes.ON_PATH_WP_PROMPT_IDS;
        selCmdState.SetSelectionCmdStateFilter(Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Feature | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Edge | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.WorkPlane | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.WorkAxis | Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SketchCurve );
        selCmdState.SetSelectionCmdStateBodyTypeFilter(Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateBodyTypeFilter.EmptyState);
        selCmdState.MultiSelection = true;
        AddCommandState(selCmdState);
    }

        /// <summary>
        /// Previews are always rejected, so no preview geometry is produced. A real request needs
        /// at least one path object; for example, a pick on a Feature alone leaves all three fields
        /// null and fails validation.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (preview)
            {
                return false;
            }

            return mEdge != null || mWorkAxis != null || mSketchCurve != null;
        }

        /// <summary>
        /// Does nothing in preview. Otherwise the request goes to the document's active component
        /// with all three path fields (unset ones stay null) and the pick point;
        /// ProcessChangeRequest reports its outcome through status.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            if (!preview)
            {
                FreewayDocument fwDoc = Document as FreewayDocument;
                FIOnPathWorkPlaneRequest request = new FIOnPathWorkPlaneRequest(fwDoc,
                  fwDoc.ActiveComponent as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent,
                  mEdge, mWorkAxis, mSketchCurve, mPoint);
                fwDoc.ProcessChangeRequest(request, ref status);
            }
        }

}
}
