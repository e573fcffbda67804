/*
 * Builds indented XML text in memory through one shared instance, which any of the static methods
 * creates on first use. StartHelper opens a document with root WorkGeometries and version 1.0.
 * Callers then add elements and attributes through WorkGeometryXmlWriter(), EndHelper closes the
 * document, and toString returns the text.
 */
using System.Text;
using System.Xml;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	public class XmlWriteHelper
	{
		private static XmlWriteHelper mWorkGeometryXmlWriter;

		private XmlWriter mXmlWrite;

		private StringBuilder mStringBuilder;

		public static XmlWriteHelper WorkGeometryXmlWriter()
		{
			if (XmlWriteHelper.mWorkGeometryXmlWriter == null)
			{
				XmlWriteHelper.mWorkGeometryXmlWriter = new XmlWriteHelper();
			}
			return XmlWriteHelper.mWorkGeometryXmlWriter;
		}

		public static void StartHelper()
		{
			if (XmlWriteHelper.mWorkGeometryXmlWriter == null)
			{
				XmlWriteHelper.mWorkGeometryXmlWriter = new XmlWriteHelper();
			}
			XmlWriteHelper.mWorkGeometryXmlWriter.Start("WorkGeometries", "1.0");
		}

		public static void EndHelper()
		{
			if (XmlWriteHelper.mWorkGeometryXmlWriter == null)
			{
				XmlWriteHelper.mWorkGeometryXmlWriter = new XmlWriteHelper();
			}
			XmlWriteHelper.mWorkGeometryXmlWriter.End();
		}

		private XmlWriteHelper()
		{
		}

		/// <summary>
		/// Replaces the builder, so text from an earlier run is discarded. This must run before any
		/// write method, since those methods all use mXmlWrite.
		/// </summary>
		public void Start(string rootNode, string version)
		{
			this.mStringBuilder = new StringBuilder();
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Indent = true;
			this.mXmlWrite = XmlWriter.Create(this.mStringBuilder, xmlWriterSettings);
			this.mXmlWrite.WriteStartDocument();
			this.mXmlWrite.WriteStartElement(rootNode);
			this.mXmlWrite.WriteAttributeString("version", version);
		}

		/// <summary>
		/// Closing the writer flushes its output into mStringBuilder. After this, the write methods
		/// have no writer until Start runs again, while toString still returns the text.
		/// </summary>
		public void End()
		{
			this.mXmlWrite.WriteEndElement();
			if (this.mXmlWrite != null)
			{
				this.mXmlWrite.WriteEndDocument();
				this.mXmlWrite.Close();
			}
			this.mXmlWrite = null;
		}

		public void WriteStartElement(string elem)
		{
			this.mXmlWrite.WriteStartElement(elem);
		}

		public void WriteEndElement()
		{
			this.mXmlWrite.WriteEndElement();
		}

		public void WriteAttributeString(string attName, string attValue)
		{
			this.mXmlWrite.WriteAttributeString(attName, attValue);
		}

		/// <summary>
		/// Returns null before the first Start.
		/// </summary>
		public string toString()
		{
			if (this.mStringBuilder != null)
			{
				return this.mStringBuilder.ToString();
			}
			return null;
		}
	}
}
