/*
 * Flags for the per-vertex data a payload carries. Colors is an alias of FaceVertexColor, and All
 * is 0x01|0x02|0x04|0x08 = 0x0F. A record also gives a point as parameters within a triangle.
 */
using System;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	[Flags]
	public enum PayloadFeatures : byte
	{
		None					= 0x00,
		Coordinates				= 0x01,
		Normals					= 0x02,
		TextureCoordinates		= 0x04,
		FaceVertexColor			= 0x08,
		Colors					= FaceVertexColor,
		All						= 0x0F,
	};

	public struct TriangulatedParameter
	{
		public int TriangleIndex;
		public float ParamAlongU;
		public float ParamAlongV;
		public float ParamAlongZ;
	}
}
