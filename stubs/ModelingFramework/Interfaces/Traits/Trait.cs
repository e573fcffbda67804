// Stand-in for the modelling framework: a stored property of an owner (its material, opacity,
// visibility, ...). Setting the active value tells the owner before and after the change; the
// owner is stored with the trait so that a loaded trait knows it again.
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class Trait<T> : StorageObject, ITrait, IStorageObjectCloneable
    {
        private StorageObjectHandle<IStorageObject> mOwner;
        private T mValue;

        protected Trait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        protected Trait(ITraitOwner owner, T value)
            : base(owner is IStorageObject ? ((IStorageObject)owner).StorageProvider : null)
        {
            mOwner = new StorageObjectHandle<IStorageObject>(owner as IStorageObject);
            mValue = value;
        }

        public abstract ITraitType Type { get; }

        /// <summary>A new trait of the same kind, owner and value.</summary>
        protected abstract Trait<T> newInstance();

        public ITraitOwner Owner
        {
            get { return mOwner == null ? null : mOwner.Target as ITraitOwner; }
        }

        /// <summary>The stored value (set without notice).</summary>
        public T Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        /// <summary>The value in effect; setting it tells the owner before and after.</summary>
        public T ActiveValue
        {
            get { return mValue; }
            set
            {
                if (Equals(mValue, value))
                    return;
                ITraitOwner owner = Owner;
                if (owner != null)
                    owner.OnTraitChanged(new TraitChangedContext(this, ValueChangedTiming.Before));
                mValue = value;
                if (owner != null)
                    owner.OnTraitChanged(new TraitChangedContext(this, ValueChangedTiming.After));
            }
        }

        public static implicit operator T(Trait<T> trait)
        {
            return trait == null ? default(T) : trait.mValue;
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle("Owner", mOwner);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.LoadHandle("Owner", out mOwner);
        }

        public virtual void PrepareForCloning(ClonePreparationContext context)
        {
        }

        public virtual void PostPasteFixup(PasteContainerContext context)
        {
        }
    }
}
