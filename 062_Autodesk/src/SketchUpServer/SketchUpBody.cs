/*
 * Describes a mesh body for XML serialization: a Faces list of SketchUpFace elements and flat
 * float lists of vertex, normal and UV coordinates.
 */
using System.Collections;
using System.Xml.Serialization;

namespace SketchUpServer
{
    [XmlRoot("MeshBody")]
    public class SketchUpBody
    {
        [XmlArray("Faces"), XmlArrayItem("Face", typeof(SketchUpFace))]
        public ArrayList mFaces;

        /// <summary>
        /// Coordinates are stored one float per element, not grouped per vertex.
        /// </summary>
        [XmlArray("Vertices"), XmlArrayItem("VertexCoordinate", typeof(float))]
        public ArrayList mVertices;

        [XmlArray("Normals"), XmlArrayItem("NormalCoordinate", typeof(float))]
        public ArrayList mNormals;

        [XmlArray("UVs"), XmlArrayItem("UVCoordinate", typeof(float))]
        public ArrayList mUVs;

        public SketchUpBody()
        {
            mFaces = new ArrayList();
            mVertices = new ArrayList();
            mNormals = new ArrayList();
            mUVs = new ArrayList();
        }
    }
}
