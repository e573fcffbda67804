/*
 * Keeps a registry of Shape objects keyed by each shape's UniqueIdentifier, and creates profiles
 * by forwarding a request to the shape registered under a given Guid. Shapes must be registered
 * before CreateShape can find them. An unknown Guid makes both CreateShape overloads return null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Shapes.Objects;
using Autodesk.Catalyst.Components.Profiles.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Shapes
{
    public class ShapeService : Service
    {
        private static Guid gUniqueIdentifier = new Guid("{C52652EB-2BF7-4bEE-AC78-59557C5B2535}");
        public static Guid gShapeServiceType = new Guid("{CA99F70E-3715-4e12-B135-4E1362842C6D}");

        /// <summary>
        /// One entry per UniqueIdentifier; the dictionary gives no ordering guarantee for the
        /// values.
        /// </summary>
        private Dictionary<Guid, Shape> mShapes;

        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeService()
            : base()
        {
            mShapes = new Dictionary<Guid, Shape>();
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Guid ServiceType
        {
            get { return gShapeServiceType; }
        }

        /// <summary>
        /// ToList builds a new list on each read, so changing it does not change the registry.
        /// </summary>
        public List<Shape> Shapes
        {
            get { return mShapes.Values.ToList<Shape>(); }
        }
        
        /// <summary>
        /// Dictionary.Add throws ArgumentException when a shape with the same identifier is already
        /// registered.
        /// </summary>
        public void RegisterShape(Shape shape)
        {
            mShapes.Add(shape.UniqueIdentifier, shape);
        }

        /// <summary>
        /// Removal is by identifier only; an identifier that is not registered is ignored without
        /// error.
        /// </summary>
        public void UnRegisterShape(Shape shape)
        {
            mShapes.Remove(shape.UniqueIdentifier);
        }
        
        public Profile CreateShape(Size boundingBox, out Size outBoundingBox, Guid shapeGuid, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Shape shape;

            if (mShapes.ContainsKey(shapeGuid) && mShapes.TryGetValue(shapeGuid, out shape))
            {
                return shape.CreateShape(boundingBox, out outBoundingBox, isCircumscribe, storageProvider);
            }
            
            // The out parameter must be assigned on every path, so an unregistered Guid yields
            // Size.Empty along with the null profile.
            outBoundingBox = Size.Empty;
            return null;
        }

        public Profile CreateShape(Object shapeInfo, Guid shapeGuid, IStorageProvider storageProvider)
        {
            Shape shape;

            if (mShapes.ContainsKey(shapeGuid) && mShapes.TryGetValue(shapeGuid, out shape))
            {
                return shape.CreateShape(shapeInfo, storageProvider);
            }

            return null;
        }
    }
}
