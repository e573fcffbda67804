/*
 * Builds a normal-to-face work axis from picked faces. A multi-select state gathers faces, and
 * each pick event that leaves a non-empty set calls FillFeatureData, which rebuilds two
 * index-aligned lists (faces, and one point per face), and then ApplyAndEndCommand. Validation
 * refuses previews and needs at least one face, and only the non-preview execution sends an
 * FINormalToFaceWorkAxisRequest for the active component to the document.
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
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal class NormalToFaceFaceWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {
        /// <summary>
        /// Kept index-aligned with mPoints: FillFeatureData adds exactly one point for every face
        /// it adds here.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        private List<Point3d> mPoints = new List<Point3d>();

        public NormalToFaceFaceWorkAxisCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            :
            base(app, doc, cmd)
        {
        }

        /// <summary>
        /// Static so the command can fetch it without an interactor instance; the single entry
        /// accepts faces and coil faces, with body type filter 0.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> selStates = new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter filter = SelectionCommandState.SelectionCmdStateFilter.Faces |
                                                                    SelectionCommandState.SelectionCmdStateFilter.CoilFace;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilter = 0;

            selStates.Add(new SelectionStateInfo(filter, bodyFilter, true));
            
            return selStates;
        }

        /// <summary>
        /// Both lists are cleared first, so each call reflects only the current selection, and
        /// entries that are not faces are skipped. Example: a set holding a face, an edge and a
        /// face yields two faces and two points.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet selectionSet = selSet as FreewaySelectionSet;

            mFaces.Clear();
            mPoints.Clear();

            if (selSet.Count > 0)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    FreewayFace face = selectionSet[i].Object as FreewayFace;
                    PickItem item = selectionSet.GetPickItem(selectionSet[i]);

                    if (face != null)
                    {
                        mFaces.Add(selectionSet[i]);
                        // When the selection has no pick point for this face, a random point on
                        // the face is generated instead.
                        if (item == null)
                        {
                            item = FreewaySelectionSet.GenerateRandomPickItemOnEntity(selectionSet[i]);
                        }
                        
                        if(item != null)
                        {
                            mPoints.Add(item.Point);
                        }
                        else
                        {
                            // Last fallback: the body utility supplies a point from the face's
                            // provider ID, so every face still gets its one point.
                            FreewayProviderInformationForFace fpi = face.ProviderInformation as FreewayProviderInformationForFace;
                            Point3d facePoint = FIBodyUtility.GetFacePoint(fpi.mFaceID);
                            mPoints.Add(facePoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any non-empty valid pick, dynamic change or dynamic valid pick fills the data and ends
        /// the command at once, so one face is enough to apply; Count &gt; 0 and Count &gt;= 1 are
        /// the same test, and a plain SelectionChanged does nothing.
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
                            if (selSet.Count > 0)
                            {
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }

                            break;
                        }
                    case SelectionCommandStateEventArgs.SelectionStateContext.DynamicValidPickMade:
                        {
                            if (selSet.Count >= 1)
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
            // One multi-select state named FaceSelSet, limited to faces with body type filter 0;
            // unlike the context criteria it does not also accept coil faces.
            SelectionCommandState selevtionCmdState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selevtionCmdState.Prompt = Properties.WorkGeometryCommandsRes.NORMFACE_WA_PROMPT_IDS;
            selevtionCmdState.SetSelectionCmdStateFilter(Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Faces);
            selevtionCmdState.SetSelectionCmdStateBodyTypeFilter(0);
            selevtionCmdState.MultiSelection = true;
            AddCommandState(selevtionCmdState);
        }

        /// <summary>
        /// Previews are always refused, so nothing is computed until the real apply, which needs at
        /// least one face.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (preview)
            {
                return false;
            }

            return mFaces.Count > 0;
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (preview == false)
            {
                FreewayDocument doc = Document as FreewayDocument;
                // Runs only on the non-preview call; the request receives references to both lists
                // exactly as FillFeatureData left them.
                doc.ProcessChangeRequest( new FINormalToFaceWorkAxisRequest(doc, doc.ActiveComponent as FreewayComponent,mFaces,mPoints), ref status);
            }
        }
    }
}
