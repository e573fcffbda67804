/*
 * Plain container pairing a picked point with the kind of object detected there; both properties
 * are freely settable and do no checks.
 */
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Dimensions.Results
{
    public class ObjectDetectionResult
    {
        private Point3d mObjectSelected;
        private ObjectTypes mObjectType;
        /// <summary>
        /// eNone is the last member, so a new result's ObjectType defaults to Face, the zero value,
        /// until it is set.
        /// </summary>
        public enum ObjectTypes
        {
            Face,
            Edge,
            Corner,
            DimensionLinear,
            DimensionRadial,
            eNone,
        }

        public Point3d ObjectSelected
        {
            get
            {
                return mObjectSelected;
            }

            set
            {
                mObjectSelected = value;
            }
        }

        public ObjectTypes ObjectType
        {
            get
            {
                return mObjectType;
            }

            set
            {
                mObjectType = value;
            }
        }
    }
}
