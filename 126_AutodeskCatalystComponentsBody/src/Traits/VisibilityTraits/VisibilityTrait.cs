namespace Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits
{
    using System;

    using Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Traits;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    /// <summary>
    ///     The visibility trait is encapsulating a visibility trait state for
    ///     entities.
    /// </summary>
    /// <remarks>
    ///     This class is created when the getter for the IsVisible value on the
    ///     entity is called. It serves to provide an update to the graphics
    ///     cache for an entity when the visibility state is changed, and a
    ///     streaminf hook for saving the visibility information.
    /// </remarks>
    public class VisibilityTrait : BoolTrait
    {
        #region Construction and destruction support.

        /// <summary>
        ///     Initializes a new instance of the <see cref="VisibilityTrait" />
        ///     class.
        /// </summary>
        /// <param name="context">The context.</param>
        public VisibilityTrait(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the VisibilityTrait class.
        /// </summary>
        /// <param name="owner">instance of TraitOwner</param>
        /// <param name="value">the value for the bool trait to be created</param>
        public VisibilityTrait(ITraitOwner owner, bool value)
            : base(owner, value)
        {
        }

        /// <summary>
        /// The copy keeps the same owner and value and stays a VisibilityTrait, so it still reports
        /// VisibilityTraitType.
        /// </summary>
        protected override Trait<bool> newInstance()
        {
            return new VisibilityTrait(Owner, Value);
        }
        #endregion

        #region Interface IBoolTrait members

        /// <summary>
        /// Always returns the shared singleton, never a new type object for each trait.
        /// </summary>
        public override ITraitType Type
        {
            get { return VisibilityTraitType.Instance; }
        }
        #endregion
    }
}
