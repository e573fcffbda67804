namespace Autodesk.Catalyst.Components.Body.Migrators
{
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;

    using Autodesk.Catalyst.Components.Body.Objects;

    /// <summary>
    /// Populates the Instantiatable ObjectId on the graphics, so element
    /// queries work on older documents saved before the change to
    /// persist the ObjectId for Instantiatable graphics objects.
    /// </summary>
    public class BodyObjectIdMigrator : Migrator
    {
        /// <summary>
        /// The available instance of the migrator (no need to have more than one unless
        /// the migrator keeps sate or is customized).
        /// </summary>
        public static BodyObjectIdMigrator Instance = new BodyObjectIdMigrator();

        /// <summary>
        /// Populates the Instantiatable ObjectId on the graphics, so element
        /// queries work on older documents saved before the change to
        /// persist the ObjectId for Instantiatable graphics objects.
        /// </summary>
        /// <param name="storageObject">The model object to migrate.</param>
        public override void Migrate(IStorageObject storageObject)
        {
            // Get the graphics
            // Check if it's already set
            // Set it
            IDisplayNode displayNode = storageObject as IDisplayNode;
            // Objects that are not display nodes, or whose graphics cache is not a Group, are left
            // untouched.
            if (null != displayNode)
            {
                Group g = displayNode.GraphicsCache as Group;
                if (null != g)
                {
                    // An id that is already set is kept, so running the migrator again on the same
                    // object does not replace it.
                    if (null == g.InstantiatableObjectId)
                    {
                        g.InstantiatableObjectId = new BodiesObjectId(storageObject.StorageProvider);
                    }
                }
            }
        }
    }
}
