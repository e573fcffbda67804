/*
 * Migrates stored bodies by changing the priority of one visibility attribute on the body's
 * graphics node. The public Migrate override narrows the storage object to a Body and passes it to
 * the private overload, which makes the edit. The class is used through the static Instance.
 */
namespace Autodesk.Catalyst.Components.Body.Migrators
{
    using Autodesk.Catalyst.Components.Body.Graphics;
    using Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Interfaces.Storage;

    public class BodyVisibilityMigrator : Autodesk.Catalyst.Components.Interfaces.Framework.Migrator
    {
        #region Member Functions
        private void Migrate(Body.Objects.Body displayNode)
        {
            // Update the Node's AttributeTree.
            Node dnNode = displayNode.GraphicsCache as Node;
            if (dnNode != null)
            {
                // Looks for the Visibility attribute with client id 151. If the graphics cache is
                // not a Node or no such attribute exists, the body is left unchanged.
                var attrib = dnNode.Attributes.GetAttributeByAttributeTypeAndClientId(
                    Attribute.AttributeTypes.Visibility,
                    151);

                if (attrib != null)
                {
                    // Only the priority is rewritten, and the attribute stays where it is in the
                    // tree.
                    attrib.Priority = 21;
                }
            }
        }
        #endregion

        #region Migrator Overrides
        public override void Migrate(IStorageObject storageObject)
        {
            // A null object or any non-Body object makes the cast yield null, so the method
            // returns without doing anything.
            var body = storageObject as Body.Objects.Body;

            if (body == null)
            {
                return;
            }

            Migrate(body);
        }
        #endregion

        #region Singleton Pattern
        public static BodyVisibilityMigrator Instance = new BodyVisibilityMigrator();
        #endregion
    }
}
