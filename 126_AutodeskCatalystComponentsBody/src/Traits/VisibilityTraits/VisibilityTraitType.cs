/*
 * Supplies the type descriptor for visibility bool traits, under a fixed id and display name,
 * through one shared Instance.
 */
namespace Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits
{
    using Autodesk.Catalyst.Components.Interfaces.Traits;
    /// <summary>
    /// For implementing VisibilityTrait with type information.
    /// </summary>
    public class VisibilityTraitType : BoolTraitType
    {
        #region Constructors

        internal VisibilityTraitType()
            : base("Components-Body-Visibility", "Visibility")
        {
        }
        #endregion

        #region Singleton Pattern
        /// <summary>
        /// VisibilityTrait.Type returns this field.
        /// </summary>
        internal static VisibilityTraitType Instance = new VisibilityTraitType();
        #endregion
    }
}
