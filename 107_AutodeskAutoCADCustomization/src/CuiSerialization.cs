using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Reader that RibbonInternalCuiParser hands to the XmlSerializer pipeline.
    /// </summary>
    internal class CuiSerializationReader : XmlSerializationReader
    {
        protected override void InitCallbacks() { }

        protected override void InitIDs() { }

        /// <summary>
        /// Reads the WSRibbonRoot element the reader stands on into o; anything else throws.
        /// </summary>
        internal void Read_WSRibbonRoot(WSRibbonRoot o, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
                return;
            if (!Reader.IsStartElement("WSRibbonRoot", ""))
                throw CreateUnknownNodeException();
            XmlElement root = (XmlElement)Document.ReadNode(Reader);
            o.Attributes = new XmlAttribute[root.Attributes.Count];
            root.Attributes.CopyTo(o.Attributes, 0);
            o.Nodes = new XmlNode[root.ChildNodes.Count];
            for (int i = 0; i < o.Nodes.Length; i++)
                o.Nodes[i] = root.ChildNodes[i];
        }
    }

    /// <summary>
    /// Writer that RibbonInternalCuiParser hands to the XmlSerializer pipeline.
    /// </summary>
    internal class CuiSerializationWriter : XmlSerializationWriter
    {
        protected override void InitCallbacks() { }

        internal void Write_WSRibbonRoot(string n, string ns, WSRibbonRoot o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable)
                    WriteNullTagLiteral(n, ns);
                return;
            }
            Writer.WriteStartElement(n, ns ?? "");
            foreach (XmlAttribute a in o.Attributes ?? new XmlAttribute[0])
                a.WriteTo(Writer);
            foreach (XmlNode node in o.Nodes ?? new XmlNode[0])
                node.WriteTo(Writer);
            Writer.WriteEndElement();
        }
    }
}
