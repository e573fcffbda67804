/*
 * Builds a work plane from two line-like picks: work axes, sketch lines or linear edges.
 * CreateCommandStates sets up a multi-selection state that needs at least two picks.
 * CommandStateEventSink takes each selection event and does one of three things: it vets a
 * candidate pick against the first pick already held, refreshes the three type lists through
 * FillFeatureData, or applies and ends the command once two or more picks exist. Those lists are
 * the shared state. ValidateInputsForRequest and ExecuteRequest read them to submit an
 * FITwoAxisWorkPlaneRequest.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
	internal class TwoAxisWorkPlaneCmdInteractor : WorkPlaneCmdInteractor
	{
		/// <summary>
		/// Each list holds the selection entries of one entity type. FillFeatureData clears and
		/// rebuilds all three on every call, so they always mirror the latest selection set.
		/// </summary>
		private List<PathedObject> mWorkAxes = new List<PathedObject>();
		private List<PathedObject> mSketchLines = new List<PathedObject>();
		private List<PathedObject> mEdges = new List<PathedObject>();

		/// <summary>
		/// Constructor.
		/// </summary>
		public TwoAxisWorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
			: base(app, doc, cmd)
		{
			mbSupportsEntityInferencing = false;
		}

		/// <summary>
		/// Sets and returns the SelectionState information required to build a selection menu context for this command.
		/// </summary>
		internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
		{
			// The filter matches the one set in CreateCommandStates, so context invocation offers
			// the command for the same entity types that interactive selection accepts.
			List<SelectionStateInfo> selectionStateInfoList = new List<SelectionStateInfo>();

			SelectionCommandState.SelectionCmdStateFilter selectionCmdStateFilter =
				SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterWorkAxis |
				SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterSketchLine |
				SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterEdge;

			SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.SelectionCmdStateBodyTypeFilterNone;

			selectionStateInfoList.Add(new SelectionStateInfo(selectionCmdStateFilter, bodyTypeFilter, true));

			return selectionStateInfoList;
		}

		/// <summary>
		/// Sorts each selection entry by its runtime type. Each cast is tested on its own, and
		/// entries of any other type are dropped. Edges are not checked for linearity here, because
		/// the permit check in CommandStateEventSink already rejects non-linear edges.
		/// </summary>
		public override void FillFeatureData(SelectionSet selSet)
		{
			mSketchLines.Clear();
			mWorkAxes.Clear();
			mEdges.Clear();

			// The cast result is used for indexing below and is not null-checked, so the set is
			// expected to be a FreewaySelectionSet.
			var selectionSet = selSet as FreewaySelectionSet;
			if (selSet.Count > default(int))
			{
				for (int i = default(int); i < selSet.Count; i++)
				{
					WorkAxis workAxis = selectionSet[i].Object as WorkAxis;
					if (workAxis != null)
					{
						mWorkAxes.Add(selectionSet[i]);
					}

					SketchLine sketchLine = selectionSet[i].Object as SketchLine;
					if (sketchLine != null)
					{
						mSketchLines.Add(selectionSet[i]);
					}

					Edge edge = selectionSet[i].Object as Edge;
					if (edge != null)
					{
						mEdges.Add(selectionSet[i]);
					}
				}
			}
		}

		public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
		{
			var selectionEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
			if (selectionEventArgs != null)
			{
				SelectionSet selSet = selectionEventArgs.mSelectionSet;

				SelectionCommandStateEventArgs.SelectionStateContext context = selectionEventArgs.mSelectionStateContext;

				// Only the permit, input and right-click contexts act. The init, termination,
				// option-change and transient contexts are deliberately ignored.
				switch (context)
				{
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputQueryContextInit:
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputQueryContextTerm:
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputQueryContextOptionChanged:
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputTransientStateChanged:
						{
							break;
						}

					// Decides whether the pending pick may join the selection. While nothing is
					// selected yet, IsPermitted is left untouched, so any filtered entity can be
					// the first pick.
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputQueryContextPermitChanged:
						{
							if (selSet.Count > default(int))
							{
								var queryContext = selectionEventArgs.mSelectionEventContext as SelectionEventQueryContext;

								// Defaults to rejection. A non-linear edge, or any pick that
								// leaves either line null, stays refused.
								queryContext.IsPermitted = false;

								var selectionSet = selSet as FreewaySelectionSet;
								// firstLine comes from the candidate pick and secondLine from
								// selectionSet[0]. Every later pick is compared with the first
								// selected entry only.
								Line3d firstLine = null; 
								Line3d secondLine = null;

								Selection currentSelection = selectionEventArgs.mLastSelection;
								var currentEdge = currentSelection.PathedObject.Object as Edge;
								if (currentEdge != null)
								{
									var currentEdgeProviderInfo = currentEdge.ProviderInformation as FreewayProviderInformationForEdge;
									if (FIBodyUtility.IsEdgeLinear(currentEdgeProviderInfo.mEdgeID))
									{
										Point3d startPoint = Point3d.kOrigin;
										Point3d endPoint = Point3d.kOrigin;
										// The edge's line is rebuilt from its start and end
										// points, since only linear edges reach this branch.
										currentEdge.Curve.hasEndPoint(ref endPoint);
										currentEdge.Curve.hasStartPoint(ref startPoint);
										firstLine = new Line3d(startPoint, endPoint);
									}
								}

								var currentWorkAxis = currentSelection.PathedObject.Object as WorkAxis;
								if (currentWorkAxis != null)
								{
									firstLine = currentWorkAxis.Location;
								}

								var currentSketchLine = currentSelection.PathedObject.Object as SketchLine;
								if (currentSketchLine != null)
								{
									firstLine = currentSketchLine.Line3d;
									// Sketch line geometry is in sketch space, so it is moved
									// through the sketch's transform before any comparison.
									firstLine = firstLine.transformBy(currentSketchLine.Sketch.Transform) as Line3d;
								}

								PathedObject previousSelection = selectionSet[0];
								var previousEdge = previousSelection.Object as Edge;

								if (previousEdge != null)
								{
									var previousEdgeProviderInfo = previousEdge.ProviderInformation as FreewayProviderInformationForEdge;
									if (FIBodyUtility.IsEdgeLinear(previousEdgeProviderInfo.mEdgeID))
									{
										Point3d startPoint = Point3d.kOrigin;
										Point3d endPoint = Point3d.kOrigin;
										previousEdge.Curve.hasEndPoint(ref endPoint);
										previousEdge.Curve.hasStartPoint(ref startPoint);
										secondLine = new Line3d(startPoint, endPoint);
									}
								}

								var previousWorkAxis = previousSelection.Object as WorkAxis;
								if (previousWorkAxis != null)
								{
									secondLine = previousWorkAxis.Location;
								}

								var previousSketchLine = previousSelection.Object as SketchLine;
								if (previousSketchLine != null)
								{
									secondLine = previousSketchLine.Line3d;
									secondLine = secondLine.transformBy(previousSketchLine.Sketch.Transform) as Line3d;
								}

								if (firstLine != null && secondLine != null)
								{
									// Each line is also moved by its occurrence path's net
									// transformation. This lets picks from different occurrences
									// be compared in one common space.
									var currOccPath = new FreewayOccurrencePath(currentSelection.PathedObject);
									firstLine = firstLine.transformBy(currOccPath.NetTransformation) as Line3d;

									var prevOccPath = new FreewayOccurrencePath(selectionSet[0]);
									secondLine = secondLine.transformBy(prevOccPath.NetTransformation) as Line3d;

									var intPoint = Point3d.kOrigin;

									// A plane through two lines exists only if they are distinct
									// and coplanar. For example, two distinct parallel axes are
									// permitted. Two picks lying on the same line are colinear and
									// refused. Skew lines are neither parallel nor intersecting
									// and are refused. intPoint is filled by the call but not
									// used.
									queryContext.IsPermitted = !firstLine.isColinearTo(secondLine, Tol.defaultTol)
															&&
															(firstLine.isParallelTo(secondLine, Tol.defaultTol)
															 ||
															 firstLine.intersectWith(secondLine, ref intPoint, Tol.defaultTol));
								}
							}

							break;
						}

					case SelectionCommandStateEventArgs.SelectionStateContext.UserInput:
					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputSelectionModified:
						// The lists are refreshed on every pick, and the command applies and ends
						// as soon as a second item is selected, so the user never has to confirm.
						if (selSet.Count > default(int))
						{
							FillFeatureData(selSet);
						}

						if (selSet.Count > 1)
						{
							ApplyAndEndCommand();
						}

						break;

					case SelectionCommandStateEventArgs.SelectionStateContext.UserInputRightClick:
						// A right click with fewer than two picks returns without applying, which
						// leaves the command running.
						if (selSet.Count < 2)
						{
							return;
						}

						FillFeatureData(selSet);
						ApplyAndEndCommand();

						break;
				}
			}
		}

		/// <summary>
		/// Returns the first SelectionCommandState in mCommandStates, or null if none was added.
		/// </summary>
		private SelectionCommandState GetSelectionCommandState()
		{
			foreach (var state in mCommandStates)
			{
				if (state is SelectionCommandState)
				{
					return state as SelectionCommandState;
				}
			}

			return null;
		}

		protected override void CreateCommandStates()
		{
			var selectionCommandState = new SelectionCommandState(Application, this, "WpSelSet", true)
			{
				Prompt = WorkGeometryCommandsRes.TWOAXIS_WP_PROMPT_IDS 
			};
			// Define what entity types we want the selection command state to accept...
			// Work Axes ,Sketch Lines, Linear Edges
			selectionCommandState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterWorkAxis |
															 SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterSketchLine |
															 SelectionCommandState.SelectionCmdStateFilter.SelectionCmdFilterEdge);
			selectionCommandState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SelectionCmdStateBodyTypeFilterNone);

			selectionCommandState.MultiSelection = true;
			// Two picks are the minimum. Together with the permit check, this ensures the request
			// receives a valid line pair.
			selectionCommandState.MinSelectionNumForCommand = 2;
			AddCommandState(selectionCommandState);
		}

		protected override bool ValidateInputsForRequest(bool preview)
		{
			// Returns false for previews, so no preview is ever built. Otherwise it needs at least
			// two items across all lists; for example, one work axis plus one edge gives 2 > 1.
			return !preview && mEdges.Count + mSketchLines.Count + mWorkAxes.Count > 1;
		}

		protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
		{
			// Preview calls do nothing. The real request receives all three lists, so mixed input
			// types reach FITwoAxisWorkPlaneRequest together.
			if (!preview)
			{
				var doc = Document as FreewayDocument;

				doc.ProcessChangeRequest(
					new FITwoAxisWorkPlaneRequest(doc,
												  doc.ActiveComponent as FreewayComponent,
												  mWorkAxes,
												  mSketchLines,
												  mEdges), ref status);
			}
		}
	}
}
