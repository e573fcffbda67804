// Stand-in for the modelling framework: an image of the document's resources placed in the model
// (on a bounded plane), shown or hidden.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Core.GraphicsSystem
{
    public class Graphics2DResource
    {
        public Graphics2DResource()
        {
            Visible = true;
        }

        public Graphics2DResource(ResourceImage resource)
            : this()
        {
            Resource = resource;
        }

        public ResourceImage Resource { get; private set; }

        /// <summary>Where the image lies in the model.</summary>
        public BoundedPlane Location { get; set; }

        public bool Visible { get; set; }
    }
}
