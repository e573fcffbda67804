/*
 * Pastes the clipboard's seed component instances once for each slot of a circular pattern,
 * skipping the base slot and any suppressed slots. It records which new instances belong to which
 * slot. The count, base id and suppressed ids are set by the constructor, InstanceCount or
 * SetPatternData before Execute runs. Execute clears earlier results first, so a rerun replaces
 * them. Each pasted instance is recorded with a CopyInstanceTransaction and is also added to the
 * inherited PastedComponentInstances list.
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
	public class AssemblyCircularPatternRequest : ShallowPasteComponentInstancesRequest
	{
		private int mInstanceCount = 0;
		
		int mBaseOccurrenceId = 0;
		List<int> mSuppressingIds = new List<int>();
		Dictionary<int, List<ComponentInstance>> mPastedInstances = new Dictionary<int, List<ComponentInstance>>();

		#region Constructor

		public AssemblyCircularPatternRequest(
			FreewayDocument pastedDoc,
			PathedObject targetInstance,
			int instanceCount,
			bool bPreview) :
			base (pastedDoc, targetInstance, bPreview)
		{
			mInstanceCount = instanceCount;
		}

		#endregion

		#region Overrides

		public override void Execute(ref FreewayStatus status)
		{
			// An empty clipboard or a zero count adds an error and leaves the document unchanged.
			if (FreewayClipboard.SeedObjects.Count == 0 || mInstanceCount == 0)
			{
				status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_NO_OBJ_TO_PASTE));
				return;
			}

			ModelSheet3D activeModelSheet = PastedDocument.ActiveModelSheet as ModelSheet3D;
			ComponentInstance topLevelInstanceToPasteInto = activeModelSheet.Model.ComponentInstance;

			PastedComponentInstances.Clear();
			mPastedInstances.Clear();

			for (int i = 0; i < mInstanceCount; ++i)
			{
				int instId = i;
				// Slot ids run from 0 to count-1. For example, count 6 with base 0 and suppressed
				// {3} pastes slots 1, 2, 4 and 5.
				if (!mSuppressingIds.Contains(instId) && instId != mBaseOccurrenceId)
				{
					// create the instance
					List<ComponentInstance> instances = new List<ComponentInstance>();
					foreach (PathedObject pathedObject in FreewayClipboard.SeedObjects)
					{
						// Seeds whose wrapped object is not a ComponentInstance are skipped rather
						// than treated as errors.
						ComponentInstance compInst = (pathedObject as TypedPathedObject<object, object>).Object as ComponentInstance;
						if (compInst != null)
						{
							ComponentInstance pastedInstance = PastedDocument.CreateNewInstance(PasteTarget, pathedObject, ref status);
							// On the first creation error Execute stops. Instances pasted earlier
							// in this run stay in PastedComponentInstances, but the current slot
							// never gets an entry in Instances.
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

					// A slot where nothing was pasted gets no key, so Instances can hold fewer
					// keys than the slots visited.
					if (instances.Count > 0)
						mPastedInstances.Add(instId, instances);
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

		public void SetPatternData(int instanceCount, int baseId, List<int> suppressIds)
		{
			mInstanceCount = instanceCount;
			// AddRange adds to the ids from any earlier call instead of replacing them.
			mSuppressingIds.AddRange(suppressIds);
			mBaseOccurrenceId = baseId;
		}

		/// <summary>
		/// The live dictionary, keyed by slot id. It is cleared by the next Execute.
		/// </summary>
		public Dictionary<int, List<ComponentInstance>> Instances
		{
			get { return mPastedInstances; }
		}
		#endregion
	}
}
