/*
 * Makes every hidden component instance under a target component visible. If any instance changed,
 * Execute records those instances in one IsolateComponentTransaction and clears the document's
 * ObjectsToggledInIsolate. A null target, or one that does not wrap a FreewayComponentInstance,
 * leaves Execute with nothing to do.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
	public class VisibleAllComponentRequest : BaseComponentRequest
	{
		private FreewayComponentInstance mTopComponent;

		#region Constructor

		public VisibleAllComponentRequest(FreewayDocument fwDoc, PathedObject target) : base(fwDoc)
		{
			if (target != null)
                mTopComponent = ((TypedPathedObject<object, object>)target).Object as FreewayComponentInstance;
		}

		#endregion

		#region Overrides

		public override void Execute(ref FreewayStatus status)
		{
			if (mTopComponent!=null)
			{
                List<object> tempIsolated = new List<object>();
				FreewayDocument freewayDocument = mTopComponent.Document as FreewayDocument;
                ComponentInstance topComponentToCheck = mTopComponent;
                Set<ComponentInstance> Components = new Set<ComponentInstance>();

                // ComponentUtil fills the set with the instances found by walking the target's
                // hierarchy.
                ComponentUtil.RecursivelyCollectAllComponentInstances(topComponentToCheck, Components);

                foreach (ComponentInstance componentInstance in Components)
				{
					// Only hidden instances are switched and listed, so the transaction holds
					// exactly the ones that changed.
					if (!componentInstance.Visible)
					{
						componentInstance.Visible = true;
						tempIsolated.Add(componentInstance);
					}
				}
				// When nothing was hidden, no transaction is made and ObjectsToggledInIsolate
				// keeps its value.
				if (tempIsolated.Count > 0)
				{
					new IsolateComponentTransaction(freewayDocument, tempIsolated);
					freewayDocument.ObjectsToggledInIsolate = null;
				}
			}
		}

		#endregion
	}
}
