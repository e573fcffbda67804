/*
 * Removes the dynamic-visibility attribute from the scene node cached for a stored body's
 * coalesced line lists. Storage objects that are not bodies are ignored, and nothing happens when
 * no node is cached or the attribute is absent.
 */
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Migrators
{
    public class CoalescedLineListsDynamicRemover : Migrator
    {
        public static CoalescedLineListsDynamicRemover Instance = new CoalescedLineListsDynamicRemover();

        private void Migrate(CoalescedLineLists displayNode)
        {
            Node node = displayNode.GraphicsCache as Node;
            
            if (null != node)
            {
                // The lookup matches both the visibility type and the DynamicVisibility client id,
                // so visibility attributes with other client ids stay on the node.
                Attribute dynamicVisibilityAttribute = node.Attributes.GetAttributeByAttributeTypeAndClientId(
                    Attribute.AttributeTypes.Visibility,
                    (byte)ClientId.DynamicVisibility
                    );

                if (null != dynamicVisibilityAttribute)
                {
                    node.Attributes.Remove(dynamicVisibilityAttribute);
                }
            }
        }

        public override void Migrate(IStorageObject storageObject)
        {
            Objects.Body body = storageObject as Objects.Body;
            if (null == body)
            {
                return;
            }

            Migrate(body.CoalescedLineLists);
        }
    }
}
