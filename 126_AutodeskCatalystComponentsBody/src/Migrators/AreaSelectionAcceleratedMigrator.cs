using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Migrators
{
    /// <summary>
    /// Migrate bodies to now default the entites to be acclerated for area selection.
    /// </summary>
    public class AreaSelectionAcceleratedMigrator : Autodesk.Catalyst.Components.Interfaces.Framework.Migrator
    {
        /// <summary>
        /// Client id of the body attributes.
        /// </summary>
        private const byte BodyImplClient = 128;

        /// <summary>
        /// The instance of this class.
        /// </summary>
        public static AreaSelectionAcceleratedMigrator Instance = new AreaSelectionAcceleratedMigrator();

        /// <summary>
        /// The default contstructor.
        /// </summary>
        public AreaSelectionAcceleratedMigrator()
            : base()
        {
        }

        private void MigrateEntities(IDisplayNode displayNode)
        {
            Autodesk.Catalyst.Components.Display.Scene.Node node = displayNode.GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node;

            // Only nodes whose selectability attribute belongs to the body client are changed, so
            // settings made by other clients survive.
            if (node != null && node.Attributes != null && (node.Attributes.AttributeTypes & Attribute.AttributeTypes.Selectability) > 0 && node.Attributes.SelectabilityAttribute.ClientId == BodyImplClient)
            {
                // If a body is either "Surface" or "WireFrame", selection flags is set to Always (3).
                // In order to replicate the old behavior, we need to add "Accelerated" because the
                // bodies have been set to be Transient (default) in this migrator, which does not
                // default the bodies to be accelerated for CCV.
                if (node.Attributes.Selectability == Selectability.SelectableAlways)
                {
                    // The display has no accelerated selectability (the area selection accelerator
                    // was removed), so Always stays Always.
                    node.Attributes.SelectabilityAttribute.Selectability = Selectability.SelectableAlways;
                }
            }
        }

        private void MigrateCoalescedEntities(IDisplayNode displayNode)
        {
            Autodesk.Catalyst.Components.Display.Scene.Node node = displayNode.GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node;

            if (node != null && node.Attributes != null && (node.Attributes.AttributeTypes & Attribute.AttributeTypes.Selectability) > 0 && node.Attributes.SelectabilityAttribute.ClientId == BodyImplClient)
            {
                // Coalesced nodes are made always traversable, so selection can reach their
                // participants.
                node.Attributes.SelectabilityAttribute.TraversableAlways = true;
            }

        }

        /// <summary>
        /// Override to handle migration.
        /// </summary>
        /// <param name="storageObject"></param>
        public override void Migrate(IStorageObject storageObject)
        {
            Autodesk.Catalyst.Components.Body.Objects.Body body = storageObject as Autodesk.Catalyst.Components.Body.Objects.Body;

            if (null == body)
            {
                return;
            }

            // Each entity list is checked separately, and a list without a cached scene Node is
            // skipped.
            MigrateEntities(body.Lines);
            MigrateEntities(body.Edges);
            MigrateEntities(body.Faces);
            MigrateEntities(body.Meshes);
            MigrateCoalescedEntities(body.CoalescedLineLists);
            MigrateCoalescedEntities(body.CoalescedMeshes);
        }
    }
}
