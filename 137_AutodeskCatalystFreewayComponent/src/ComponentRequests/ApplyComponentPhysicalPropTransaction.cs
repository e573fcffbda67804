/*
 * Records one physical property and material being applied to a mixed set of component
 * definitions, bodies and component instances, keeping each object's earlier values for undo. The
 * lastProps and lastMaterials lists run parallel to the objects list: entry i holds the earlier
 * values of object i. Undo writes those earlier values back. Redo writes the single current
 * property and material to every definition and body, and clears the material override on every
 * instance. Both skip objects of any other type.
 */
using System.Collections.Generic;
using Autodesk.Catalyst;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class ApplyComponentPhysicalPropTransaction : FreewayTransaction
    {
        /// <summary>
        /// Elements are tested in the order ComponentDefinition, Body, ComponentInstance, so an
        /// object matching more than one type is handled by the first branch only.
        /// </summary>
        private List<object> mObjects;
        private List<PhysicalProperty> mLastProps;
        private PhysicalProperty mCurrentProp;
        private List<ProteinMaterial> mLastMaterials;
        private ProteinMaterial mCurrentMaterial;

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyComponentPhysicalPropTransaction(FreewayDocument doc, List<object> objects,
            List<PhysicalProperty> lastProps, PhysicalProperty currentProp, 
            List<ProteinMaterial> lastMaterials, ProteinMaterial currentMaterial, bool preview)
            : base(doc, preview)
        {
            mObjects = objects;
            mLastProps = lastProps;
            mCurrentProp = currentProp;
            mLastMaterials = lastMaterials;
            mCurrentMaterial = currentMaterial;
        }

        /// <summary>
        /// Undo
        /// </summary>
        public override void Undo()
        {
            // The index advances for every object, including skipped ones, which keeps the lists
            // aligned with mObjects; for objects [definition, instance] Undo reads entries 0 and
            // 1.
            int i = 0;
            foreach (object obj in mObjects)
            {
                if (obj is ComponentDefinition)
                {
                    ComponentDefinition currentComp = obj as ComponentDefinition;
                    currentComp.PhysicalProperty = mLastProps[i];
                    currentComp.ProteinMaterial = mLastMaterials[i];                   
                }
                else if (obj is Body)
                {
                    Body currentBody = obj as Body;
                    currentBody.PhysicalProperty = mLastProps[i];
                    currentBody.ProteinMaterial = mLastMaterials[i];
                }
                else if (obj is ComponentInstance)
                {
                    ComponentInstance compInst = obj as ComponentInstance;
                    TypedPathedObject<IDisplayNode, IDisplayNode> path = new TypedPathedObject<IDisplayNode, IDisplayNode>(compInst);
                    // Instances get back only their earlier material as an override; their entry
                    // in mLastProps is not read.
                    compInst.SetTraitValue(ComponentInstanceTraitName.MaterialOverride, path, mLastMaterials[i]);
                }
                i++;
            }
            
        }

        /// <summary>
        /// Redo
        /// </summary>
        public override void Redo()
        {
            // No index is needed here because every object receives the same current values.
            foreach (object obj in mObjects)
            {
                if (obj is ComponentDefinition)
                {
                    ComponentDefinition currentComp = obj as ComponentDefinition;
                    currentComp.PhysicalProperty = mCurrentProp;
                    currentComp.ProteinMaterial = mCurrentMaterial;
                }
                else if (obj is Body)
                {
                    Body currentBody = obj as Body;
                    currentBody.PhysicalProperty = mCurrentProp;
                    currentBody.ProteinMaterial = mCurrentMaterial;
                }
                else if (obj is ComponentInstance)
                {
                    ComponentInstance compInst = obj as ComponentInstance;
                    TypedPathedObject<IDisplayNode, IDisplayNode> path = new TypedPathedObject<IDisplayNode, IDisplayNode>(compInst);
                    // Redo clears the override with null rather than setting mCurrentMaterial on
                    // the instance.
                    compInst.SetTraitValue(ComponentInstanceTraitName.MaterialOverride, path, null);
                }
            }
        }

        public override uint Size
        {
            get
            {
                return 1;
            }
        }
    }
}
