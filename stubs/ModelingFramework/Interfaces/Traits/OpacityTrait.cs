// Stand-in for the modelling framework: an opacity trait (1 is opaque).
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class OpacityTrait : Trait<float>
    {
        protected OpacityTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected OpacityTrait(ITraitOwner owner, float value)
            : base(owner, value)
        {
        }

        public override void Save(IStorageContext context)
        {
            base.Save(context);
            context.CurrentStream.SaveFloat("Value", Value);
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);
            float value;
            context.CurrentStream.LoadFloat("Value", out value);
            Value = value;
        }
    }
}
