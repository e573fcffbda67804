/*
 * Serves as the base for component requests, holding the document and collecting occurrence paths
 * found by two depth-first searches of the instance tree. Both searches push the visited instance
 * onto a shared path and store a copy of the path when it matches. They then recurse into child
 * instances that have a definition and pop, so the path is back to its entry state on return. The
 * two differ only in whether they match a target definition or a target instance. Results
 * accumulate in OccurrenceList, which this class adds to but never clears.
 */
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using System.Collections.Generic;
using System;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Abstract Base class for all component requests.
    /// </summary>
    public abstract class BaseComponentRequest : Request
    {
        private FreewayDocument mFreewayDocument;
        private List<FreewayOccurrencePath> mOccurrenceList = new List<FreewayOccurrencePath>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        public BaseComponentRequest(FreewayDocument fwDoc)
        {
            mFreewayDocument = fwDoc;
        }

		#region Utility Methods
		
        /// <summary>
        /// Gets freeway document.
        /// </summary>
        /// <value>The freeway document.</value>
        public FreewayDocument FreewayDocument
        {
            get
            {
                return mFreewayDocument;
            }
        }
        
		/// <summary>
        /// Gets occurrences of the after component substitution.
        /// </summary>
        /// <value>The occurrence list.</value>
        public List<FreewayOccurrencePath> OccurrenceList
        {
            get
            {
                return mOccurrenceList;
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="status">The status.</param>
        public override void UpdateUI(FreewayStatus status)
        {
            // The status is ignored; each call redraws the document.
            FreewayDocument.Draw();
        }

		#endregion
        
		/// <summary>
        /// To find a particular component definition
        /// </summary>
        protected void RecursivelyFindComponent(ComponentDefinition comparedComponent, ComponentInstance componentInst, FreewayOccurrencePath occurrencePath)
        {
            occurrencePath.Push(componentInst);
            // A match does not stop the descent, so nested occurrences are found too: if instance
            // A's definition holds B and C, both with the target definition as child, the list
            // gains [A,B] and [A,C].
            if (comparedComponent.Equals(componentInst.Child))
            {
                // A copy is stored because the shared path keeps changing as the search goes on.
                FreewayOccurrencePath path = new FreewayOccurrencePath(occurrencePath);
                mOccurrenceList.Add(path);
            }
            // componentInst.Child must be non-null here; top-level callers must ensure this, and
            // recursive calls filter on it below.
            ComponentDefinition childCompDef = componentInst.Child;
            foreach (ComponentInstance childInst in childCompDef.ReferencedComponentInstances)
            {
                if (childInst.Child != null)
                    RecursivelyFindComponent(comparedComponent, childInst, occurrencePath);
            }
            occurrencePath.Pop();
        }

        /// <summary>
        /// To find a particular component instance
        /// </summary>
        protected void RecursivelyFindInstance(ComponentInstance comparedInstance, ComponentInstance componentInst, FreewayOccurrencePath occurrencePath)
        {
            occurrencePath.Push(componentInst);
            if (comparedInstance.Equals(componentInst))
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath(occurrencePath);
                mOccurrenceList.Add(path);
            }
            ComponentDefinition childCompDef = componentInst.Child;
            foreach (ComponentInstance childInst in childCompDef.ReferencedComponentInstances)
            {
                if (childInst.Child != null)
                    RecursivelyFindInstance(comparedInstance, childInst, occurrencePath);
            }
            occurrencePath.Pop();
        }
    }
}
