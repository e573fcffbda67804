// Stand-in for the modelling framework: the vertex data of a mesh.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IVertexBufferData
    {
        bool HasPositions { get; }
        bool HasColors { get; }
        bool HasNormals { get; }
        bool HasTextureCoordinates { get; }
        int PositionCount { get; }

        /// <summary>Copies len vertices from src on into the arrays given from dst on (a null array is skipped).</summary>
        void GetVertex(int src, int dst, int len, float[] positions, System.Drawing.Color[] colors, float[] normals, float[] textureCoordinates);

        /// <summary>Takes a copy of the other buffer's vertices (none for null).</summary>
        void CopyFrom(IVertexBufferData other);

        /// <summary>Whether the buffer is the one a renderer (the target key) made for itself.</summary>
        bool IsFor(object targetKey);

        void MapVertexBuffer();
        void UnMapVertexBuffer();
    }
}
