/*
 * Draws one colored line segment beneath the adorned object's scene group while the adorner is
 * active. OnBegin resolves the adorned object's node, builds a two-vertex line primitive, wraps it
 * in an Instance inside a new Group and attaches that group to the parent. OnEnd detaches the same
 * group. Line and Color are read only in OnBegin, so changing them later affects the next begin,
 * not the segment already drawn.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Display;

    /// <summary>
    /// Represents a simple line in 3 Space.
    /// </summary>
    public class LineAdorner : GraphicalAdorner
    {
        private LineSeg3d mLine = null;
        private Color mColor = Color.Red;
        /// <summary>
        /// The parent and the added node are remembered so that OnEnd removes exactly the group
        /// this adorner inserted.
        /// </summary>
        private Group mParentNode = null;
        private Node mOurNode = null;

        public LineAdorner(PathedObject adornedObject, LineSeg3d line)
            : base(adornedObject)
        {
            mLine = line;
        }

        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            NodePath path;
            mParentNode = GetNodeAndPathForAdornedObject(out path) as Group;
            // If the adorned object's node is not a Group, nothing is drawn and mParentNode stays
            // null, so OnEnd does nothing.
            if (mParentNode == null)
            {
                return;
            }

            Lines lines = new Lines(mParentNode._StorageProvider, LineFormat.LinesStrip);
            lines.PrimitiveCount = 1;
            // These are interleaved x, y, z floats narrowed from the segment's coordinates: the
            // start takes slots 0 to 2 and the end takes slots 3 to 5. Indices 0 and 1 then join
            // them into one segment.
            float[] vertices = {
                                       (float)(Line.start.x), (float)(Line.start.y), (float)(Line.start.z),
                                       (float)(Line.end.x), (float)(Line.end.y), (float)(Line.end.z)
                                   };
            Color[] colors ={ Color, Color };
            int[] indices = { 0, 1 };
            lines.Positions = vertices;
            lines.Indices = indices;
            lines.Colors = colors;
            Instance _instance = new Instance(lines);
            Group _group = new Group(mParentNode._StorageProvider);
            _group.AddNode(_instance);
            mParentNode.AddNode(_group);
            mOurNode = _group;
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

        public LineSeg3d Line
        {
            get
            {
                return mLine;
            }
            set
            {
                mLine = value;
            }
        }
    }
}
