namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Materials.Objects;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Components.ProteinMaterialUtility;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Applies a physical property to a body or a component instance.
    /// </summary>
    public class ApplyPhysicalPropertyRequest : Request
    {
        /// <summary>
        /// Exactly one of mFwInst and mFwBody is set, and mIsComponent and mIsBody record which
        /// constructor ran; Execute branches on those flags.
        /// </summary>
        private FreewayDocument mFwDoc;
        private FreewayComponentInstance mFwInst;
        private FreewayBody mFwBody;
        private PhysicalProperty mPhysicalProp;
        private bool mIsComponent;
        private bool mIsBody;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplyPhysicalPropertyRequest"/> class.
        /// </summary>
        /// <param name="doc">fwDoc</param>
        /// <param name="fwInst">fwInst</param>
        /// <param name="prop">Physical Property</param>
        public ApplyPhysicalPropertyRequest(FreewayDocument doc, FreewayComponentInstance fwInst, PhysicalProperty prop)
        {
            mFwDoc = doc;
            mFwInst = fwInst;
            mFwBody = null;
            mPhysicalProp = prop;
            mIsComponent = true;
            mIsBody = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplyPhysicalPropertyRequest"/> class.
        /// </summary>
        /// <param name="doc">fwDoc</param>
        /// <param name="fwBody">fwBody</param>
        /// <param name="prop">Physical Property</param>
        public ApplyPhysicalPropertyRequest(FreewayDocument doc, FreewayBody fwBody, PhysicalProperty prop)
        {
            mFwDoc = doc;
            mFwInst = null;
            mFwBody = fwBody;
            mPhysicalProp = prop;
            mIsComponent = false;
            mIsBody = true;
        }

        /// <summary>
        /// Gets or create a protein material
        /// </summary>
        /// <param name="assetDefinitionName">asset definition name</param>
        /// <param name="libraryName">library name</param>
        /// <returns>protein material</returns>
        private ProteinMaterial GetProteinMaterial(string assetDefinitionName, string libraryName)
        {
            // With no asset name or library name there is nothing to look up, so the caller gets
            // null and passes it on as the new material.
            if (string.IsNullOrEmpty(assetDefinitionName) || string.IsNullOrEmpty(libraryName))
            {
                return null;
            }

            ProteinMaterial proteinMaterial = null;

            // try to convert some existing one into a material
            // materials from the document alway trump a system material
            proteinMaterial = mFwDoc.ProteinMaterials.FindByAssetDefinitionName(assetDefinitionName);
            if (proteinMaterial != null)
            {
                return proteinMaterial;
            }

            // if I get to this point, I don't have the material in
            // the document. I need to reload the material.
            proteinMaterial = new ProteinMaterial(mFwDoc.ProteinMaterials, assetDefinitionName, libraryName);
            // A new material is built only when the document has none with this asset name;
            // UseSimilar gets the final say on which instance the document uses.
            return mFwDoc.ProteinMaterials.UseSimilar(proteinMaterial);
        }

        /// <summary>
        /// Apply command
        /// </summary>
        /// <param name="status">status</param>
        public override void Execute(ref FreewayStatus status)
        {
            // A missing property is reported through status, and nothing is changed or recorded
            // for undo.
            if (mPhysicalProp == null)
            {
                FreewayErrorCode error = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_FAILED_APPLY_MASSPROPERTY);
                status.AddStatusCode(error);
                return;
            }

            // If it is a body, apply the material to the body.
            if (mIsBody == true && mIsComponent == false && mPhysicalProp != null)
            {
                // Two material systems exist. When protein materials are disabled, the older
                // Material path is used, and its transaction stores a Material instead of a
                // ProteinMaterial.
                if (ProteinMaterial.Disabled)
                {
                    // cache the old physical property
                    PhysicalProperty oldPhysicalProp = mFwBody.PhysicalProperty;
                    Material oldMaterial = mFwBody.Material;

                    // apply the physical property using FW method.
                    string newDefMaterialName = mPhysicalProp.DefaultMaterialInternalName;
                    MaterialDefinition newDefinitionMaterial = MaterialLibrary.Instance.MaterialDefinitions.Find(newDefMaterialName);
                    Material newMaterial = newDefinitionMaterial.GetMaterialForDocument(mFwDoc);
                    mFwBody.ApplyPhysicalProperty(mPhysicalProp, newMaterial);
                    // The transaction registers itself when it is constructed, so the result is
                    // not kept. It must run after the apply step so that it captures the new
                    // state.
                    new ApplyPhysicalPropertyTransaction(mFwDoc, mFwBody, oldPhysicalProp, oldMaterial, Preview);
                    return;
                }
                else
                {
                    // cache the old physical property
                    ProteinMaterial oldProteinMaterial = mFwBody.ProteinMaterial;

                    // apply the physical property
                    string proteinLibraryName = MaterialLibraryUtil.GetSystemAssetLibraryIdentifier();
                    // The old property is read here, before ApplyProteinPhysicalProperty replaces
                    // it.
                    PhysicalProperty oldPhysicalProp = mFwBody.PhysicalProperty;

                    ProteinMaterial newProteinMaterial = GetProteinMaterial(mPhysicalProp.ProteinName, proteinLibraryName);
                    mFwBody.ApplyProteinPhysicalProperty(mPhysicalProp, newProteinMaterial);
                    new ApplyBodyPhysicalPropTransaction(mFwDoc, mFwBody, oldPhysicalProp, oldProteinMaterial, Preview);
                    return;
                }
            }
            else if (mIsBody == false && mIsComponent == true && mPhysicalProp != null)
            {
                // If it is a component definition, apply the material
                // to all the bodies inside the Definition.
                // No need to do it yourself, you can use the
                // Component API to do it for you.
                if (ProteinMaterial.Disabled)
                {
                    Material oldMaterial = mFwInst.Material;
                    // This branch handles only a child that is a FreewayComponent.
                    FreewayComponent fwComp = mFwInst.Child as FreewayComponent;
                    if (fwComp == null)
                    {
                        FreewayErrorCode error = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_FAILED_APPLY_MASSPROPERTY);
                        status.AddStatusCode(error);
                        return;
                    }

                    // The instance-level material is cleared so that it does not override the
                    // material applied to the bodies in the child component.
                    mFwInst.Material = null;
                    PhysicalProperty oldCompPhysicalProp = fwComp.PhysicalProperty;

                    fwComp.ApplyPhysicalProperty(mPhysicalProp);
                    new ApplyPhysicalPropertyTransaction(mFwDoc, mFwInst, oldCompPhysicalProp, oldMaterial, Preview);
                    return;
                }
                else
                {
                    // cache the old physical property
                    ProteinMaterial oldProteinMaterial = mFwInst.ProteinMaterial;

                    // apply the physical property
                    TypedPathedObject<IDisplayNode, IDisplayNode> materialPath = new TypedPathedObject<IDisplayNode, IDisplayNode>(mFwInst);
                    // Clearing the instance material trait lets the definition's protein material
                    // show through, in the same way as the nested instances handled below.
                    mFwInst.SetTraitValue(ComponentInstanceTraitName.ComponentInstanceMaterial, materialPath, null);
                    string proteinLibraryName = MaterialLibraryUtil.GetSystemAssetLibraryIdentifier();
                    ComponentDefinition oldChild = mFwInst.Child;
                    ProteinMaterial newProteinMaterial = GetProteinMaterial(mPhysicalProp.ProteinName, proteinLibraryName);

                    // Now let's iterate all through the nested components defintion and change all properties
                    List<object> changedObjects = new List<object>();
                    List<PhysicalProperty> oldPhysicalProps = new List<PhysicalProperty>();
                    List<ProteinMaterial> oldMaterials = new List<ProteinMaterial>();
                    changedObjects.Add(mFwInst);
                    oldMaterials.Add(oldProteinMaterial);
                    // A component instance has no physical property of its own here, so null keeps
                    // its slot aligned with the other two lists.
                    oldPhysicalProps.Add(null);

                    // The recursion fills the lists in visit order: the definition first, then its
                    // bodies, then each nested instance and its definition.
                    ApplyPhysicalPropToComponent(oldChild, mPhysicalProp, newProteinMaterial, changedObjects, oldPhysicalProps, oldMaterials);
                    new ApplyComponentPhysicalPropTransaction(mFwDoc, changedObjects, oldPhysicalProps, mPhysicalProp, oldMaterials, newProteinMaterial, Preview);
                }
            }
        }

        /// <summary>
        /// Applies the physical property to all the sub components and bodies recursively
        /// </summary>
        /// <param name="cd">component defintion</param>
        /// <param name="prop">physical property</param>
        /// <param name="material">material</param>
        /// <param name="changedObjects">list of changed objects</param>
        /// <param name="oldPhysicalProps">list of old physical properties</param>
        /// <param name="oldMaterials">list of old materials</param>
        private void ApplyPhysicalPropToComponent(ComponentDefinition cd, PhysicalProperty prop, ProteinMaterial material, List<object> changedObjects, List<PhysicalProperty> oldPhysicalProps, List<ProteinMaterial> oldMaterials)
        {
            // The old values are recorded before they are overwritten, which keeps the three lists
            // in step and makes each entry the pre-change state.
            changedObjects.Add(cd);
            oldPhysicalProps.Add(cd.PhysicalProperty);
            oldMaterials.Add(cd.ProteinMaterial);

            cd.PhysicalProperty = prop;
            cd.ProteinMaterial = material;

            // Get all the bodies
            if (cd.Bodies.Count > 0)
            {
                // The loop works on the FreewayBodies view of the collection. It is skipped when
                // the definition has no bodies.
                FreewayBodies bodies = cd.Bodies as FreewayBodies;
                foreach (FreewayBody body in bodies)
                {
                    changedObjects.Add(body);
                    oldPhysicalProps.Add(body.PhysicalProperty);
                    oldMaterials.Add(body.ProteinMaterial);
                    body.PhysicalProperty = prop;
                    body.ProteinMaterial = material;
                }
            }
            
            // Get all the sub components
            foreach (ComponentInstance ci in cd.ReferencedComponentInstances)
            {
                // Only instances that carry their own material are recorded and cleared. Instances
                // without one add no entries, so the lists do not grow for them.
                if (ci.ProteinMaterial != null)
                {
                    changedObjects.Add(ci);
                    // Instances record null for the physical property, as the top-level instance
                    // does.
                    oldPhysicalProps.Add(null);
                    oldMaterials.Add(ci.ProteinMaterial);

                    TypedPathedObject<IDisplayNode, IDisplayNode> materialPath = new TypedPathedObject<IDisplayNode, IDisplayNode>(ci);
                    ci.SetTraitValue(ComponentInstanceTraitName.ComponentInstanceMaterial, materialPath, null);
                }

                FreewayComponent fComp = ci.Child as FreewayComponent;

                // if the fwComp is null, It is not a freeway component, and it is a file reference or something else.
                // If it something else, you wouldn't know how to iterate through it and apply a material.
                if (fComp != null)
                {
                    ApplyPhysicalPropToComponent(fComp, prop, material, changedObjects, oldPhysicalProps, oldMaterials);
                }
            }
        }
    }
}
