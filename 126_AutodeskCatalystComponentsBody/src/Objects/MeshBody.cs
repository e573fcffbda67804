using System;

using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Types;

using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// Entity class for the Mesh Wrapper
    /// </summary>
    public class MeshBody : Body
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Registered Type Context</param>
        public MeshBody(IRegisteredTypeActivationContext context)
            : base(context)
        {
            // A body built from an activation context starts with an empty physical property so
            // later reads never see null.
            mPhysicalProp = new PhysicalProperty();
        }

        /// <summary>
        /// This overload leaves the physical property unset; callers must apply one before reading
        /// it.
        /// </summary>
        public MeshBody(MeshBodies meshbodies)
            : base(meshbodies)
        {
        }

        /// <summary>
        /// Gets the name of the mesh
        /// </summary>
        public virtual string MeshName
        {
            // The base mesh body has no name; subclasses override to supply one, and setting it
            // here is ignored.
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Set Physical Property
        /// </summary>
        /// <param name="prop"></param>
        public void ApplyPhysicalProperty(PhysicalProperty prop)
        {
            // A fresh instance is filled from the argument, so later edits to the caller's object
            // do not reach this body.
            mPhysicalProp = new PhysicalProperty();
            mPhysicalProp.CopyFrom(prop);
        }
        /// <summary>
        /// Set Physical Property plus the corresponding material
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="mat"></param>
        public void ApplyPhysicalProperty(PhysicalProperty prop, Material mat)
        {
            // Same copy as the single-argument overload, then the material is assigned after the
            // property is in place.
            mPhysicalProp = new PhysicalProperty();
            mPhysicalProp.CopyFrom(prop);
            Material = mat;
        }

        /// <summary>
        /// Set Physical Property plus the corresponding protein material
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="proteinMaterial"></param>
        public void ApplyProteinPhysicalProperty(PhysicalProperty prop, ProteinMaterial proteinMaterial)
        {
            // Copies the property first, then assigns the protein material rather than a standard
            // material.
            mPhysicalProp = new PhysicalProperty();
            mPhysicalProp.CopyFrom(prop);
            ProteinMaterial = proteinMaterial;
        }

        /// <summary>
        /// Save the MeshBody out.
        /// </summary>
        /// <param name="context">Storage</param>
        public override void Save(IStorageContext context)
        {

            // The base state is written inside a "Body" section; Load must push the same name to
            // read it back.
            context.CurrentStream.PushBase("Body");
            base.Save(context);
            context.CurrentStream.PopBase();

        }

        /// <summary>
        /// Load the MeshBody.
        /// </summary>
        /// <param name="context">Storage</param>
        public override void Load(IStorageContext context)
        {
            // Only Version1 is read; any other stored version falls through and loads nothing,
            // leaving the defaults.
            RegisteredTypeVersions version = (RegisteredTypeVersions)(context.CurrentObject.StorageObjectVersion);

            switch (version)
            {
                case RegisteredTypeVersions.Version1:
                    context.CurrentStream.PushBase("Body");
                    base.Load(context);
                    context.CurrentStream.PopBase();


                    break;
            }

        }

    }
}
