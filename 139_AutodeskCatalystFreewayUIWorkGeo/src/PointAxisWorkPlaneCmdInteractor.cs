/*
 * Builds a work plane from one point-like entity and one axis-like entity. Each qualifying
 * selection event with at least two entries calls FillFeatureData, which sorts the selection by
 * runtime type into six lists, and then ApplyAndEndCommand. Validation rejects previews and needs
 * at least one point-like and one axis-like entry, after which the non-preview execution sends all
 * six lists in an FIPointAxisWorkPlaneRequest for the active component.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Freeway.PlugIns.Rendering;
using Autodesk.Catalyst.Freeway.PlugIns.GraphicsXml.Resources;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal class PointAxisWorkPlaneCmdInteractor : WorkPlaneCmdInteractor
    {

        /// <summary>
        /// Point-like picks, split by type into work points, sketch points and body vertices.
        /// </summary>
        private List<PathedObject> mWorkPoints = new List<PathedObject>();
        private List<PathedObject> mSketchPoints = new List<PathedObject>();
        private List<PathedObject> mVertexPoints = new List<PathedObject>();

        /// <summary>
        /// Axis-like picks, split by type into work axes, sketch lines and edges.
        /// </summary>
        private List<PathedObject> mWorkAxes = new List<PathedObject>();
        private List<PathedObject> mSketchLines = new List<PathedObject>();
        private List<PathedObject> mLinearEdges = new List<PathedObject>();

        public PointAxisWorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            :
            base(app, doc, cmd)
        {
        }

        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> selStates = new System.Collections.Generic.List<SelectionStateInfo>();

            // Raw filter value for context invocation; it is not the same value that
            // CreateCommandStates sets.
            SelectionCommandState.SelectionCmdStateFilter filter = (SelectionCommandState.SelectionCmdStateFilter)0x3C000C;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilter = 0;

            selStates.Add(new SelectionStateInfo(filter, bodyFilter, true));
            
            return selStates;
        }

        /// <summary>
        /// All six lists are cleared first, and nothing is collected unless the selection holds at
        /// least two entries, so a single pick leaves every list empty and validation then fails.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet selectionSet = selSet as FreewaySelectionSet;

            mWorkPoints.Clear();
            mSketchPoints.Clear();
            mVertexPoints.Clear();

            mWorkAxes.Clear();
            mSketchLines.Clear();
            mLinearEdges.Clear();

            if (selectionSet.Count > 1)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    // The type tests are independent rather than else-if, so an object matching
                    // several types lands in each matching list. Example: a work point plus a
                    // sketch line puts one entry in mWorkPoints and one in mSketchLines.
                    WorkPoint wpPoint = selectionSet[i].Object as WorkPoint;
                    if (wpPoint != null)
                    {
                        mWorkPoints.Add(selectionSet[i]);
                    }
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchPoint skPoint = selectionSet[i].Object as Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchPoint;
                    if (skPoint != null)
                    {
                        mSketchPoints.Add(selectionSet[i]);
                    }
                    Vertex vPoint = selectionSet[i].Object as Vertex;
                    if (vPoint != null)
                    {
                        mVertexPoints.Add(selectionSet[i]);
                    }

                    WorkAxis wpAxis = selectionSet[i].Object as WorkAxis;
                    if (wpAxis != null)
                    {
                        mWorkAxes.Add(selectionSet[i]);
                    }
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchLine skLine = selectionSet[i].Object as Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchLine;
                    if (skLine != null)
                    {
                        mSketchLines.Add(selectionSet[i]);
                    }
                    Edge lEdge = selectionSet[i].Object as Edge;
                    if (lEdge != null)
                    {
                        mLinearEdges.Add(selectionSet[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the normal-to-face interactor, except the data is filled and the command
        /// ended only once two or more entries are selected; Count &gt; 1 and Count &gt;= 2 are the
        /// same threshold, and SelectionChanged alone never applies.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selCmdState = cmdEventArgs as SelectionCommandStateEventArgs;

            if (selCmdState != null)
            {
                SelectionSet selSet = selCmdState.mSelectionSet;

                switch (selCmdState.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionChanged:
                        {
                            break;
                        }
                    case SelectionCommandStateEventArgs.SelectionStateContext.ValidPickMade:
                    case SelectionCommandStateEventArgs.SelectionStateContext.DynamicSelectionChange:
                        {
                            if (selSet.Count > 1)
                            {
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }

                            break;
                        }
                    case SelectionCommandStateEventArgs.SelectionStateContext.DynamicValidPickMade:
                        {
                            if (selSet.Count >= 2)
                            {
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }

                            break;
                        }
                }
            }
        }

        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is SelectionCommandState)
                {
                    return cmdState as SelectionCommandState;
                }
            }
            return null;
        }

        protected override void CreateCommandStates()
        {
            // One multi-select state named WpSelSet, with a raw filter value and body type filter
            // 0.
            SelectionCommandState selevtionCmdState = new SelectionCommandState(Application, this, "WpSelSet", true);
            selevtionCmdState.Prompt = Properties.WorkGeometryCommandsRes.POINTAXIS_WP_IDS;
            selevtionCmdState.SetSelectionCmdStateFilter((SelectionCommandState.SelectionCmdStateFilter)0xBC400E);
            selevtionCmdState.SetSelectionCmdStateBodyTypeFilter(0);
            selevtionCmdState.MultiSelection = true;
            // Two entries, the same count that CommandStateEventSink and FillFeatureData test for.
            selevtionCmdState.MinSelectionNumForCommand = 2;
            AddCommandState(selevtionCmdState);
        }

        /// <summary>
        /// Previews are refused outright. Example: two work points make isPointSet true but
        /// isAxisSet false, so no request is sent, while a vertex plus a work axis passes.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (preview)
            {
                return false;
            }

            bool isPointSet = ((mWorkPoints.Count > 0) || (mSketchPoints.Count > 0) || (mVertexPoints.Count > 0));
            bool isAxisSet = ((mWorkAxes.Count > 0) || (mSketchLines.Count > 0) || (mLinearEdges.Count > 0));

            return (isPointSet && isAxisSet);
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (preview == false)
            {
                FreewayDocument doc = Document as FreewayDocument;
                // The request takes the lists in the order work points, sketch points, work axes,
                // sketch lines, vertices, edges, which differs from the field order, so keep that
                // order if the signature changes.
                doc.ProcessChangeRequest( new FIPointAxisWorkPlaneRequest 
                    (doc, doc.ActiveComponent as FreewayComponent, mWorkPoints, mSketchPoints, 
                    mWorkAxes, mSketchLines, mVertexPoints, mLinearEdges), ref status);

            }
        }
    }
}
