using System.Linq;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Behaviors
{
    /// <summary>
    /// Provides a mechanism for dialog content to signal whether is should temporarily
    /// been removed from the UI because ot has rules that are linking it
    /// with dialog fields. e.g In cut-fill screen tab in the dts the layout tab is only 
    /// valid when sample-lines filter by horizontal alignment and need to be hidden 
    /// when sample-lines filter adhoc because is bad user experience to show a field 
    /// that cannot be controlled or is transitional.
    /// </summary>
    public interface ITemporaryHide
    {
        /// <summary>
        /// Set by the dialog; it should stay false whenever IsDisplayAllowed is false, so a field
        /// that cannot be controlled is never shown.
        /// </summary>
        bool Visible
        {
            get;
            set;
        }

        // Whether if by its own rules this element is allow to be visible 
        bool IsDisplayAllowed
        {
            get;
        }
    }
}
