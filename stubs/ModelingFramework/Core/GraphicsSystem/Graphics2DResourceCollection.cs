// Stand-in for the modelling framework: the images placed in a component's model.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Core.GraphicsSystem
{
    public class Graphics2DResourceCollection : IEnumerable<Graphics2DResource>
    {
        private readonly List<Graphics2DResource> mImages = new List<Graphics2DResource>();

        /// <summary>Places an image of the resources in the model; the resource counts the use.</summary>
        public Graphics2DResource Add(ResourceImage resource)
        {
            Graphics2DResource image = NewImage(resource);
            resource.AddRef();
            mImages.Add(image);
            OnAdded(image);
            return image;
        }

        /// <summary>The image a collection of this kind places (a model's own kind of image).</summary>
        protected virtual Graphics2DResource NewImage(ResourceImage resource)
        {
            return new Graphics2DResource(resource);
        }

        /// <summary>The image is placed.</summary>
        protected virtual void OnAdded(Graphics2DResource image)
        {
        }

        public IEnumerator<Graphics2DResource> GetEnumerator()
        {
            return mImages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
