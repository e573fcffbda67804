// Stand-in for the modeller's object model: a canvas (an image placed in the model) of a component.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCanvas : Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResource, IFreewayBrowserObject
    {
        public FreewayCanvas(FreewayComponent componentDefinition, Autodesk.Catalyst.Components.Interfaces.Core.ResourceImage resource)
            : base(resource)
        {
            ComponentDefinition = componentDefinition;
        }

        public FreewayComponent ComponentDefinition { get; private set; }

        public Autodesk.Catalyst.Components.Model.Objects.ModelDocument Document
        {
            get { return ComponentDefinition == null ? null : ComponentDefinition.Document; }
        }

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
            return new List<IFreewayBrowserObject>();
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
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Canvas;
        }

        public object BrowserParent()
        {
            return ComponentDefinition == null ? null : ComponentDefinition.Images;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
    }
}
