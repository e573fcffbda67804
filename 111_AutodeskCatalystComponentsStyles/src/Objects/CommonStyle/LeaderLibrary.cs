using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    /// <summary>
    /// A library of functions relating to leader which include closed triangle and dot styles.
    /// </summary>
    public class LeaderLibrary
    {
        #region private method

        /// <summary>
        /// Creates the closed triangle shape leader geometry.
        /// </summary>
        private static Triangles CreateClosedTriangle(IStorageProvider provider, Vector3d dirLine, Point3d position, Vector3d planeNormal, double size, Color clr)
        {
            // Crossing twice with the plane normal projects the line direction into the plane and
            // flips its sign. The negation makes revDir point along the in-plane line direction.
            Vector3d revDir = -1 * dirLine.crossProduct(planeNormal).crossProduct(planeNormal);
            Vector3d perpend = revDir.crossProduct(planeNormal).normal();
            // tan(pi/8) is about 0.414, so with size 10 each side spreads about 4.14. That gives a
            // 45 degree tip angle.
            double halfRef = System.Math.Tan(System.Math.PI / 8) * size;
            // The base centre sits size units back from the tip, against revDir, so the tip lands
            // exactly at position.
            Point3d center = position + size * -1.0 * revDir.normal();

            Point3d p1 = center + (halfRef * perpend);
            Point3d p2 = center - (halfRef * perpend);

            // position is passed twice, so the quad collapses into one triangle with its apex at
            // the tip.
            Triangles triangle = Geometry.CreatePlane(provider, p1, position, position, p2);
            // Normals and texture coordinates are dropped, and one colour is assigned for the
            // whole shape.
            triangle.Normals = null;
            triangle.TextureCoordinates = null;
            Color[] colors = { clr };
            triangle.Colors = colors;

            return triangle;
        }

        /// <summary>
        /// Creates the dot shape leader geometry.
        /// </summary>
        private static Geometry CreateDot(IStorageProvider provider, Vector3d dirLine, Point3d position, Vector3d planeNormal, double size, Color clr)
        {
            Vector3d revDir = -1 * dirLine.crossProduct(planeNormal).crossProduct(planeNormal);
            Vector3d perpend = revDir.normal();
            // The disc centre is set back half the given size from position along the line.
            Point3d center = position - perpend * size / 2;

            // The "as" cast yields null if CreateDisc returns something other than Triangles, and
            // the next line would then throw.
            Triangles trigles = Geometry.CreateDisc(provider, center, planeNormal, size) as Triangles;

            trigles.Normals = null;
            trigles.TextureCoordinates = null;
            Color[] colors = { clr };
            trigles.Colors = colors;

            return trigles;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets a list of supported leader type.
        /// </summary>
        public static List<ArrowType> GetSupportLeadertype()
        {
            List<ArrowType> list = new List<ArrowType>();
            list.Add(ArrowType.ClosedTriangle);
            list.Add(ArrowType.Dot);

            return list;
        }

        /// <summary>
        /// Creates the leader geometry.
        /// </summary>
        /// <param name="provider">The IStorageProvider instance.</param>
        /// <param name="dir">The direction of leader.</param>
        /// <param name="position">The position of leader.</param>
        /// <param name="planeNormal">The normal information of leader and its plane.</param>
        /// <param name="size">The size of leader.</param>
        /// <param name="leaderType">The type of leader.</param>
        /// <param name="clr">The color of leader.</param>
        /// <returns>Returns the leader geometry.</returns>
        public static Geometry CreateLeader(IStorageProvider provider, Vector3d dir, Point3d position, Vector3d planeNormal, double size, ArrowType leaderType, Color clr)
        {
            // Unsupported types return null, so callers must check for null.
            if (!GetSupportLeadertype().Contains(leaderType))
                return null;

            if (leaderType == ArrowType.ClosedTriangle)
                return CreateClosedTriangle(provider, dir, position, planeNormal, size, clr);
            
            if (leaderType == ArrowType.Dot)
                return CreateDot(provider, dir, position, planeNormal, size / 2, clr);

            return null;
        }

        /// <summary>
        /// Gets the size of arrow in pixels.
        /// </summary>
        /// <returns>The size of arrow in pixels.</returns>
        public static float GetPixelSize(ArrowStyle leaderStyle)
        {
            float leaderSize = 0;
            // Sizes are in pixels. Dots are smaller at Small (4 versus 6) and Middle (7 versus 8),
            // and both are 10 at Large. Any other size gives 0.
            switch (leaderStyle.ArrowSize)
            {
                case ArrowSize.Small:
                    leaderSize = leaderStyle.ArrowType == ArrowType.Dot ? 4.0f : 6.0f;   //small size
                    break;
                case ArrowSize.Middle: 
                    leaderSize = leaderStyle.ArrowType == ArrowType.Dot ? 7.0f : 8.0f; 
                    break;
                case ArrowSize.Large:
                    leaderSize = leaderStyle.ArrowType == ArrowType.Dot ? 10.0f : 10.0f; 
                    break;
                default:
                    break;
            }

            return leaderSize;
        }

        #endregion
    }
}
