/*
 * Keeps a registry of codecs in an XML file at DictionaryPath, held in memory as the XmlDocument
 * codecList that every method shares. The constructor loads the file or, when it is absent, writes
 * a new one with an empty codec_list root. RegisterCodec loads the codec and checks it through a
 * CodecBridge before appending a codec element, and both registering and unregistering rewrite the
 * whole file through SaveCodecDictionaty. Lookups walk the root from GetListNode or run an XPath
 * query, turning each element back into a CodecInfo with ParseCodecInfoNode. Public methods pass
 * IsdCodecApiException on unchanged and wrap every other exception.
 */
using System;
using System.Xml;
using System.IO;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    /// <summary>
    /// Manager codecs class.
    /// </summary>
    public sealed class CodecManager : IDisposable
    {
        #region Private classes

        /// <summary>
        /// Names of the dictionary's elements, attributes and data_type values. MakeCodecInfoNode
        /// writes these strings and ParseCodecInfoNode reads the same strings back, so changing one
        /// here changes both sides at once, and files written with the old names will no longer
        /// parse.
        /// </summary>
        private class XmlParsingConstants
        {
            public static string CodecDictionatyTemplate
            {
                get
                {
                    // Builds an XML declaration, an empty internal DOCTYPE for codec_list, and a
                    // codec_list root holding one empty codec element, giving
                    // <codec_list><codec></codec></codec_list> after the prologue.
                    return
                        "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                        String.Format("<!DOCTYPE {0}[]>", NodeNames.CodecListNodeName) +
                        String.Format("<{0}>", NodeNames.CodecListNodeName) +
                        String.Format("<{0}></{0}>", NodeNames.CodecNodeName) +
                        String.Format("</{0}>", NodeNames.CodecListNodeName);
                }

            }

            public class AttributeNames
            {
                public const string NameAttributeName = "name";
                public const string FormatTypeAttributeName = "format";
                public const string AssemblyNameAttributeName = "assembly";
                public const string DataTypeAttributeName = "data_type";
                /// <summary>
                /// The importable and exportable attributes hold bool.ToString() text, "True" or
                /// "False", and are read back with Boolean.TryParse.
                /// </summary>
                public const string ImportableAttributeName = "importable";
                public const string ExportableAttributeName = "exportable";
            }

            /// <summary>
            /// The data_type attribute must hold exactly one of these two strings; any other value
            /// makes ParseCodecInfoNode throw.
            /// </summary>
            public class AttributeValues
            {
                public const string DataTypeAtributeVectorValue = "vector";
                public const string DataTypeAtributeRasterValue = "raster";
            }

            public class NodeNames
            {
                public const string CodecListNodeName = "codec_list";
                public const string CodecNodeName = "codec";
            }
        }
        #endregion

        #region Const

        private const string formatTypeXPathFormat = "{0}/{1}[@{2}=\"{3}\"]";

        #endregion

        #region Private fields

        /// <summary>
        /// The whole dictionary in memory. LoadCodecDictionaty fills it, CreateCodecDictionaty
        /// replaces it with a new document, and changes made to it reach the file only when
        /// SaveCodecDictionaty writes it out.
        /// </summary>
        private XmlDocument codecList = new XmlDocument();
        /// <summary>
        /// Only records that Dispose ran; this class holds nothing that Dispose releases.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region ctors and Dispose
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="path">Path to the dictionary.</param>
        public CodecManager(string path)
        {
            // An existing file is loaded as it is, without checking its contents; a missing one is
            // created at once, so constructing the manager can write to disk.
            DictionaryPath = path;
            if (File.Exists(DictionaryPath))
                LoadCodecDictionaty();
            else
                CreateCodecDictionaty();
        }

        ///<summary>
        /// Dispose object.
        /// </summary>
        ///<param name="disposing">Usual in IDisposable patter.</param>
        private void Dispose(bool disposing)
        {
            // Repeated calls and the finalizer path behave the same: only the flag changes.
            if (!disposed)
            {
                disposed = true;
            }
        }

        /// <summary>
        /// Implementation of IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CodecManager()
        {
            Dispose(false);
        }
        #endregion ctors and Dispose

        #region Public properties

        /// <summary>
        /// XMLClass path.
        /// </summary>
        public string DictionaryPath
        {
            // Set once by the constructor; the private setter keeps the loaded file and the file
            // saved to the same for the manager's whole life.
            get;
            private set;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Register codec.
        /// </summary>
        /// <param name="codecInfo">Information about codec.</param>
        public void RegisterCodec(CodecInfo codecInfo)
        {
            // Order matters: the duplicate check runs on the in-memory dictionary first, then the
            // codec is loaded from its assembly and checked through a bridge, and only a codec
            // that passes every check is turned into a node, appended and written to disk.
            try
            {
                // Uses ExistCodec, which parses every stored entry, so a malformed entry already
                // in the file makes registration fail with Exist codec error.
                if (ExistCodec(codecInfo))
                    throw new IsdCodecApiException("The codec with such parameters is already");

                ICodec codec = IsdCodecApiHelper.GetCodec(codecInfo);
                if (codec == null)
                    throw new IsdCodecApiException("The codec assembly specified does not contain corresponding codec");

                CodecBridge bridge = IsdCodecApiHelper.CreateCodecBridge(codec);
                // CheckCorrectnessCodec also requires codecInfo.DataType to equal the bridge's
                // DataType, so a codec declared with the wrong data type is rejected here.
                if ((bridge == null) || !bridge.CheckCorrectnessCodec(codecInfo))
                    throw new IsdCodecApiException("The codec is incorrect");

                // Built before the append, so an unknown DataType throws from MakeCodecInfoNode
                // while the document is still unchanged.
                XmlNode codecInfoNode = MakeCodecInfoNode(codecInfo);
                XmlNode listNode = GetListNode();

                listNode.AppendChild(codecInfoNode);
                // Rewrites the whole file from the updated document.
                SaveCodecDictionaty();
            }
            catch (IsdCodecApiException)
            {
                // Exceptions of this API keep their own message; anything else, such as an
                // XmlException or an IO failure, is wrapped below with a context message.
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Register codec error", ex);
            }
        }

        /// <summary>
        /// Unregister codec.
        /// </summary>
        /// <param name="codecInfo">Information about codec.</param>
        public void UnregisterCodec(CodecInfo codecInfo)
        {
            // Entries judged equal to codecInfo by IsdCodecApiHelper.CodecInfoEquals are removed;
            // when none match, nothing is removed, no error is raised and the file is still
            // rewritten.
            try
            {
                XmlNode listNode = GetListNode();
                foreach (XmlNode node in listNode.ChildNodes)
                {
                    // A child that is not a valid codec element throws from ParseCodecInfoNode and
                    // ends the call as Unregister codec error.
                    if (IsdCodecApiHelper.CodecInfoEquals(codecInfo, ParseCodecInfoNode(node)))
                        listNode.RemoveChild(node);
                }

                SaveCodecDictionaty();
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Unregister codec error", ex);
            }
        }

        /// <summary>
        /// Exists codec.
        /// </summary>
        /// <param name="codecInfo">Information about codec.</param>
        public bool ExistCodec(CodecInfo codecInfo)
        {
            // Linear scan that stops at the first entry CodecInfoEquals accepts; an empty
            // codec_list gives false.
            try
            {
                XmlNode listNode = GetListNode();
                foreach (XmlNode node in listNode.ChildNodes)
                {
                    if (IsdCodecApiHelper.CodecInfoEquals(codecInfo, ParseCodecInfoNode(node)))
                        return true;
                }

                return false;
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Exist codec error", ex);
            }
        }

        /// <summary>
        /// Returns codec information by file extension.
        /// </summary>
        /// <param name="formatType">File extension.</param>
        /// <returns>CodecInfoCollection.</returns>
        public CodecInfoCollection GetCodecInfoList(string formatType)
        {
            try
            {
                // For formatType "dwg" the path becomes codec_list/codec[@format="dwg"].
                // String.Format inserts a null argument as an empty string, so a null formatType
                // selects entries whose format attribute is empty.
                string xpath = String.Format(formatTypeXPathFormat,
                    XmlParsingConstants.NodeNames.CodecListNodeName,
                    XmlParsingConstants.NodeNames.CodecNodeName,
                    XmlParsingConstants.AttributeNames.FormatTypeAttributeName,
                    formatType);

                // Queries the document directly rather than going through GetListNode; the path is
                // relative to the document node, so it matches only under a root named codec_list,
                // and no match gives an empty collection.
                XmlNodeList listNode = codecList.SelectNodes(xpath);

                return CreateCodecInfoCollection(listNode);
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Get codec info error", ex);
            }
        }

        /// <summary>
        /// Returns all codecs information.
        /// </summary>
        /// <returns>CodecInfoCollection.</returns>
        public CodecInfoCollection GetAllCodecsInfo()
        {
            try
            {
                // Returns every child of the root; one invalid child makes the whole call fail
                // instead of being skipped.
                XmlNode listNode = GetListNode();
                return CreateCodecInfoCollection(listNode.ChildNodes);
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Get all codecs info error", ex);
            }
        }
        #endregion

        #region Codec information creation

        /// <summary>
        /// Keeps document order and parses each node with ParseCodecInfoNode, whose XmlException
        /// reaches the calling method's catch and is wrapped there; an empty node list gives an
        /// empty collection.
        /// </summary>
        private static CodecInfoCollection CreateCodecInfoCollection(XmlNodeList listNode)
        {
            CodecInfoCollection collection = new CodecInfoCollection();

            foreach (XmlNode node in listNode)
            {
                CodecInfo codecinfo = ParseCodecInfoNode(node);
                collection.Add(codecinfo);
            }

            return collection;
        }
        #endregion

        #region Manipulating XML dictionary file

        private void LoadCodecDictionaty()
        {
            try
            {
                // With no resolver set, references in the file to external resources, such as an
                // external DTD, are not fetched while loading.
                codecList.XmlResolver = null;
                // The file is only parsed as XML here; a wrong root element is detected later by
                // GetListNode, and a malformed entry only when that entry is parsed.
                codecList.Load(DictionaryPath);
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Load codec dictionary error", ex);
            }
        }

        private void CreateCodecDictionaty()
        {
            try
            {
                // Creates the file at DictionaryPath, or overwrites it if one exists.
                XmlWriter writer = XmlWriter.Create(DictionaryPath);
                if (writer == null)
                    throw new XmlException("XML writer cannot be initialized");

                // Replaces the field's document with a new one whose only child is an empty
                // codec_list element in no namespace, which GetListNode then finds as LastChild.
                codecList = new XmlDocument();
                XmlNode rootNode = codecList.CreateNode(XmlNodeType.Element, XmlParsingConstants.NodeNames.CodecListNodeName, "");
                codecList.AppendChild(rootNode);

                codecList.Save(writer);
                // Close flushes the written document and releases the file.
                writer.Close();
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Create codec dictionary error", ex);
            }
        }

        private void SaveCodecDictionaty()
        {
            try
            {
                // Writes the whole of codecList each time, so any change made to the file by
                // someone else since it was loaded is overwritten.
                XmlWriter writer = XmlWriter.Create(DictionaryPath);
                if (writer == null)
                    throw new XmlException("XML writer cannot be initialized");

                codecList.Save(writer);
                writer.Close();
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Save codec dictionary error", ex);
            }
        }

        private XmlNode GetListNode()
        {
            // The root is taken as the document's last child because an XML declaration or a
            // DOCTYPE can come before it; a document whose last node is anything else, such as a
            // trailing comment, is rejected with an XmlException.
            if (codecList.LastChild.Name != XmlParsingConstants.NodeNames.CodecListNodeName)
                throw new XmlException(String.Format("Invalid parent node name {0}", codecList.FirstChild.Name));

            return codecList.LastChild;
        }

        /// <summary>
        /// Builds a codec element owned by codecList but not yet attached, with all six attributes
        /// set; the caller must append it.
        /// </summary>
        private XmlNode MakeCodecInfoNode(CodecInfo codecInfo)
        {
            XmlNode codecInfoNode = codecList.CreateNode(XmlNodeType.Element, XmlParsingConstants.NodeNames.CodecNodeName, "");

            XmlAttribute attribute = null;

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.NameAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.FormatTypeAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.AssemblyNameAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.DataTypeAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.ImportableAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            attribute = codecList.CreateAttribute(XmlParsingConstants.AttributeNames.ExportableAttributeName);
            codecInfoNode.Attributes.Append(attribute);

            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.NameAttributeName].Value = codecInfo.Name;
            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.FormatTypeAttributeName].Value = codecInfo.FormatType;
            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.AssemblyNameAttributeName].Value = codecInfo.AssemblyName;
            // bool.ToString gives "True" or "False", which Boolean.TryParse in ParseCodecInfoNode
            // reads back.
            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.ImportableAttributeName].Value = codecInfo.Importable.ToString();
            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.ExportableAttributeName].Value = codecInfo.Exportable.ToString();

            String dataType = null;
            // Only Raster and Vector can be stored; DataType.Unknown or any other value throws, so
            // no entry is written that ParseCodecInfoNode could not map back.
            switch (codecInfo.DataType)
            {
                case DataType.Raster:
                    dataType = XmlParsingConstants.AttributeValues.DataTypeAtributeRasterValue;
                    break;

                case DataType.Vector:
                    dataType = XmlParsingConstants.AttributeValues.DataTypeAtributeVectorValue;
                    break;

                default:
                    throw new IsdCodecApiException("Unknown data type");
            }

            codecInfoNode.Attributes[XmlParsingConstants.AttributeNames.DataTypeAttributeName].Value = dataType;

            return codecInfoNode;
        }

        /// <summary>
        /// Each codec element needs all six attributes: name, format and assembly as any text,
        /// data_type as vector or raster, and importable and exportable as text Boolean.TryParse
        /// accepts, such as true or False. Any other node, for example a comment inside codec_list,
        /// throws an XmlException.
        /// </summary>
        private static CodecInfo ParseCodecInfoNode(XmlNode node)
        {
            if (node.Name != XmlParsingConstants.NodeNames.CodecNodeName)
                throw new XmlException(String.Format("Invalid node name {0}", node.Name));
            if (node.Attributes[XmlParsingConstants.AttributeNames.NameAttributeName].Value == null)
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.NameAttributeName));
            String name = node.Attributes[XmlParsingConstants.AttributeNames.NameAttributeName].Value;

            if (node.Attributes[XmlParsingConstants.AttributeNames.FormatTypeAttributeName].Value == null)
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.FormatTypeAttributeName));
            String format = node.Attributes[XmlParsingConstants.AttributeNames.FormatTypeAttributeName].Value;

            if (node.Attributes[XmlParsingConstants.AttributeNames.AssemblyNameAttributeName].Value == null)
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.AssemblyNameAttributeName));
            String assembly = node.Attributes[XmlParsingConstants.AttributeNames.AssemblyNameAttributeName].Value;

            if (node.Attributes[XmlParsingConstants.AttributeNames.DataTypeAttributeName].Value == null)
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.DataTypeAttributeName));
            String strDataType = node.Attributes[XmlParsingConstants.AttributeNames.DataTypeAttributeName].Value;

            // Unknown is only a starting value: every path out of the switch either sets Vector or
            // Raster or throws.
            DataType dataType = DataType.Unknown;
            switch (strDataType)
            {
                case XmlParsingConstants.AttributeValues.DataTypeAtributeVectorValue:
                    dataType = DataType.Vector;
                    break;

                case XmlParsingConstants.AttributeValues.DataTypeAtributeRasterValue:
                    dataType = DataType.Raster;
                    break;

                default:
                    throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.DataTypeAttributeName));
            }

            // TryParse overwrites the initial true and leaves false when parsing fails, and that
            // case throws anyway.
            bool importable = true;
            if (!Boolean.TryParse(node.Attributes[XmlParsingConstants.AttributeNames.ImportableAttributeName].Value, out importable))
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.ImportableAttributeName));
            bool exportable = true;
            if (!Boolean.TryParse(node.Attributes[XmlParsingConstants.AttributeNames.ExportableAttributeName].Value, out exportable))
                throw new XmlException(String.Format("Unable to parse {0} attribute", XmlParsingConstants.AttributeNames.ExportableAttributeName));

            return new CodecInfo(name, format, assembly, dataType, importable, exportable);
        }
        #endregion
    }
}
