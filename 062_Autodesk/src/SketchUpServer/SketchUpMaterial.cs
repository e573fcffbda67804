/*
 * Holds a face's RGBA colour as integer attributes and an optional Texture attribute for XML
 * serialization.
 */
using System.Xml.Serialization;

namespace SketchUpServer
{
    [XmlRoot("MeshMaterial")]
    public class SketchUpMaterial
    {
        [XmlAttribute("R")]
        public int R;

        [XmlAttribute("G")]
        public int G;

        [XmlAttribute("B")]
        public int B;

        [XmlAttribute("A")]
        public int A;

        [XmlAttribute("Texture")]
        public string mTexture;

        public SketchUpMaterial()
        {
            // A null texture means no Texture attribute is written.
            mTexture = null;
        }
    }
}
