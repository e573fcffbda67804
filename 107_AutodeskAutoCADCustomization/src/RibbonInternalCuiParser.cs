/*
 * Converts ribbon workspace XML text to a WSRibbonRoot object tree and back by subclassing
 * XmlSerializer. Each entry point sets mnSerialize to 0, wraps a string in an XmlReader or
 * XmlWriter and calls the base Deserialize or Serialize. The base class gets the Cui reader or
 * writer from CreateReader or CreateWriter and hands it to the protected overrides, which walk the
 * elements through Read_WSRibbonRoot or Write_WSRibbonRoot. Errors come back to callers as null
 * rather than as exceptions.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// This class hides the dirty internal CUI Serializer details of reading and writing
    /// the data into a structured, clean API
    /// </summary>
    internal class RibbonInternalCuiParser : XmlSerializer
    {
        /// <summary>
        /// Gate checked by both overrides: at 0 they read or write a WSRibbonRoot, at any other
        /// value Deserialize returns null and Serialize writes nothing.
        /// </summary>
        private int mnSerialize = 0;

        internal RibbonInternalCuiParser()
        {
        }

        //
        // EXPORT METHODS
        //
        internal WSRibbonRoot Read_RibbonWorkspaceData(string sXml)
        {
            WSRibbonRoot retval = null;
            try
            {
                mnSerialize = 0;

                 StringReader textReader = new StringReader(sXml);
                 XmlReaderSettings settings = new XmlReaderSettings();
                 settings.IgnoreWhitespace = true;
                 XmlReader reader = XmlReader.Create(textReader, settings);
                 // Moves past the XML declaration, comments and whitespace to the first element,
                 // so deserialization starts at the root.
                 reader.MoveToContent();
                 object obj = base.Deserialize(reader);
                 reader.Close();

                if (null != obj)
                    retval = (WSRibbonRoot)obj;

                return retval;
            }
            catch (Exception)
            {
                   // Malformed XML or any reader error gives null to the caller instead of an
                   // exception.
                   return retval;
            }
        }

        internal string Write_RibbonWorkspaceData(WSRibbonRoot wsRibbonRoot)
        {
            try
            {
                mnSerialize = 0;

                StringWriter textWriter = new StringWriter();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";
                // With no declaration, the returned text begins directly with the root element.
                settings.OmitXmlDeclaration = true;
                XmlWriter writer = XmlWriter.Create(textWriter, settings);

                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops the serializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                ns.Add("", "");
                base.Serialize(writer, wsRibbonRoot, ns);
                writer.Close();

                return textWriter.ToString();
            }
            catch (Exception)
            {
            }

            // Reached only when an exception occurred, including failures inside the overridden
            // Serialize, which are passed on from there.
            return null;
        }

        //
        // OVERRIDDEN METHODS
        //
        protected override object Deserialize(XmlSerializationReader reader)
        {
            try
            {
                if (0 == mnSerialize)
                {
                    WSRibbonRoot retval = new WSRibbonRoot();
                    // The cast relies on the base class passing in the reader made by
                    // CreateReader.
                    CuiSerializationReader r = (CuiSerializationReader)reader;
                    r.Read_WSRibbonRoot(retval, false, true);
                    return retval;
                }
                else
                    return null;
            }
            catch (Exception)
            {
            }

            return null;
        }

        protected override XmlSerializationReader CreateReader()
        {
            // CuiSerializationReader derived from XmlSerializationReader,
            // and overrides a bunch of stuff
            return new CuiSerializationReader();
        }

        protected override void Serialize(object value, XmlSerializationWriter writer)
        {
            {
                try
                {
                    if (0 == mnSerialize)
                    {
                        WSRibbonRoot obj = value as WSRibbonRoot;
                        if (null == obj)
                        {
                            // A null or non-WSRibbonRoot value writes nothing, so
                            // Write_RibbonWorkspaceData returns the writer's text without any
                            // ribbon element.
                            return;
                        }
                        ((CuiSerializationWriter)writer).Write_WSRibbonRoot("WSRibbonRoot", null, obj, false, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        protected override XmlSerializationWriter CreateWriter()
        {
            // CuiSerializationWriter derived from XmlSerializationWriter,
            // and overrides a bunch of stuff
            return new CuiSerializationWriter();
        }
    }
}
