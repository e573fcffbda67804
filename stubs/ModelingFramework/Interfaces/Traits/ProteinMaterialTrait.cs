// Stand-in for the modelling framework: a library-material trait; the material is stored as a handle.
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class ProteinMaterialTrait : Trait<ProteinMaterial>
    {
        protected ProteinMaterialTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected ProteinMaterialTrait(ITraitOwner owner, ProteinMaterial value)
            : base(owner, value)
        {
        }

        public override void Save(IStorageContext context)
        {
            base.Save(context);
            context.CurrentStream.SaveHandle("Value", new StorageObjectHandle<ProteinMaterial>(Value));
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);
            StorageObjectHandle<ProteinMaterial> value;
            context.CurrentStream.LoadHandle("Value", out value);
            Value = value;
        }
    }
}
