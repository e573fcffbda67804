/*
 * Builds the Model Home ribbon page. Each group is first produced by its own factory method and
 * then added in display order. The display order differs from creation order: surfaces sits before
 * form-edit. The sketch-constraints group is built only when Sketch.UseNewSketchConstraint is set,
 * and only added if its factory returns a group.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    internal partial class HomeForModel
    {
        internal static RibbonPage Create(ControlContext context, Application application)
        {
            ControlDefinitions controlDefinitions = context.ControlDefinitions;

            RibbonPage ribbonPage = controlDefinitions.CreateRibbonPage("Catalyst-Page-Model-Home");
            ribbonPage.Text = ResourcesSystem.RibbonPageHome;
            // Order 0x10000 is the base value the external-app page offsets by 3.
            ribbonPage.Order = 0x10000;

            // All groups except sketch constraints are built before any is added, so every factory
            // runs even though only the Groups.Add sequence below fixes their position.
            RibbonPageGroup modeGroup = CreateModeGroup(controlDefinitions, application);
            RibbonPageGroup createGroup = CreateDrawGroup(controlDefinitions, application);
            RibbonPageGroup createFormGroup = CreateFormEditGroup(controlDefinitions, application);
            RibbonPageGroup designGroup = CreateDesignGroup(controlDefinitions, application);
            RibbonPageGroup surfacesGroup = CreateSurfacesGroup(controlDefinitions, application);
            RibbonPageGroup constructionGroup = CreateConstructionGroup(controlDefinitions, application);
            RibbonPageGroup annotateGroup = CreateAnnotateGroup(controlDefinitions, application);
            RibbonPageGroup userTagGroup = CreateUserTagGroup(controlDefinitions, application);
            RibbonPageGroup simulationGroup = CreateSimulationGroup(controlDefinitions, application);
            RibbonPageGroup selectFilterGroup = CreateSelectFilterGroup(controlDefinitions, application);
            RibbonPageGroup editGroup = CreateEditGroup(controlDefinitions, application);

            ribbonPage.Groups.Add(modeGroup);
            ribbonPage.Groups.Add(createGroup); // Draw panel
            // new sketch constraints
            if (Sketch.UseNewSketchConstraint)
            {
                // A null result from the factory is skipped, so the page simply shows no
                // constraints panel. When the group is present, it sits right after the Draw
                // panel.
                RibbonPageGroup sketchConstraintsGroup = CreateSketchConstraintsGroup(controlDefinitions, application);
                if (sketchConstraintsGroup != null) {
                    ribbonPage.Groups.Add(sketchConstraintsGroup);
                }
            }
            ribbonPage.Groups.Add(designGroup);
            ribbonPage.Groups.Add(surfacesGroup);
            // Form-edit is added after surfaces, although it was created before design.
            ribbonPage.Groups.Add(createFormGroup);

            ribbonPage.Groups.Add(constructionGroup);
            ribbonPage.Groups.Add(annotateGroup);
            ribbonPage.Groups.Add(userTagGroup);
            ribbonPage.Groups.Add(simulationGroup);
            ribbonPage.Groups.Add(selectFilterGroup);

            // Edit is added last, so it appears at the end of the page.
            ribbonPage.Groups.Add(editGroup);

            return ribbonPage;
        }
    }
}
