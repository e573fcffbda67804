/*
 * Plain data classes that XmlSerializer maps to and from an XML mesh description. A model holds a
 * flat list of component definitions and one root instance. Each component holds bodies and child
 * instances, and an instance names its component through an id string. A body carries faces plus
 * flat number lists for vertices, normals and UVs. Public fields with serializer attributes fix
 * the element and attribute names. Constructors give new objects empty lists instead of null ones.
 */
using System.Collections;
using System.Xml.Serialization;
using System;

namespace SketchUpServer
{
    [XmlRoot("MeshComponentInstance")]
    public class SketchUpModel
    {
        // SketchUpModel holds all the components that are present in this
        // instance. Components them selves hold component-instance as their children.
        // SketchUpModel is going to be the root of the XML file
        [XmlArray("MeshComponent")]
        [XmlArrayItem("TransformationCoordinate", typeof(SketchUpComponent))]
        public System.Collections.ArrayList mComponents;

        /// <summary>
        /// Starts null. A null root writes no element.
        /// </summary>
        [XmlElement("MeshComponentInstance")]
        public SketchUpComponentInstance mRoot;

        public SketchUpModel()
        {
            mComponents = new System.Collections.ArrayList();
            mRoot = null;
        }
    }

    [XmlRoot("MeshComponentInstance")]
    public class SketchUpComponentInstance
    {
        // The component instance is pretty straight forward; It has a reference to
        // the component and a transform for it
        [XmlElement("MeshComponentId")]
        public string mComponentID;

        /// <summary>
        /// Entries must be doubles, the only item type declared, stored as one number per item.
        /// </summary>
        [XmlArray("Transformation")]
        [XmlArrayItem("TransformationCoordinate", typeof(double))]
        public System.Collections.ArrayList mTransform;

        [XmlAttribute("Name")]
        public string mName;

        [XmlElement("Material")]
        public SketchUpMaterial mMaterial;

        /// <summary>
        /// A new instance starts fully opaque and visible.
        /// </summary>
        [XmlAttribute("Opacity")]
        public float mOpacity = 1.0f;

        [XmlElement("Visibility")]
        public bool mVisibility = true;

        public SketchUpComponentInstance()
        {
            mTransform = new ArrayList();
        }
    }

    [XmlRoot("MeshComponent")]
    public class SketchUpComponent
    {
        // A component is made of Bodies and dependednt component instances

        [XmlArray("Bodies")]
        [XmlArrayItem("Body", typeof(SketchUpBody))]
        public System.Collections.ArrayList mBodies;

        [XmlArray("ComponentInstances")]
        [XmlArrayItem("ComponentInstance", typeof(SketchUpComponentInstance))]
        public System.Collections.ArrayList mComponentInstances;

        [XmlAttribute("Name")]
        public string mName;

        [XmlElement("MeshComponentId")]
        public string mID;

        public SketchUpComponent()
        {
            mBodies = new ArrayList();
            mComponentInstances = new ArrayList();
            // Each new component gets a fresh GUID string as its id. During deserialization the
            // constructor runs first, so the id read from XML then overwrites this one.
            mID = Guid.NewGuid().ToString();
        }
    }

    [XmlRoot("MeshBody")]
    public class SketchUpBody
    {
        [XmlArray("Faces")]
        [XmlArrayItem("Face", typeof(SketchUpFace))]
        public System.Collections.ArrayList mFaces;

        /// <summary>
        /// Vertices, normals and UVs store one float per item, not one object per point.
        /// </summary>
        [XmlArray("Vertices")]
        [XmlArrayItem("VertexCoordinate", typeof(float))]
        public System.Collections.ArrayList mVertices;

        [XmlArray("Normals")]
        [XmlArrayItem("NormalCoordinate", typeof(float))]
        public System.Collections.ArrayList mNormals;

        [XmlArray("UVs")]
        [XmlArrayItem("UVCoordinate", typeof(float))]
        public ArrayList mUVs;

        public SketchUpBody()
        {
            mFaces = new System.Collections.ArrayList();
            mVertices = new System.Collections.ArrayList();
            mNormals = new System.Collections.ArrayList();
            mUVs = new System.Collections.ArrayList();
        }
    }

    [XmlRoot("MeshMaterial")]
    public class SketchUpMaterial
    {
        /// <summary>
        /// Colour channels are plain ints. No range is enforced here.
        /// </summary>
        [XmlAttribute("R")]
        public int R;
        [XmlAttribute("G")]
        public int G;
        [XmlAttribute("B")]
        public int B;
        [XmlAttribute("A")]
        public int A;
        /// <summary>
        /// A null texture writes no Texture attribute.
        /// </summary>
        [XmlAttribute("Texture")]
        public string mTexture;

        public SketchUpMaterial()
        {
            mTexture = null;
        }
    }

    [XmlRoot("MeshFace")]
    public class SketchUpFace
    {
        [XmlArray("Indices")]
        [XmlArrayItem("Index", typeof(int))]
        public System.Collections.ArrayList mIndices;

        [XmlElement("Material")]
        public SketchUpMaterial mMaterial;

        /// <summary>
        /// Face opacity defaults to 0, unlike the instance default of 1.0.
        /// </summary>
        [XmlAttribute("Opacity")]
        public float mOpacity;

        public SketchUpFace()
        {
            // A face without its own material writes no Material element.
            mMaterial = null;
            mIndices = new System.Collections.ArrayList();
        }
    }
}
