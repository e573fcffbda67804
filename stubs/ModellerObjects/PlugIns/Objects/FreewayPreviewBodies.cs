// Stand-in for the modeller's object model: the bodies shown as a preview of a request's result.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPreviewBodies : Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode
    {
        private readonly System.Collections.Generic.List<object> mBodies = new System.Collections.Generic.List<object>();

        public FreewayPreviewBodies()
        {
        }

        /// <summary>A preview for the bodies of the storage object (a component's bodies).</summary>
        public FreewayPreviewBodies(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject bodies)
        {
            Source = bodies;
        }

        /// <summary>The bodies the preview was made for.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject Source { get; private set; }

        /// <summary>The preview bodies made.</summary>
        public int Count
        {
            get { return mBodies.Count; }
        }

        public void Add(object body)
        {
            mBodies.Add(body);
        }

        /// <summary>Lets go of the preview bodies.</summary>
        public void DeleteBodies()
        {
            mBodies.Clear();
        }

        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject GraphicsCache { get; set; }

        /// <summary>The factory of the preview's scene node (the display is the host's; none here).</summary>
        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return null; }
        }

        /// <summary>The preview bodies shown (added and removed one by one).</summary>
        public System.Collections.Generic.List<object> Target
        {
            get { return mBodies; }
        }
    }
}
