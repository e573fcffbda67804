// Stand-in for the modelling framework: a yes/no trait (visibility and the like).
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class BoolTrait : Trait<bool>
    {
        protected BoolTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected BoolTrait(ITraitOwner owner, bool value)
            : base(owner, value)
        {
        }

        public override void Save(IStorageContext context)
        {
            base.Save(context);
            context.CurrentStream.SaveBoolean("Value", Value);
        }

        public override void Load(IStorageContext context)
        {
            base.Load(context);
            bool value;
            context.CurrentStream.LoadBoolean("Value", out value);
            Value = value;
        }
    }
}
