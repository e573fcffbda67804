/*
 * Defines mesh-specific material, opacity and protein-material traits. Each is paired with a trait
 * type whose shared static instance carries a mesh-specific identifier and display name. Each
 * trait reports its type through that instance and copies itself in newInstance with its current
 * owner and value. The material trait also takes part in cloning: it registers its material before
 * cloning and, after a paste, replaces that material with the one the target document's material
 * collection returns.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;

using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Body.Traits.MeshTraits
{
    /// <summary>
    /// Material Trait Type for Mesh object
    /// </summary>
    public class MaterialTraitType : MatrialTraitType
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly gets the type only through
        /// Instance, which is created when the class is initialized.
        /// </summary>
        internal MaterialTraitType()
            : base("Components-Body-Mesh-Material", "Material")
        {
        }

        internal static MaterialTraitType Instance = new MaterialTraitType();
    }

    /// <summary>
    /// Material Trait for Mesh object
    /// </summary>
    public class MaterialTrait : Autodesk.Catalyst.Components.Interfaces.Traits.MaterialTrait, IStorageObjectCloneable
    {
        public MaterialTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {

        }

        public MaterialTrait(ITraitOwner owner, Autodesk.Catalyst.Components.Interfaces.Core.Material value)
            : base(owner, value)
        {

        }

        /// <summary>
        /// The copy is built from the current owner and value.
        /// </summary>
        protected override Trait<Autodesk.Catalyst.Components.Interfaces.Core.Material> newInstance()
        {
            return new MaterialTrait((ITraitOwner)base.Owner, this.Value);
        }

        public override ITraitType Type
        {
            get
            {
                return MaterialTraitType.Instance;
            }
        }

        public override void PrepareForCloning(ClonePreparationContext context)
        {
            // The material is handed to the clone context before the base trait prepares itself.
            context.PrepareForCloning(this.Value);

            base.PrepareForCloning(context);
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            // A null material skips the document lookup, and only the base fixup runs.
            Autodesk.Catalyst.Components.Interfaces.Core.Material oldMaterial = Value;
            if (null != oldMaterial)
            {
                Autodesk.Catalyst.Components.Framework.Objects.Document doc = null;
                // If the paste root is a document, it is used directly. Otherwise the document is
                // taken from the root's storage document, which requires the root to be a
                // StorageObject.
                if (context.RootPasteContainer is Autodesk.Catalyst.Components.Framework.Objects.Document)
                {
                    doc = context.RootPasteContainer as Autodesk.Catalyst.Components.Framework.Objects.Document;
                }
                else
                {
                    doc = (context.RootPasteContainer as StorageObject)._StorageDocument as Autodesk.Catalyst.Components.Framework.Objects.Document;
                }
                context.PostPasteFixup(oldMaterial);
                // The old material is fixed up first. The trait then takes whatever
                // doc.Materials.UseSimilar returns for it.
                Value = doc.Materials.UseSimilar(oldMaterial);
            }

            base.PostPasteFixup(context);
        }
    }

    /// <summary>
    /// Opacity Trait Type for Mesh object
    /// </summary>
    public class OpacityTraitType : Autodesk.Catalyst.Components.Interfaces.Traits.OpacityTraitType
    {
        /// <summary>
        /// Gives mesh opacity its own identifier and name; code outside this assembly reaches it
        /// only through Instance.
        /// </summary>
        internal OpacityTraitType()
            : base("Components-Body-Mesh-Opacity", "Opacity")
        {
        }

        internal static OpacityTraitType Instance = new OpacityTraitType();
    }

    /// <summary>
    /// Opacity Trait for Mesh object
    /// </summary>
    public class OpacityTrait : Autodesk.Catalyst.Components.Interfaces.Traits.OpacityTrait
    {
        public OpacityTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {

        }

        public OpacityTrait(ITraitOwner owner, float value)
            : base(owner, value)
        {

        }
        
        /// <summary>
        /// The copy keeps the same owner and opacity value.
        /// </summary>
        protected override Trait<float> newInstance()
        {
            return new OpacityTrait((ITraitOwner)base.Owner, this.Value);
        }

        public override ITraitType Type
        {
            get
            {
                return OpacityTraitType.Instance;
            }
        }
    }

    /// <summary>
    /// ProteinMaterial Trait Type for Mesh object
    /// </summary>
    public class ProteinMaterialTraitType : ProteinMatrialTraitType
    {
        /// <summary>
        /// Gives the mesh protein material its own identifier and name; code outside this assembly
        /// reaches it only through Instance.
        /// </summary>
        internal ProteinMaterialTraitType()
            : base("Components-Body-Mesh-ProteinMaterial", "ProteinMaterial")
        {
        }

        internal static ProteinMaterialTraitType Instance = new ProteinMaterialTraitType();
    }

    /// <summary>
    /// ProteinMaterial Trait for Mesh object
    /// </summary>
    public class ProteinMaterialTrait : Autodesk.Catalyst.Components.Interfaces.Traits.ProteinMaterialTrait
    {
        public ProteinMaterialTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {

        }

        public ProteinMaterialTrait(ITraitOwner owner, Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial value)
            : base(owner, value)
        {

        }

        /// <summary>
        /// The copy keeps the same owner and protein material value.
        /// </summary>
        protected override Trait<ProteinMaterial> newInstance()
        {
            return new ProteinMaterialTrait((ITraitOwner)base.Owner, this.Value);
        }

        public override ITraitType Type
        {
            get
            {
                return ProteinMaterialTraitType.Instance;
            }
        }
    }
}
