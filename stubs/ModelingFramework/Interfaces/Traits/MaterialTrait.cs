// Stand-in for the modelling framework: a material trait; the material is stored as a handle.
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class MaterialTrait : Trait<Material>
    {
        protected MaterialTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected MaterialTrait(ITraitOwner owner, Material value)
            : base(owner, value)
        {
        }

        public override void Save(IStorageContext context)
        {
            base.Save(context);
            context.CurrentStream.SaveHandle("Value", new StorageObjectHandle<Material>(Value));
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);
            StorageObjectHandle<Material> value;
            context.CurrentStream.LoadHandle("Value", out value);
            Value = value;
        }
    }
}
