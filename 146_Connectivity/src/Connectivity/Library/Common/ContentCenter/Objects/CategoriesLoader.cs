/*
 * Reads category XML from a TextReader, deserializes it with XmlSerializer into the schema
 * Categories type and converts that into the object-model Categories. Load returns null when
 * deserialization or conversion throws. It reports the domain name and hidden flag through out
 * parameters. When validation is on, validation events only set a flag.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema; 
using System.Xml.Serialization; 
using Connectivity.Content.SchemaObjects.Categories;

namespace Connectivity.Library.Common.ContentCenter.Objects
{
  public class CategoriesLoader
  {
    #region member variables
    private TextReader m_inputReader;
    private bool m_validateInput;
    private IPathResolver m_iconPathResolver;
    private bool m_validationFailed;
    #endregion

    public CategoriesLoader(TextReader inputReader, bool validate)
    {
      m_inputReader = inputReader;
      m_validateInput = validate;
    }

    public CategoriesLoader(TextReader inputReader, bool validate, IPathResolver iconPathResolver)
    {
      m_inputReader = inputReader;
      m_validateInput = validate;
      m_iconPathResolver = iconPathResolver;
    }

    public Categories Load(out string domainName, out bool isHidden)
    {
      domainName = String.Empty;
      isHidden = false;

      XmlTextReader plainReader = new XmlTextReader(m_inputReader);
      // With no resolver, external DTDs and entities referenced by the document are not fetched.
      plainReader.XmlResolver = null;
      XmlReader xmlTextReader = plainReader;

      Connectivity.Content.SchemaObjects.Categories.Categories schemaCats = null;
      m_validationFailed = false;

      if (m_validateInput == true)
      {
        xmlTextReader = new XmlValidatingReader(xmlTextReader);
        ((XmlValidatingReader)xmlTextReader).XmlResolver = null;
        ((XmlValidatingReader)xmlTextReader).ValidationEventHandler +=
          new System.Xml.Schema.ValidationEventHandler(OnValidationEvent);
      }

      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(Connectivity.Content.SchemaObjects.Categories.Categories));
        schemaCats = serializer.Deserialize(xmlTextReader) as Connectivity.Content.SchemaObjects.Categories.Categories;
      }
      catch (System.Exception)
      {
        return null;
      }
      finally
      {
        // Closing the XML reader also closes the TextReader given to the constructor, so a loader
        // reads its input only once.
        if (xmlTextReader != null)
        {
          xmlTextReader.Close();
        }
      }

      // Copy the domain properties
      domainName = schemaCats.DomainName;
      // Both out values are set before conversion, so they still hold the document's values when
      // conversion fails and null is returned.
      isHidden = schemaCats.IsHidden;

      try
      {
        Categories c = new Categories(schemaCats, null, m_iconPathResolver);
        return c; 
      }
      catch (System.Exception)
      {
        return null;
      }
    }

    private void OnValidationEvent(object sender, System.Xml.Schema.ValidationEventArgs args)
    {
      m_validationFailed = true;
    }
  }
}
