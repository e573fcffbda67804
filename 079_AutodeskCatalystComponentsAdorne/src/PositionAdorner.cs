/*
 * Marks a point in space with a small colored sphere placed under the adorned object's scene group
 * while the adorner is active. OnBegin builds the sphere and gives its group a material, a
 * translation and a pixel scaling attribute, then attaches the group to the parent group. OnEnd
 * detaches that group. Position and Color are read only in OnBegin.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public class PositionAdorner : GraphicalAdorner
    {
        private Point3d mPosition = Point3d.kOrigin;
        private Color mColor = Color.Red;
        private Group mParentNode = null;
        private Node mOurNode = null;

        public PositionAdorner(PathedObject adornedObject, Point3d point)
            : base(adornedObject)
        {
            mPosition = point;
        }

        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            NodePath path;
            mParentNode = GetNodeAndPathForAdornedObject(out path) as Group;
            // If the node is missing or is not a Group, nothing is added, and OnEnd then has
            // nothing to remove.
            if (mParentNode == null)
            {
                return;
            }

            // The sphere is built at the origin with radius 0.5. Its placement comes from the
            // group's transform rather than from its geometry.
            Geometry sphere = Geometry.CreateSphere(mParentNode._StorageProvider, Point3d.kOrigin, 0.5);
            Instance instance = new Instance(sphere);
            Group group = new Group(mParentNode._StorageProvider);
            group.AddNode(instance);
            StdMaterial material = new StdMaterial(mParentNode._StorageProvider);
            // The same color goes into the diffuse, specular, ambient and emissive channels.
            material.DiffuseColor = Color;
            material.SpecularColor = Color;
            material.AmbientColor = Color;
            material.EmissiveColor = Color;
            AppearanceAttribute appearance = new AppearanceAttribute(material);
            // The transform is identity plus a translation only: a Position of (1, 2, 3) moves the
            // sphere's center from the origin to (1, 2, 3), with no rotation or scale.
            Matrix3d transform = Matrix3d.Identity;
            transform.setTranslation(Position);
            TransformAttribute transformAttribute = new TransformAttribute(transform);
            PixelScalingAttribute pixelScalingAttribute = new Display.Attributes.PixelScalingAttribute(8.0f);
            group.Attributes.Add(transformAttribute);
            group.Attributes.Add(appearance);
            group.Attributes.Add(pixelScalingAttribute);
            mParentNode.AddNode(group);
            // The group, not the instance, is remembered, so OnEnd removes the sphere together
            // with its attributes.
            mOurNode = group;
        }

        protected override void OnEnd(Framework.Objects.Adorners adorners)
        {
            if (mParentNode != null)
            {
                mParentNode.RemoveNode(mOurNode);
                mParentNode = null;
                mOurNode = null;
            }
        }

        public Color Color
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
            }
        }

        public Point3d Position
        {
            get
            {
                return mPosition;
            }
            set
            {
                mPosition = value;
            }
        }
    }
}
