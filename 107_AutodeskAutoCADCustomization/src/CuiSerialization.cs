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
            // WSRibbonRoot has no members, so its content is passed over.
            Reader.Skip();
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
            Writer.WriteEndElement();
        }
    }
}
