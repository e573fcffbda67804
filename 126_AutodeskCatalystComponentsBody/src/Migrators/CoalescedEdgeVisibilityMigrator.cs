using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Migrators
{
    /// <summary>
    /// Migrate bodies to use coalesced edge visibility instead of an explcit
    /// coalesced edge node. NOTE: This migration MUST be run before the Coalesced
    /// Line List migration!
    /// </summary>
    public class CoalescedEdgeVisibilityMigrator : Autodesk.Catalyst.Components.Interfaces.Framework.Migrator
    {
        /// <summary>
        /// The instance of this class.
        /// </summary>
        public static CoalescedEdgeVisibilityMigrator Instance = new CoalescedEdgeVisibilityMigrator();

        /// <summary>
        /// The default contstructor.
        /// </summary>
        public CoalescedEdgeVisibilityMigrator()
            : base()
        {
        }

        /// <summary>
        /// Override to handle migration.
        /// </summary>
        /// <param name="storageObject"></param>
        public override void Migrate(IStorageObject storageObject)
        {
            // Only Body objects are migrated. Any other storage object passes through untouched.
            Objects.Body body = storageObject as Objects.Body;
                
            if (null == body)
            {
                return;
            }
            
            // The graphics cache may not be a Group. In that case bodyNode is null and is passed
            // on as null.
            Group bodyNode = body.GraphicsCache as Group;
            
            // Existing states are cleared first, so that AdjustBodyStates does not stack a second
            // set of visibility, selectability and disabled attributes on top of old ones.
            Graphics.CoalescedLineListsGraphicsFactory.Instance.ClearBodyStates(body);
            Graphics.CoalescedLineListsGraphicsFactory.Instance.AdjustBodyStates(body, bodyNode);
        }
    }
}
