using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Migrators
{
    /// <summary>
    /// Migrate bodies to be explicitly transient. NOTE: This migration MUST be run 
    /// after the Coalesced Edge Visibility migration!
    /// </summary>
    public class CoalescedLineListsDynamicMigrator : Autodesk.Catalyst.Components.Interfaces.Framework.Migrator
    {
        /// <summary>
        /// Client id of the body attributes.
        /// </summary>
        private const byte BodyImplClient = 128;

        /// <summary>
        /// The instance of this class.
        /// </summary>
        public static CoalescedLineListsDynamicMigrator Instance = new CoalescedLineListsDynamicMigrator();

        /// <summary>
        /// The default contstructor.
        /// </summary>
        public CoalescedLineListsDynamicMigrator()
            : base()
        {
        }
        
        /// <summary>
        /// Marks a coalesced line list node as transient.
        /// </summary>
        private void Migrate(Objects.CoalescedLineLists displayNode)
        {
            // A display node with no cached scene Node is left alone.
            Autodesk.Catalyst.Components.Display.Scene.Node node = displayNode.GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node;

            if (node != null)
            {
                // Marks the node Transient under the body client id. This relies on the edge
                // visibility migration having already reset the states.
                node.Attributes.SetLongevity(LongevityAttribute.Durations.Temporary, BodyImplClient);
            }
        }
        
        /// <summary>
        /// Override to handle migration.
        /// </summary>
        /// <param name="storageObject"></param>
        public override void Migrate(IStorageObject storageObject)
        {
            Objects.Body body = storageObject as Objects.Body;
                
            if (null == body)
            {
                return;
            }
            
            // Runs for every Body, whether or not it has coalesced line lists.
            Migrate(body.CoalescedLineLists);
        }
    }
}
