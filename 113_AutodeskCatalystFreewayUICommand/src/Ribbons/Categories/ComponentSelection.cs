/*
 * Creates a ribbon page category by key, sets its text and order, and adds a ribbon page fetched
 * by key from the same control definitions.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons.Categories {
    internal class ComponentSelection {
        internal static RibbonPageCategory Create( ControlContext context, Application application ) {
            RibbonPageCategory category = context.ControlDefinitions.CreateRibbonPageCategory( "Catalyst-Selection-Component" );
            category.Text = ResourcesDummy.RibbonPageCategoryFormat;
#pragma warning disable 612
            // Warning 612 flags use of an obsolete member, so it is silenced only around this
            // assignment.
            category.Order = 65536;
#pragma warning restore 612
            // The page is looked up by key, so it must already be defined before this runs.
            category.Pages.Add( context.ControlDefinitions.RibbonPages[ "Catalyst-Page-Component" ] );

            return category;
        }
    }
}
