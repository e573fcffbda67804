// Stand-in for the modeller's object model: an annotation plane and the 3-D dimensions placed on it.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAnnotationPlane
    {
        private readonly List<StorageObjectHandle<Freeway3DADimension>> mDimensions = new List<StorageObjectHandle<Freeway3DADimension>>();

        /// <summary>The plane patch the annotations lie on.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundedPlane Location { get; set; }

        public List<StorageObjectHandle<Freeway3DADimension>> Freeway3DADimensions
        {
            get { return mDimensions; }
        }
    }
}
