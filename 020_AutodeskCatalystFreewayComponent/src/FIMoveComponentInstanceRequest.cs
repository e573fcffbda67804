/*
 * Moves component instances by one transformation matrix and keeps the matching DWG block entities
 * in step. For each instance, Execute multiplies the matrix into the instance's child-to-parent
 * transform. It then finds every occurrence path leading to that instance from the root instance
 * of the active 3D model sheet. RecursivelySetBlockTransform writes each path's net transform to
 * its block entity, then pushes every nested instance onto the paths, recurses, and pops it again.
 * Undo recording is switched on only around these DWG updates. The resulting paths are stored on
 * the instance, and the last instance's paths are also kept in a field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Request to move ComponentInstances by a transformation matrix.
	/// </summary>
	public class FIMoveComponentInstanceRequest : FICompInstModificationRequest
	{
		#region Constructor/Destructor

		/// <summary>
		/// Construct with the document, component, the instances to move and the transformation.
		/// </summary>
		public FIMoveComponentInstanceRequest(FreewayDocument gcDocument, 
											  FreewayComponent gcComponent, 
											  List<ComponentInstance> gcCompInstances,
											  Matrix3d transformationMatrix, 
											  bool bPreview)
			: base (gcDocument, gcComponent, bPreview)
		{
			try 
			{
				// Must come before SetInstances, which clears this list and would otherwise fail
				// on null.
				mgcCompInstances = new List<ComponentInstance>();
				SetInstances(gcCompInstances);
				mTransformationMatrix = transformationMatrix;
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

		#endregion

		#region Public Methods

		public void SetTransformationMatrix(Matrix3d transformationMatrix)
		{
			mTransformationMatrix = transformationMatrix;
		}
		
		#endregion

		/// <summary>
		/// Copies the entries into the request's own list, so later changes to the caller's list do
		/// not affect the request. Any earlier instances are dropped first.
		/// </summary>
		public void SetInstances(List<ComponentInstance> gcCompInstances)
		{
			mgcCompInstances.Clear();
			for (int i = 0; i < gcCompInstances.Count; i++)
			{
				mgcCompInstances.Add(gcCompInstances[i]);
			}
		}

		#region mtd Execute
		/// <summary>
		/// Applies the transformation to each component instance and updates the DWG block
		/// transforms of all of its occurrences.
		/// </summary>
		public override void Execute (ref FreewayStatus stat)
		{
			for (int i = 0; i < mgcCompInstances.Count; i++)
			{
				Matrix3d originalTransform = mgcCompInstances[i].ChildToParentTransform;
				// Every instance must be a FreewayComponentInstance. Otherwise the as-cast yields
				// null and the following SetChildToParentTransform call throws.
				FreewayComponentInstance castedInstance = mgcCompInstances[i] as FreewayComponentInstance;
				// Matrix products do not commute, so the move matrix must stay on the left of the
				// existing transform.
				Matrix3d newTransform = mTransformationMatrix * originalTransform;
				castedInstance.SetChildToParentTransform(newTransform, GetPreviewFlag());

				// Turned on here and off after the block updates, so only the DWG changes for this
				// instance are recorded for undo.
				FIDwgUtil.EnableUndoRecording();

				//1. We need to find the Occurence path for that ComponentIntsance
				ComponentInstance rootCompInstance = ((ModelSheet3D)GetFreewayDocument().ActiveModelSheet).Model.ComponentInstance;
				FreewayOccurrencePath newInProgress = new FreewayOccurrencePath();
				List<FreewayOccurrencePath> occurrenceList = new List<FreewayOccurrencePath>();
				// Starts from an empty path at the root and adds one complete path to
				// occurrenceList for each place the moved instance occurs in the tree.
				ComponentUtil.RecursivelyFindInstance(
									mgcCompInstances[i],
									rootCompInstance,
									newInProgress,
									occurrenceList);
				// Overwritten on every pass, so after the loop it holds only the last instance's
				// paths.
				mgcOccurrenceList = occurrenceList;
				//2. This occurrenceList be used to call SetDWGBlockTransform.

				//Move all of the blocks
				RecursivelySetBlockTransform(mgcCompInstances[i], occurrenceList);
				FIRealDWGTransaction fiTrans;
				fiTrans = new FIRealDWGTransaction(GetFreewayDocument(), false);
				FIDwgUtil.DisableUndoRecording();

				//Store the calculated occurrence paths on the ComponentInstance
				castedInstance.OccPathList = occurrenceList;
			}
		}
		
		/// <summary>
		/// Recursively find out which ACAD entities relate to this ComponentInstance
		/// </summary>
		void RecursivelySetBlockTransform(ComponentInstance componentInst,
											   List<FreewayOccurrencePath> gcOccurrenceList)
		{
			//Push the componentInstance onto all occurence paths
			for (int i = 0; i < gcOccurrenceList.Count; i++)
			{
				// Each path gets its own handle lookup. A handle of 0 means no block entity
				// matches that path, and the path is skipped.
				FreewayOccurrencePath gcOccPath = gcOccurrenceList[i];
				ulong hEntity = GetFreewayDocument().GetHandle(gcOccPath);
				if (hEntity != 0)
				{
					Matrix3d transformation = gcOccPath.NetTransformation;
					FIRealDwg.SetDWGBlockTransform(hEntity, transformation);
				}
			}

			//For each of its child ComponentInstance
			FreewayComponent child = (FreewayComponent)componentInst.Child;
			if (child != null)
			{
				FreewayComponent gcComponent = child;
				if (gcComponent != null)
				{
					using (IEnumerator<ComponentInstance> gcEnumerator = gcComponent.ReferencedComponentInstances.GetEnumerator())
					{
						while (gcEnumerator.MoveNext())
						{
							ComponentInstance gcCompInstance = gcEnumerator.Current;
							// Pushing onto every path extends each occurrence by one level. For
							// example, paths [P1, P2] and child instances B and C give P1/B and
							// P2/B for the first recursion, then P1/C and P2/C after the pop.
							List<FreewayOccurrencePath>.Enumerator gcOccurrenceEnumeratorIn = gcOccurrenceList.GetEnumerator();
							while (gcOccurrenceEnumeratorIn.MoveNext())
							{
								FreewayOccurrencePath gcOccPath = gcOccurrenceEnumeratorIn.Current;
								gcOccPath.Push(gcCompInstance);
							}
							RecursivelySetBlockTransform(gcCompInstance, gcOccurrenceList);

							// The pop restores each path before the next sibling is pushed, so
							// siblings never stack on each other.
							List<FreewayOccurrencePath>.Enumerator gcOccurrenceEnumeratorOut = gcOccurrenceList.GetEnumerator();
							while (gcOccurrenceEnumeratorOut.MoveNext())
							{
								FreewayOccurrencePath gcOccPath = gcOccurrenceEnumeratorOut.Current;
								gcOccPath.Pop();
							}
						}
					}
				}
			}
		}
		#endregion

		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool p)
		{
			if (p == true)
			{
				try { }
				finally
				{
					base.Dispose(true);
				}
			}
            else
                base.Dispose(false);
        }

		#endregion

		#region Fields

		Matrix3d mTransformationMatrix;
		List<ComponentInstance> mgcCompInstances;
		List<FreewayOccurrencePath> mgcOccurrenceList;

		#endregion

		public static int counter = 1;
	}
}
