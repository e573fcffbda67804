/*
 * Links a stored graphics cache to the display node it belongs to by keeping a storage handle to
 * that node. When built directly from a node, the handle comes from that node. When built by type
 * activation, the handle is set only once Load reads it from the "Node" entry, and NodeHandle
 * returns it as stored.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Graph
{
    public class DisplayNodeGraphicsCache : StorageObject, IDisplayNodeGraphicsCache
    {

        public DisplayNodeGraphicsCache( Node node ) : base(node._StorageProvider)
        {
            mNode = node;
        }


        public DisplayNodeGraphicsCache(IRegisteredTypeActivationContext context)
            : base(context)
        {

        }

        #region IDisplayNodeGraphicsCache Implementation

        /// <summary>
        /// DisplayNode the graphics cache is for.
        /// </summary>
        public StorageObjectHandle<IStorageObject> NodeHandle
        {
            get { return mNode; }
        }

        #endregion



        public override void Save(IStorageContext context)
        {
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.LoadHandle( "Node", out mNode );
        }

        private StorageObjectHandle<IStorageObject> mNode;
    }
}
