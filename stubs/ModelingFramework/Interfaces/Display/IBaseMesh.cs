// Stand-in for the modelling framework: a mesh of vertices.
using Autodesk.Catalyst.Components.Interfaces.Core;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IBaseMesh : IVisitable
    {
        bool IsTransparent { get; }
        int PrimitiveCount { get; }
        float[] Positions { get; }
        Color[] Colors { get; }
        float[] Normals { get; }
        float[] TextureCoordinates { get; }
        int[] Indices { get; }
        bool HasPositions { get; }
        bool HasColors { get; }
        bool HasNormals { get; }
        bool HasTextureCoordinates { get; }
        bool HasIndices { get; }
        int PositionCount { get; }
        Point3f GetVertex(int index);
        Vector3f GetVertexNormal(int index);
        /// <summary>Copies vertex src into slot dst of the arrays given (a null array is skipped).</summary>
        void GetVertex(int src, int dst, float[] positions, Color[] colors, float[] normals, float[] textureCoordinates);
        int DecalTextureCoordinatesSetCount { get; }
        float[] GetDecalTextureCoordinateByIndex(int index);
        IVertexBufferData VertexBufferFor(object targetKey);
        void MapVertexBuffer();
        void UnMapVertexBuffer();
    }
}
