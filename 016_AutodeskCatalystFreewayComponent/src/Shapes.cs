/*
 * Builds the flat 2D geometry and display-list items that draw a browser's nodes: filled and
 * outlined boxes, framed node boxes, rounded caps, a left arrow, insertion bars and knockout
 * masks, all at z = 0. Each shape method fills a Triangles or Lines object with a float array of
 * x, y, z triples, an index list, a primitive count and colors, taking storage from
 * GlobalStorageProvider.Instance. Box2D chooses between InnerArea and BoxWithOutline, both of
 * which get their fill corner colors from SetVertexColors, and the cap methods go through Arc2D
 * into CircularSector2D. Highlighter, Underliner, Overliner and KnockOutRect wrap geometry in a
 * DisplayListItem carrying a fresh set from BrowserDisplayAttributes. The color properties and
 * TransparentColor provide a fixed palette and alpha scaling.
 */
using System;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Margins = Autodesk.Catalyst.Components.Framework.Objects.Margins;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Holds no state apart from the constant extrawidth. Coordinates come from System.Drawing
    /// rectangles, where Top is the smaller y for a positive height, so the quads below list their
    /// corners as top-left, bottom-left, bottom-right, top-right.
    /// </summary>
    public static class Shapes
    {

        //------------------------------------------------------
        #region Rectangle

        public static Triangles Box2D(Rectangle rect, Color fillcolor, Color outlinecolor)
        {
            // Passing Color.Empty and Fade.None makes the fill uniform; the fade color is then
            // never read, because SetVertexColors only uses it in the four directional cases.
            return Box2D(rect,fillcolor,outlinecolor,Color.Empty, Fade.None);
        }

        /// <summary>
        /// The outline is drawn only when outlinecolor differs from Color.Empty; otherwise the
        /// result is just the fill quad. In both branches that quad is inset 1 pixel from rect, so
        /// an outline can sit on the rect's edge pixels.
        /// </summary>
        public static Triangles Box2D(Rectangle rect, Color fillcolor, Color outlinecolor, Color fadecolor, Fade fadedirection)
        {

            if (outlinecolor == Color.Empty)
                return InnerArea(rect,fillcolor,fadecolor,fadedirection);

            return BoxWithOutline(rect, fillcolor, outlinecolor, fadecolor, fadedirection);
        }

        /// <summary>
        /// Names which side of the fill quad takes fadecolor; the opposite side keeps fillcolor.
        /// </summary>
        public enum Fade { Top, Bottom, Left, Right, None };

        /// <summary>
        /// One quad inset by 1 on every side, e.g. rect (10, 20, 100, 30) gives corners from (11,
        /// 21) to (109, 49). The vertex order is the one SetVertexColors assumes, and indices 0,1,2
        /// and 0,2,3 split the quad along its top-left to bottom-right diagonal.
        /// </summary>
        internal static Triangles InnerArea(Rectangle rect, Color fillcolor, Color fadecolor, Fade fadedirection)
        {
            var tri = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.Dynamic3);

            tri.Positions = new float[] {
                                        rect.Left + 1, rect.Top + 1, 0,
                                        rect.Left + 1, rect.Bottom - 1, 0,
                                        rect.Right - 1, rect.Bottom - 1, 0,
                                        rect.Right - 1, rect.Top + 1, 0
                                    };
            tri.PrimitiveCount = 2;
            tri.Indices = new int[] { 0, 1, 2, 0, 2, 3 };

            tri.Colors = SetVertexColors(fillcolor, fadecolor, fadedirection);
            return tri;

        }

        /// <summary>
        /// Twenty vertices: 0 to 3 are the inset fill quad and 4 to 19 are four 1-pixel strips on
        /// the rect's left, bottom, right and top edges, each drawn as two triangles, for ten
        /// triangles in all.
        /// </summary>
        internal static Triangles BoxWithOutline(Rectangle rect, Color fillcolor, Color outlinecolor, Color fadecolor, Fade fadedirection)
        {
            var tri = new Triangles(GlobalStorageProvider.Instance,TriangleFormat.Dynamic3);
            // 60 floats hold 20 vertices of x, y, z.
            float[] floats = new float[60];
            int index = 0;
            // Without a fill color the first four vertices stay at zero, so triangles 0 and 1
            // collapse to a point at the origin and the outline indices do not shift.
            if (fillcolor != Color.Empty)
            {
#region Fill Colored Box
                floats[index++] = rect.Left + 1;
                floats[index++] = rect.Top + 1;
                floats[index++] = 0;

                floats[index++] = rect.Left + 1;
                floats[index++] = rect.Bottom - 1;
                floats[index++] = 0;

                floats[index++] = rect.Right - 1;
                floats[index++] = rect.Bottom - 1;
                floats[index++] = 0;

                floats[index++] = rect.Right - 1;
                floats[index++] = rect.Top + 1;
                floats[index++] = 0;

#endregion
            }
            // Resets to the outline's fixed start at vertex 4, so its place in the array, and the
            // index list below, do not depend on whether the fill was written.
            index = 12;

            // Left strip: x from Left to Left + 1 over the full height; for rect (10, 20, 100, 30)
            // that is x 10 to 11, y 20 to 50.
            floats[index++] = rect.Left;
            floats[index++] = rect.Top;
            floats[index++] = 0;

            floats[index++] = rect.Left;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Left + 1;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Left + 1;
            floats[index++] = rect.Top;
            floats[index++] = 0;

            // Bottom strip: y from Bottom - 1 to Bottom across the full width.
            floats[index++] = rect.Left;
            floats[index++] = rect.Bottom - 1;
            floats[index++] = 0;

            floats[index++] = rect.Left;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Bottom - 1;
            floats[index++] = 0;

            // Right strip: x from Right - 1 to Right over the full height.
            floats[index++] = rect.Right - 1;
            floats[index++] = rect.Top;
            floats[index++] = 0;

            floats[index++] = rect.Right - 1;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Bottom;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Top;
            floats[index++] = 0;


            // Top strip: y from Top to Top + 1 across the full width; the strips overlap at the
            // four corner pixels.
            floats[index++] = rect.Left;
            floats[index++] = rect.Top;
            floats[index++] = 0;

            floats[index++] = rect.Left;
            floats[index++] = rect.Top + 1;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Top + 1;
            floats[index++] = 0;

            floats[index++] = rect.Right;
            floats[index++] = rect.Top;
            floats[index++] = 0;

            tri.Positions = floats;
            tri.PrimitiveCount = 10;
            tri.Indices = new int[] {                                    0, 1, 2, 0, 2, 3,
                                        4, 5, 6, 4, 6, 7,
                                        8, 9, 10, 8, 10, 11,
                                        12, 13, 14, 12, 14, 15,
                                        16, 17, 18, 16, 18, 19 }; 

            // Only the fill's four corners take colors from the fade logic; entries 4 to 19 all
            // take outlinecolor, so the outline is never faded.
            var colors = SetVertexColors(fillcolor,fadecolor,fadedirection);

            Color[] cols = new Color[20];
            cols[0] = colors[0];
            cols[1] = colors[1];
            cols[2] = colors[2];
            cols[3] = colors[3];
            for (int i = 4; i < 20; i++)
            {
                cols[i] = outlinecolor;
            }
            tri.Colors = cols;
            return tri;
        }

        /// <summary>
        /// Returns one color per fill-quad corner in the order top-left, bottom-left, bottom-right,
        /// top-right, and the chosen side's two corners get fadecolor; e.g. Fade.Left sets entries
        /// 0 and 1. A value outside the enum falls into default and behaves like Fade.None.
        /// </summary>
        internal static Color[] SetVertexColors(Color fillcolor, Color fadecolor, Fade fadedirection)
        {
            Color[] colors = new Color[4];
            switch (fadedirection)
            {
                case Fade.Top:
                    colors[0] = fadecolor;
                    colors[1] = fillcolor;
                    colors[2] = fillcolor;
                    colors[3] = fadecolor;
                    break;

                case Fade.Bottom:
                    colors[0] = fillcolor;
                    colors[1] = fadecolor;
                    colors[2] = fadecolor;
                    colors[3] = fillcolor;
                    break;

                case Fade.Left:
                    colors[0] = fadecolor;
                    colors[1] = fadecolor;
                    colors[2] = fillcolor;
                    colors[3] = fillcolor;
                    break;

                case Fade.Right:
                    colors[0] = fillcolor;
                    colors[1] = fillcolor;
                    colors[2] = fadecolor;
                    colors[3] = fadecolor;
                    break;

                case Fade.None:
                    colors[0] = fillcolor;
                    colors[1] = fillcolor;
                    colors[2] = fillcolor;
                    colors[3] = fillcolor;
                    break;

                default:
                    colors[0] = fillcolor;
                    colors[1] = fillcolor;
                    colors[2] = fillcolor;
                    colors[3] = fillcolor;
                    break;
            }
            return colors;
        }


        /// <summary>
        /// Draws a node box as three nested layers inside frame: a fill quad inset 2 pixels, a
        /// 1-pixel inner ring in innerlinecolor around it and a 1-pixel outer ring in
        /// outerlinecolor on frame's own edge pixels. Example: frame (0, 0, 20, 10) gives a fill
        /// from (2, 2) to (18, 8), inner strips at x 1 to 2 and 18 to 19, and outer strips at x 0
        /// to 1 and 19 to 20. Neither ring covers its own corner pixel, e.g. (1, 1) and (0, 0)
        /// above.
        /// </summary>
        public static Triangles NodeFrameBox(Rectangle frame, Color fillcolor, Color innerlinecolor, Color outerlinecolor)
        {
            var tri = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.Dynamic3);
            // 36 vertices: 4 for the fill, 16 for the inner ring (four strips of four) and 16 for
            // the outer ring, drawn by the index list as 18 triangles.
            int numberofverticies = 36;
            int verticiestimes3 = numberofverticies * 3;
            float[] floats = new float[verticiestimes3];

            Color[] colors = new Color[verticiestimes3];

            // r1 is frame shrunk by 2 on each side. Every vertex below is placed relative to r1,
            // so the outer ring lands back on frame's edges: r1.Left - 2 equals frame.Left and
            // r1.Right + 2 equals frame.Right.
            Rectangle r1 = new Rectangle(frame.Left + 2,
                                        frame.Top + 2,
                                        frame.Width - 4,
                                        frame.Height - 4);

            floats[0] = r1.Left;
            floats[1] = r1.Top;
            floats[2] = 0;

            floats[3] = r1.Left;
            floats[4] = r1.Bottom;
            floats[5] = 0;

            floats[6] = r1.Right;
            floats[7] = r1.Bottom;
            floats[8] = 0;

            floats[9] = r1.Right;
            floats[10] = r1.Top;
            floats[11] = 0;

            for (int i = 0; i < 4; i++)
			{
                colors[i] = fillcolor;
			}

            // Inner ring strips hug r1 from outside, left at x r1.Left - 1 to r1.Left, then
            // bottom, right and top, each spanning only r1's own length.
            floats[12] = r1.Left-1;
            floats[13] = r1.Top;
            floats[14] = 0;

            floats[15] = r1.Left - 1;
            floats[16] = r1.Bottom;
            floats[17] = 0;

            floats[18] = r1.Left;
            floats[19] = r1.Bottom;
            floats[20] = 0;

            floats[21] = r1.Left;
            floats[22] = r1.Top;
            floats[23] = 0;



            floats[24] = r1.Left;
            floats[25] = r1.Bottom;
            floats[26] = 0;

            floats[27] = r1.Left;
            floats[28] = r1.Bottom + 1;
            floats[29] = 0;

            floats[30] = r1.Right;
            floats[31] = r1.Bottom + 1;
            floats[32] = 0;

            floats[33] = r1.Right;
            floats[34] = r1.Bottom;
            floats[35] = 0;

            floats[36] = r1.Right;
            floats[37] = r1.Top;
            floats[38] = 0;

            floats[39] = r1.Right;
            floats[40] = r1.Bottom;
            floats[41] = 0;

            floats[42] = r1.Right+1;
            floats[43] = r1.Bottom;
            floats[44] = 0;

            floats[45] = r1.Right+1;
            floats[46] = r1.Top;
            floats[47] = 0;

            floats[48] = r1.Left;
            floats[49] = r1.Top-1;
            floats[50] = 0;

            floats[51] = r1.Left;
            floats[52] = r1.Top;
            floats[53] = 0;

            floats[54] = r1.Right;
            floats[55] = r1.Top;
            floats[56] = 0;

            floats[57] = r1.Right;
            floats[58] = r1.Top-1;
            floats[59] = 0;


            // Colors are indexed per vertex, so the inner ring's vertices 4 to 19 share
            // innerlinecolor.
            for (int i = 4; i < 20; i++)
            {
                colors[i] = innerlinecolor;
            }

            // Outer ring, one pixel further out: its left and right strips span r1.Top - 1 to
            // r1.Bottom + 1, and its top and bottom strips span r1.Left - 1 to r1.Right + 1, so
            // each is two pixels longer than the matching inner strip.
            floats[60 + 0] = r1.Left-2;
            floats[60 + 1] = r1.Top-1;
            floats[60 + 2] = 0;

            floats[60 + 3] = r1.Left-2;
            floats[60 + 4] = r1.Bottom+1;
            floats[60 + 5] = 0;

            floats[60 + 6] = r1.Left-1;
            floats[60 + 7] = r1.Bottom+1;
            floats[60 + 8] = 0;

            floats[60 + 9] = r1.Left-1;
            floats[60 + 10] = r1.Top-1;
            floats[60 + 11] = 0;


            floats[60 + 12] = r1.Left-1;
            floats[60 + 13] = r1.Bottom + 1;
            floats[60 + 14] = 0;

            floats[60 + 15] = r1.Left-1;
            floats[60 + 16] = r1.Bottom + 2;
            floats[60 + 17] = 0;

            floats[60 + 18] = r1.Right+1;
            floats[60 + 19] = r1.Bottom + 2;
            floats[60 + 20] = 0;

            floats[60 + 21] = r1.Right+1;
            floats[60 + 22] = r1.Bottom + 1;
            floats[60 + 23] = 0;


            floats[60 + 24] = r1.Right + 1;
            floats[60 + 25] = r1.Top - 1;
            floats[60 + 26] = 0;

            floats[60 + 27] = r1.Right + 1;
            floats[60 + 28] = r1.Bottom + 1;
            floats[60 + 29] = 0;

            floats[60 + 30] = r1.Right + 2;
            floats[60 + 31] = r1.Bottom + 1;
            floats[60 + 32] = 0;

            floats[60 + 33] = r1.Right + 2;
            floats[60 + 34] = r1.Top - 1;
            floats[60 + 35] = 0;


            floats[60 + 36] = r1.Left - 1;
            floats[60 + 37] = r1.Top - 2;
            floats[60 + 38] = 0;

            floats[60 + 39] = r1.Left - 1;
            floats[60 + 40] = r1.Top - 1;
            floats[60 + 41] = 0;

            floats[60 + 42] = r1.Right + 1;
            floats[60 + 43] = r1.Top - 1;
            floats[60 + 44] = 0;

            floats[60 + 45] = r1.Right + 1;
            floats[60 + 46] = r1.Top - 2;
            floats[60 + 47] = 0;

            // Vertices 20 to 35, the outer ring, take outerlinecolor.
            for (int i = 20; i < numberofverticies; i++)
            {
                colors[i] = outerlinecolor;
            }

            tri.Positions = floats;
            tri.PrimitiveCount = 18;
            tri.Indices = new int[] {                                    0, 1, 2, 0, 2, 3,
                                        4, 5, 6, 4, 6, 7,
                                        8, 9, 10, 8, 10, 11,
                                        12, 13, 14, 12, 14 ,15,
                                        16,17,18,16,18,19,
                                        20,21,22,20,22,23,
                                        24,25,26,24,26,27,
                                        28,29,30,28,30,31,
                                        32,33,34,32,34,35}; ;

            tri.Colors = colors;
            return tri;
        }

        #endregion 

        //------------------------------------------------------
        #region Line

        public static Lines Line2D(Point p1, Point p2, Color color)
        {
            // A single segment from p1 to p2 at z = 0, with indices 0 and 1 and one entry in
            // Colors.
            var lin = new Lines(GlobalStorageProvider.Instance, LineFormat.DynamicPos3Lines2Col4);
            lin.Positions = new float[] { p1.X, p1.Y, 0, p2.X, p2.Y, 0 };
            lin.Indices = new int[] { 0, 1 };
            lin.PrimitiveCount = 1;
            lin.Colors = new Color[] { color };
            return lin;
        }

        #endregion

        //------------------------------------------------------
        #region Arc and Circular Sector


        public static Triangles LeftRoundedCap(Rectangle rect, Color fillcolor, Color outlinecolor)
        {
            // The cap is a half disc to the left of the vertical line x = Left + 1, centred on the
            // rect's vertical midpoint; dividing by 2f keeps the half pixel for odd heights.
            Point2d center = new Point2d(rect.Left + 1,
                rect.Top + rect.Height / 2f);
            // p1 lies straight below the centre and p2 straight above, so Arc2D gets a start angle
            // of pi/2 and an end of -pi/2 and sweeps pi through angles whose cosine is not
            // positive, the left side. The radius comes from p1 alone, so it is Height / 2 - 1;
            // e.g. Height 20 gives radius 9.
            Point2d p1 = new Point2d(rect.Left + 1,
                                     rect.Bottom - 1);

            Point2d p2 = new Point2d(rect.Left + 1,
                                        rect.Top);

            // Six steps of pi/6 give 7 rim points and 6 triangles.
            int ticks = 6;

            return Arc2D(center, p1, p2, ticks, fillcolor);
        }

        public static Triangles RightRoundedCap(Rectangle rect, Color fillcolor, Color outlinecolor)
        {
            // Mirrors LeftRoundedCap at x = Right - 1, but here p1 is the top point, so the sweep
            // runs from -pi/2 up to pi/2 over the right side. The radius, taken from p1, is the
            // full Height / 2; e.g. Height 20 gives radius 10.
            Point2d center = new Point2d(rect.Right - 1,
               rect.Top + rect.Height / 2f);
            Point2d p2 = new Point2d(rect.Right - 1,
                                     rect.Bottom - 1);

            Point2d p1 = new Point2d(rect.Right - 1,
                                        rect.Top);
            int ticks = 6;

            return Arc2D(center,p1,p2,ticks,fillcolor);
        }


        /// <summary>
        /// Turns the two points into angles with Atan2, in radians from -pi to pi measured from the
        /// +x axis. The radius comes from p1 alone, so p2 only fixes the end angle.
        /// </summary>
        public static Triangles Arc2D(Point2d center, Point2d p1, Point2d p2, int ticks, Color fillcolor)
        {
            var start =  Math.Atan2((float)(p1.y - center.y), (float)(p1.x - center.x));
            var end = Math.Atan2((float)(p2.y - center.y), (float)(p2.x - center.x));
            var radius = Math.Sqrt(Math.Pow(p1.x - center.x, 2) + Math.Pow(p1.y - center.y, 2));

            return CircularSector2D(center, radius, start, end, ticks, fillcolor);
        }


        /// <summary>
        /// Builds a triangle fan: vertex 0 is the centre, and vertices 1 to ticks + 1 lie on the
        /// circle at start, start + step, up to start + ticks * step. The sweep always turns toward
        /// increasing angle by |end - start|, whatever the sign of end - start, so the order of
        /// start and end decides which side is drawn. Example: start -pi/2, end pi/2 and ticks 6
        /// give rim points every 30 degrees from -90 to 90.
        /// </summary>
        public static Triangles CircularSector2D(Point2d center, double radius, double start, double end, int ticks, Color fillcolor)
        {
            Triangles tri = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.Dynamic3);
            // ticks + 2 vertices of three floats each, the centre plus ticks + 1 rim points, so
            // the last rim point lands on the end of the sweep.
            int verticiestimes3 = 3 * (ticks + 2);
            float[] floats = new float[verticiestimes3];

            int[] indicies = new int[3 * ticks];
            double current = 0;
            // ticks must be positive; with 0 the index array is empty and the first writes to it
            // throw IndexOutOfRangeException.
            double step = Math.Abs(end - start) / ticks;

            floats[0] = (float)center.x;
            floats[1] = (float)center.y;
            floats[2] = 0;


            floats[5] = 0;
            int j = 0;
            for (int i = 1; i < ticks + 2; i++)
            {
                j = i * 3;
                floats[j + 0] = (float)(Math.Cos(start + current) * radius + center.x);
                floats[j + 1] = (float)(Math.Sin(start + current) * radius + center.y);
                floats[j + 2] = 0;
                current += step;
            }

            indicies[0] = 0;
            indicies[1] = 1;

            // Triangle i is (centre, rim i, rim i + 1), so consecutive triangles share an edge and
            // together cover the sector.
            for (int i = 0; i < ticks; i++)
            {
                indicies[3 * i] = 0;
                indicies[3 * i + 1] = i + 1;
                indicies[3 * i + 2] = i + 2;
            }

            tri.Positions = floats;
            tri.PrimitiveCount = ticks;
            tri.Indices = indicies;
            Color[] colors = new Color[verticiestimes3];

            for (var i = 0; i < verticiestimes3; i++)
            {
                colors[i] = fillcolor;
            }

            tri.Colors = colors;
            return tri;
        }

        #endregion

        //------------------------------------------------------
        #region Arrow

        public static Triangles LeftArrow(Point2d center, float length, Color fillcolor)
        {
            // Two triangles share the edge from the tip to the centre. The tip is at (x - length,
            // y), and the other points are the centre and the points length above and below it,
            // giving a left-pointing triangle length wide and 2 * length tall, whose base is the
            // vertical line through center.
            var tri = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.Dynamic3);
            int verticiestimes3 = 12;

            float[] floats = new float[12];

            floats[0] = (float)center.x-length;
            floats[1] = (float)center.y;
            floats[2] = 0;

            floats[3] = (float)center.x;
            floats[4] = (float)center.y;
            floats[5] = 0;

            floats[6] = (float)center.x;
            floats[7] = (float)center.y-length;
            floats[8] = 0;

            floats[9] = (float)center.x;
            floats[10] = (float)center.y+length;
            floats[11] = 0;

            tri.Positions = floats;
            tri.PrimitiveCount = 2;
            tri.Indices = new int[] { 0,1,2, 0,1,3 };
            Color[] colors = new Color[verticiestimes3];

            for (var i = 0; i < verticiestimes3; i++)
            {
                colors[i] = fillcolor;
            }

            tri.Colors = colors;
            return tri;
        }

        #endregion arrow

        //------------------------------------------------------
        #region InsertionBar

        static readonly int extrawidth = 20;

        /// <summary>
        /// Draws a horizontal bar with flared ends. Vertices 0 to 3 are the body from Left + 5 to
        /// Right - 5, and 4 to 7 stand at Left and Right, reaching 5 pixels above Top and below
        /// Bottom. Triangles 0,4,5 and 0,5,1 join the body's left edge to the tall left end at x =
        /// Left, and the last two triangles reach x = Right through vertices 2, 3, 6 and 7. With
        /// the 3-pixel rects from Underliner the body is 3 tall and each end 13 tall.
        /// </summary>
        private static Triangles InsertionBar(Rectangle rect, Color fillcolor)
        {
            var tri = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.Dynamic3);
            float[] floats = new float[24];

            floats[0] = rect.Left + 5;
            floats[1] = rect.Top;
            floats[2] = 0;

            floats[3] = rect.Left + 5;
            floats[4] = rect.Bottom;
            floats[5] = 0;

            floats[6] = rect.Right - 5;
            floats[7] = rect.Bottom;
            floats[8] = 0;

            floats[9] = rect.Right - 5;
            floats[10] = rect.Top;
            floats[11] = 0;

            floats[12] = rect.Left;
            floats[13] = rect.Top - 5;
            floats[14] = 0;

            floats[15] = rect.Left;
            floats[16] = rect.Bottom + 5;
            floats[17] = 0;

            floats[18] = rect.Right;
            floats[19] = rect.Top - 5;
            floats[20] = 0;

            floats[21] = rect.Right;
            floats[22] = rect.Bottom + 5;
            floats[23] = 0;

            tri.Positions = floats;
            tri.PrimitiveCount = 6;
            tri.Indices = new int[] {                  0,1,2, 
                                                       0, 2, 3,
                                                       0,4,5, 
                                                       0, 5, 1,                    
                                                       3,2,6, 
                                                       3, 6, 7};
            Color[] cols = new Color[24];

            for (int i = 0; i < 24; i++)
            {
                cols[i] = fillcolor;
            }
            tri.Colors = cols;
            return tri;
        }

 
        #endregion InsertionBar

        //---------------------------------------------------------
        #region Color Helpers

        public static Color TransparentColor(Color c, int t)
        {
            // t is a transparency percentage: 0 keeps the alpha, 50 halves it and 80 leaves 20
            // percent. Values outside 0 to 100 can push the alpha outside 0 to 255, which
            // Color.FromArgb rejects with an ArgumentException.
            var o = (100 - t) / 100f;
            return TransparentColor(c, o);
        }

        /// <summary>
        /// Unlike the int overload, o is the fraction of alpha kept, so TransparentColor(c, 0.8f)
        /// keeps 80 percent while TransparentColor(c, 80) keeps 20 percent. RGB is copied and the
        /// alpha truncates: 254 times 0.5 gives 127.
        /// </summary>
        public static Color TransparentColor(Color c, float o)
        {
            return Color.FromArgb((int)(c.A * o), (int)c.R, (int)c.G, (int)c.B);
        }

        public static Color NodeBackgroundColor
        {
            get
            {
                return Color.FromArgb(254, 0x5a, 0x5a, 0x5a);
            }
        }

        public static Color PreSelectedBackgroundColor
        {
            get
            {
                Color blue = Color.FromArgb(254, 0x90, 0x90, 0x90);
                // A factor of 1 leaves the alpha at 254, so the result has the same ARGB as the
                // color built on the line above.
                return TransparentColor(blue, 1f);
            }
        }

        public static Color ActivatedBackgroundColor
        {
            get
            {

                // FromArgb(alpha, baseColor) keeps ActiveObjectColor's RGB and replaces its alpha
                // of 255 with 254.
                return Color.FromArgb(254, ActiveObjectColor);
            }
        }

        public static Color SelectedBackgroundColor
        {
            get
            {
                return Color.FromArgb(254, 128, 255, 128);
            }
        }

        public static Color ActiveObjectColor
        {
            get
            {
                return Color.FromArgb(0xff, 0xb5, 0xd6, 0xf2);
            }
        }

        public static Color SelectedObjectColor
        {
            get
            {
                return Color.FromArgb(255, 0x80, 0xff, 0x80);
            }
        }

        public static Color NodeOutlineFadingColor
        {
            get
            {
                // White at 50 percent transparency: 255 times 0.5 truncates to an alpha of 127.
                return TransparentColor(Color.White, 50);
            }
        }

        public static Color NodeOutlineColor
        {
            get
            {
                return Color.Black;
            }
        }

        public static Color SelectedNodeOutlineColor
        {
            get
            {
                return Color.FromArgb(254, 0x00, 0x54, 0xac);
            }
        }

        public static Color TextColor
        {
            get
            {
                return Color.FromArgb(254, 255, 255, 255);
            }
        }

        public static Color HighlightedTextColor
        {
            get
            {
                return Color.FromArgb(254, 0, 0, 0);
            }
        }

        #endregion

        //---------------------------------------------------------
        #region Helpers

        public static DisplayListItem Highlighter(BrowserNode n, Color c)
        {
            // Widens the node's BoundingBox by extrawidth, 10 pixels on each side, and keeps its
            // height; e.g. left 30, width 100 becomes left 20, width 120.
            var r = n.BoundingBox;
            Rectangle r1 = new Rectangle(r.Left - extrawidth / 2, r.Top, r.Width + extrawidth, r.Height);

            // With no outline, Box2D returns the inset fill from InnerArea. The right-hand corners
            // get c at 50 percent transparency and the left-hand corners c at 80 percent, so the
            // highlight is fainter on the left.
            var tri = Box2D(r1, TransparentColor(c, 50), Color.Empty, TransparentColor(c, 80), Fade.Left);
            var i = new DisplayListItem(tri);

            // A fresh attribute set on each call, so no two items share one.
            Attributes attr = BrowserDisplayAttributes();
            i.Attributes = attr;

            return i;
        }

        public static DisplayListItem Underliner(BrowserNode n, Color c)
        {
            // The bar is placed against BackgroundBox rather than BoundingBox. It starts 1 pixel
            // under Bottom and is 3 pixels thick, and Right - Left + extrawidth equals the box
            // width plus 20.
            var r = n.BackgroundBox;
            Rectangle r1 = new Rectangle(r.Left - extrawidth / 2, r.Bottom + 1, r.Right - r.Left + extrawidth, 3);
            // The float overload keeps 80 percent of c's alpha.
            var tri = InsertionBar(r1, TransparentColor(c, 0.8f));
            var i = new DisplayListItem(tri);
            Attributes attr = BrowserDisplayAttributes();
            i.Attributes = attr;

            return i;
        }

        public static DisplayListItem Overliner(BrowserNode n, Color c)
        {
            var r = n.BackgroundBox;
            // Mirrors Underliner above the box: Top - 1 - 3 puts the 3-pixel body at Top - 4 to
            // Top - 1, leaving the same 1-pixel gap. The flared ends from InsertionBar reach 5
            // pixels past the body's top and bottom, so they overlap the box itself.
            Rectangle r1 = new Rectangle(r.Left - extrawidth / 2, r.Top - 1 - 3, r.Right - r.Left + extrawidth, 3);
            var tri = InsertionBar(r1, TransparentColor(c, 0.8f));
            var i = new DisplayListItem(tri);
            Attributes attr = BrowserDisplayAttributes();
            i.Attributes = attr;
            return i;
        }


        /// <summary>
        /// Builds a new Attributes with a null node and adds six entries: view placement, depth
        /// layer 255, the default material, clipability off, opacity 1 and permanent longevity.
        /// Each call creates new objects, so KnockOutRect can add to the returned set without
        /// affecting other items.
        /// </summary>
        public static Attributes BrowserDisplayAttributes()
        {
            Attributes attr = null;
            var mat = new AppearanceAttribute(StdMaterial.Default);
            attr = new Attributes((Node)null);

            var depthlayer = new DepthLayerAttribute(255);


            var viewplacement = new ViewPlacementAttribute();
            var clipability = new ClipabilityAttribute(false);
            var opacity = new OpacityAttribute(1.0f);
            var longetivity = new LongevityAttribute(LongevityAttribute.Durations.Permanent);


            attr.Add(viewplacement);
            attr.Add(depthlayer);
            attr.Add(mat);
            attr.Add(clipability);
            attr.Add(opacity);
            attr.Add(longetivity);

            return attr;
        }



        #endregion

        //-------------------------------------------
        #region Helpers for Creating the Drawing Masks

        public static DisplayListItem KnockOutRect(Rectangle korect)
        {
            // Takes the mask bitmap from PlugIn.Statics and forwards to the overload, so a null
            // mask makes this return null too.
            var bitmap = global::Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.Statics.KnockOutMask;

            return KnockOutRect(bitmap, korect);
        }

        /// <summary>
        /// Returns null when bitmap is null, so callers get no item instead of an empty sprite.
        /// </summary>
        public static DisplayListItem KnockOutRect(Bitmap bitmap, Rectangle korect)
        {
            if (bitmap != null)
            {
                // The bitmap is replaced by the image cache's version for korect.Size and
                // Margins.All before it is wrapped in a sprite.
                bitmap = global::Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetBitmap(bitmap, korect.Size, Margins.All);

                var sprite = new ImageSprite(GlobalStorageProvider.Instance, bitmap);

                // The extents place the sprite exactly over korect.
                sprite.Extents = new Rectangle(korect.Location, korect.Size);

                var result = new DisplayListItem(sprite);
                result.Attributes = BrowserDisplayAttributes();

                // The knockout attribute goes into this item's own set, after the browser
                // attributes.
                var knockout = KnockOutAttribute.Default;
                result.Attributes.Add(knockout);

                return result;
            }
            else
            {
                return null;
            }
        }

        #endregion
           
    }
}
