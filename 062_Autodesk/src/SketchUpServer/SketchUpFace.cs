/*
 * Describes one mesh face for XML serialization: an Indices list of ints, an optional Material
 * element and an Opacity attribute.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace SketchUpServer
{
    [XmlRoot("MeshFace")]
    public class SketchUpFace
    {
        [XmlArray("Indices"), XmlArrayItem("Index", typeof(int))]
        public ArrayList mIndices;

        [XmlElement("Material")]
        public SketchUpMaterial mMaterial;

        [XmlAttribute("Opacity")]
        public float mOpacity;

        public SketchUpFace()
        {
            // Left null, the Material element is omitted when serialized.
            mMaterial = null;
            mIndices = new ArrayList();
        }
    }
}
