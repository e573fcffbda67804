using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons.Categories
{
    /// <summary>
    /// Represents the categories for the contextual ribbons.
    /// </summary>
    internal class MeshSelection
    {
        /// <summary>
        /// Create Mesh Selection category definition.
        /// </summary>
        /// <param name="context">The control context.</param>
        /// <param name="application">The application.</param>
        /// <returns>The definition.</returns>
        internal static RibbonPageCategory Create(ControlContext context, Application application)
        {
            var controlDefinitions = context.ControlDefinitions;
            var category = controlDefinitions.CreateRibbonPageCategory("Catalyst-Selection-Mesh");
            // The caption is read from ResourcesDummy on each call and so follows that class's
            // Culture override when one is set.
            category.Text = ResourcesDummy.RibbonPageCategoryFormat;
            // 0x00010000 is 65536.
            category.Order = 0x00010000;
            // The mesh page is fetched by key, so it must already be defined in the control
            // definitions before this category is created.
            category.Pages.Add(context.ControlDefinitions.RibbonPages["Catalyst-Page-Mesh"]);
            return category;
        }
    }
}
