/*
 * Pastes the clipboard's seed component instances into every slot of a rectangular grid of mCountU
 * columns by mCountV rows. It skips the base slot and suppressed slots, and records the new
 * instances per slot id, where the id is row times mCountU plus column. Execute builds the grid
 * only from the counts given to SetPatternData. The instance count is only checked for zero, so
 * without SetPatternData nothing is pasted and no error is raised. Each pasted instance gets a
 * CopyInstanceTransaction and joins the inherited PastedComponentInstances list.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
	public class AssemblyRectangularPatternRequest : ShallowPasteComponentInstancesRequest
	{
		private int mInstanceCount = 0;
		
		int mCountU = 0;
		int mCountV = 0;
		int mBaseOccurrenceId = 0;
		List<int> mSuppressingIds = new List<int>();
		Point3d mStartPos = Point3d.kOrigin;

		Dictionary<int, List<ComponentInstance>> mPastedInstances = new Dictionary<int, List<ComponentInstance>>();

		#region Constructor

		public AssemblyRectangularPatternRequest(
			FreewayDocument pastedDoc,
			PathedObject targetInstance,
			int instanceCount,
			bool bPreview) : base(pastedDoc, targetInstance, bPreview)
		{
			mInstanceCount = instanceCount;
		}

		#endregion

		#region Overrides

		public override void Execute(ref FreewayStatus status)
		{
			// An empty clipboard or a zero instance count adds an error and changes nothing.
			if (FreewayClipboard.SeedObjects.Count == 0 || mInstanceCount == 0)
			{
				status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_NO_OBJ_TO_PASTE));
				return;
			}

			ModelSheet3D activeModelSheet = PastedDocument.ActiveModelSheet as ModelSheet3D;
			ComponentInstance topLevelInstanceToPasteInto = activeModelSheet.Model.ComponentInstance;

			PastedComponentInstances.Clear();
			mPastedInstances.Clear();

			// create uv
			for (int i = 0; i < mCountV; ++i)
			{
				// create the base row
				Int32 uId = i*mCountU;
				// uId is the id of column 0 in row i. With mCountU 3, row 2 starts at id 6.
				if (!mSuppressingIds.Contains(uId) && uId != mBaseOccurrenceId)
				{
					// create the instance
					List<ComponentInstance> instances = new List<ComponentInstance>();
					foreach (PathedObject pathedObject in FreewayClipboard.SeedObjects)
					{
						// Seeds whose wrapped object is not a ComponentInstance are skipped.
						ComponentInstance compInst = (pathedObject as TypedPathedObject<object, object>).Object as ComponentInstance;
						if (compInst != null)
						{
							ComponentInstance pastedInstance = PastedDocument.CreateNewInstance(PasteTarget, pathedObject, ref status);
							// The first creation error ends the whole grid. Instances already
							// pasted remain in PastedComponentInstances, but this slot is not
							// added to Instances.
							if (status.IsError())
								return;

							if(pastedInstance != null)
							{
								new CopyInstanceTransaction(PastedDocument,
									pastedInstance.Parent, pastedInstance, PastedDocument.ComponentCount,
									PastedDocument.ComponentCount, Preview);

								instances.Add(pastedInstance);
								PastedComponentInstances.Add(pastedInstance);
							}
						}
					}

					// A slot where nothing was pasted gets no key.
					if (instances.Count > 0)
						mPastedInstances.Add(uId, instances);
				}

				// create each column
				for (int u = 1; u < mCountU; ++u)
				{
					// The id adds the column to the row start. For a 3 by 2 grid, row 1, column 2
					// gives 3 + 2 = 5, so the ids 0 to 5 cover every slot once.
					Int32 wId = uId + u;
					if (!mSuppressingIds.Contains(wId) && wId != mBaseOccurrenceId)
					{
						List<ComponentInstance> instances = new List<ComponentInstance>();
						foreach (PathedObject pathedObject in FreewayClipboard.SeedObjects)
						{
							ComponentInstance compInst = (pathedObject as TypedPathedObject<object, object>).Object as ComponentInstance;
							if (compInst != null)
							{
								ComponentInstance pastedInstance = PastedDocument.CreateNewInstance(PasteTarget, pathedObject, ref status);
								// The same early return as in the first column applies here.
								if (status.IsError())
									return;

								if (pastedInstance != null)
								{
									new CopyInstanceTransaction(PastedDocument,
										pastedInstance.Parent, pastedInstance, PastedDocument.ComponentCount,
										PastedDocument.ComponentCount, Preview);

									instances.Add(pastedInstance);
									PastedComponentInstances.Add(pastedInstance);
								}
							}
						}

						if (instances.Count > 0)
							mPastedInstances.Add(wId, instances);
					}
				}
			}
		}

		#endregion

		#region Public Methods

		public int InstanceCount
		{
			get { return mInstanceCount; }
			set
			{
				mInstanceCount = value;
			}
		}

		public void SetPatternData(int countU, int countV, int baseId, List<int> suppressIds, Point3d startPos)
		{
			mCountU = countU;
			mCountV = countV;
			// Suppressed ids add to those from any earlier call instead of replacing them.
			mSuppressingIds.AddRange(suppressIds);
			mStartPos = startPos;
			mBaseOccurrenceId = baseId;
		}

		/// <summary>
		/// The live dictionary, keyed by grid slot id. It is cleared by the next Execute.
		/// </summary>
		public Dictionary<int, List<ComponentInstance>> Instances
		{
			get { return mPastedInstances; }
		}

		#endregion
	}
}
