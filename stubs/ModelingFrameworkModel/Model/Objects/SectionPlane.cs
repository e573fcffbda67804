// Stand-in for the modelling framework's model layer: a section plane of a component (where it cuts,
// which way, which side is kept).
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class SectionPlane : StorageObject
    {
        protected SectionPlane()
            : base(StorageObjectStates.NotDeleted)
        {
        }

        protected SectionPlane(IStorageProvider storageProvider)
            : base(storageProvider)
        {
        }

        public Point3d Position { get; set; }

        public Vector3d Normal { get; set; }

        /// <summary>Whether the kept side is the one the normal points away from.</summary>
        public bool Flipped { get; set; }
    }
}
