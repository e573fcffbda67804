using System;
using System.Collections.Generic;
using System.Linq;

// Catalyst references
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Objects;
using AcComponents = Autodesk.Catalyst.Components.Framework;

// freeway references
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Hides everything except the target components, their ancestors on each path and their
    /// subcomponents, recording each visibility change so Undo can reverse exactly those changes.
    /// </summary>
    public class IsolateComponentRequest : BaseComponentRequest
    {
        #region Private Data

        private Autodesk.Catalyst.Components.Core.Utility.PathedObjectSet mTargetSet = new PathedObjectSet();

        #endregion

        #region Constructors

        public IsolateComponentRequest(FreewayDocument fwDoc, PathedObject target)
            : base(fwDoc)
        {
            // A single target is stored as a one-element set.
            mTargetSet.Add(target);
        }

        public IsolateComponentRequest(FreewayDocument fwDoc, Autodesk.Catalyst.Components.Core.Utility.PathedObjectSet targetList)
            : base(fwDoc)
        {
            // The caller's set is used directly, not copied.
            mTargetSet = targetList;
        }

        #endregion

        #region BaseComponentRequest methods/overrides

        /// <summary>
        /// Executes the request
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            // Get the list of objects to keep visible
            List<Autodesk.Catalyst.Components.Model.Objects.ComponentInstance> targetObjList = new List<ComponentInstance>(mTargetSet.Count);
            Autodesk.Catalyst.Components.Model.Objects.ComponentInstance targetObj;

            foreach (PathedObject pathObj in mTargetSet)
            {
                targetObj = (pathObj.Object as Autodesk.Catalyst.Components.Model.Objects.ComponentInstance);
                if (targetObj != null)
                {
                    targetObjList.Add(targetObj);
                }
            }
            // Paths that end in something other than a component instance are ignored; with none
            // left nothing is changed and no transaction is recorded.
            if (targetObjList.Count == 0)
            {
                // no components to isolate, just return
                return;
            }

            // Create a list in which we will track objects we've toggled
            List<object> objectsToggled = new List<object>();

            // Build a list of component instances that are going to remain visible during isolatation:
            // all component instances that occur on the paths of our target objects, without duplicates
            List<ComponentInstance> listOfCompInstToExclude = new List<ComponentInstance>();
            // Every component instance along each target path is collected, targets included, so
            // ancestors stay shown and the targets can be reached.
            foreach (PathedObject pathObj in mTargetSet)
            {
                foreach (object obj in pathObj)
                {
                    if (obj is ComponentInstance && (
                        obj != null && !listOfCompInstToExclude.Contains(obj as ComponentInstance)))
                    {
                        listOfCompInstToExclude.Add(obj as ComponentInstance);
                    }
                }
            }

            // Process those objects in our exclude list
            foreach (ComponentInstance compInstances in listOfCompInstToExclude)
            {
                // Ensure all the occurrences remain visible
                if ( compInstances.Visible == false )
                {
                    // Only objects whose visibility actually changes are recorded, because undo
                    // flips each recorded object rather than restoring a stored value.
                    compInstances.Visible = true;
                    objectsToggled.Add(compInstances);
                }

                // hide all bodies, sketches & work geometry of this child if it is not a target object
                if (targetObjList.Contains(compInstances) == false)
                {
                    // turn off bodies
                    ComponentDefinition compDef = compInstances.Child as FreewayComponent;
                    // An ancestor that is not itself a target stays shown only as a container: its
                    // own bodies, sketches and work geometry are hidden.
                    foreach( Autodesk.Catalyst.Components.Body.Objects.Body body in compDef.Bodies )
                    {
                        if ( body.Visible == true )
                        {
                            body.Visible = false;
                            objectsToggled.Add(body);
                        }
                    }

                    // turn off sketches
                    foreach (Sketch sketch in (compDef as FreewayComponent).Sketches)
                    {
                        if (sketch.FreewayObjectVisible == true)
                        {
                            sketch.FreewayObjectVisible = false;
                            objectsToggled.Add(sketch);
                        }
                    }

                    // turn off workgeometry
                    foreach (WorkGeometry workGeometry in (compDef as FreewayComponent).WorkFeatures)
                    {
                        if (workGeometry.Visible == true)
                        {
                            workGeometry.Visible = false;
                            objectsToggled.Add(workGeometry);
                        }
                    }
                }
            }

            // collect all occurrences in the document
            FreewayDocument doc = targetObjList[0].Document as FreewayDocument;
            ComponentInstance rootInstance = (doc.Sheet3D as ModelSheet3D).Model.ComponentInstance;

            Set<ComponentInstance> allCompInstances = new Set<ComponentInstance>();
            ComponentUtil.RecursivelyCollectAllComponentInstances(rootInstance, allCompInstances);

            // Use the target occurrences to recursively populate a list of component instances
            // which are the targets and their subcomponents
            Set<ComponentInstance> subComps = new Set<ComponentInstance>();
            foreach (ComponentInstance compInstance in targetObjList)
            {
                ComponentUtil.RecursivelyCollectAllComponentInstances(compInstance, subComps);
            }

            // Now process all occurrences in my document
            foreach (ComponentInstance oneComp in allCompInstances)
            {
                // Don't claim anything if it's a target, or just a subcomponent of a target
                if ((subComps.Contains(oneComp) == false) && (listOfCompInstToExclude.Contains(oneComp) == false))
                {
                    // its not a target, or a subcomponent of one, therefore, if visible, we need to turn it off
                    if ( oneComp.Visible == true )
                    {
                        oneComp.Visible = false;
                        objectsToggled.Add(oneComp);
                    }
                }
            }

            // Add the transaction
            IsolateComponentTransaction trans = new IsolateComponentTransaction(doc, objectsToggled);

            // Keep a copy of the list in the document, need this to implement "ToggleIsolate"
            doc.ObjectsToggledInIsolate = objectsToggled;
        }

        #endregion
    }
}
