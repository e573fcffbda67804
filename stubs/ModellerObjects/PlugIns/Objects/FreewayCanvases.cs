// Stand-in for the modeller's object model: the canvases (images placed in the model) of a component; an image
// placed in the component is a canvas, and the images events tell of it.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCanvases : Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection, IFreewayBrowserObject
    {
        private readonly List<FreewayCanvas> mImageList = new List<FreewayCanvas>();

        public FreewayCanvases(FreewayComponent owner)
        {
            Owner = owner;
        }

        public FreewayComponent Owner { get; private set; }

        protected override Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResource NewImage(Autodesk.Catalyst.Components.Interfaces.Core.ResourceImage resource)
        {
            return new FreewayCanvas(Owner, resource);
        }

        protected override void OnAdded(Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResource image)
        {
            mImageList.Add((FreewayCanvas)image);
            Autodesk.Catalyst.Components.Framework.Objects.Application application = Owner.Application;
            Autodesk.Catalyst.Components.Model.Events.ImagesEvents events = application == null ? null : application.EventManager["Catalyst-Events-Images"] as Autodesk.Catalyst.Components.Model.Events.ImagesEvents;
            if (events != null)
                events.FireImageAdded(new Autodesk.Catalyst.Components.Model.Events.ImagesEventContext(application) { Sender = this, Document = Owner.Document, Image = image });
        }

        public List<FreewayCanvas> ImageList
        {
            get { return mImageList; }
        }

        /// <summary>Whether the canvases group is shown.</summary>
        public bool Visible { get; set; }

        public string FreewayDisplayName { get; set; }

        public bool FreewayObjectVisible { get; set; }

        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public List<IFreewayBrowserObject> BrowseableObjects()
        {
            return mImageList.ConvertAll<IFreewayBrowserObject>(c => c);
        }

        public PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath)
        {
            return new PathedObject(new List<object>(browserOccurencePath) { this });
        }

        public Dictionary<string, string> Info()
        {
            return new Dictionary<string, string>();
        }

        public BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Canvases;
        }

        public object BrowserParent()
        {
            return Owner;
        }

        public bool IsGroupNodeEmpty()
        {
            return mImageList.Count == 0;
        }
    }
}
