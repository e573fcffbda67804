using System;
using System.Collections;

namespace Connectivity.Library.Common.ContentCenter.Objects
{
  // Value is the name of the element that this object is deserialized from.
  // This is all accomplished by using attributes understood by the .NET
  // XML serialization support.
  [System.Xml.Serialization.XmlType("Value")]
  public class LocalizedName
  {
    #region Constructors
    /// <summary>
    /// Parameterless constructor needed for XML serialization; both fields start null.
    /// </summary>
    public LocalizedName() : this(null, null)
    {
    }

    public LocalizedName(string langId, string name)
    {
      m_langId = langId;
      m_name = name;
    }
    #endregion

    #region Properties
    public string LanguageId
    {
      get
      {
        return (m_langId);
      }
      set
      {
        m_langId = value;
      }
    }

    public string Name
    {
      get
      {
        return (m_name);
      }
      set
      {
        m_name = value;
      }
    }
    #endregion

    #region member variables
    private string m_langId;
    private string m_name;
    #endregion
  }

  /// <summary>
  /// Collection that holds LocalizedName objects.
  /// </summary>
  public class LocalizedNameDictionary : DictionaryBase
  {
    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public LocalizedNameDictionary()
    {
    }
    #endregion

    #region Indexer
    /// <summary>
    /// Indexer used to access Name value based on language Id.
    /// </summary>
    public string this[string lang]
    {
      get
      {
        // An unknown language gives null, not an exception.
        return ((string)Dictionary[lang]);
      }
      set
      {
        Dictionary[lang] = value;
      }
    }
    #endregion

    #region methods
    /// <summary>
    /// Returns the entries as LocalizedName objects.
    /// </summary>
    public LocalizedName[] ToArray()
    {
      // The array is sized from Count before enumerating, so the dictionary must not change during
      // the copy. Entry order follows the hashtable, not insertion order.
      LocalizedName[] names = new LocalizedName[this.Count];
      int i = 0;
      IDictionaryEnumerator enumerator = GetEnumerator();

      while (enumerator.MoveNext() == true)
      {
        names[i++] = new LocalizedName ((string)enumerator.Key,  (string)enumerator.Value);
      }
      return names;
    }

    public System.Collections.ICollection Keys
    {
      get
      {
        return Dictionary.Keys;
      }
    }

    public System.Collections.ICollection Values
    {
      get
      {
        return Dictionary.Values;
      }
    }

    public void Add(string key, string value)
    {
      // A duplicate key throws ArgumentException.
      Dictionary.Add(key, value);
    }

    /// <summary>
    /// Adds Name object to the Names collection.
    /// </summary>
    public void Add(LocalizedName[] names)
    {
      // A duplicate or null LanguageId throws, and names before it stay added.
      foreach (LocalizedName n in names)
      {
        Dictionary.Add(n.LanguageId, n.Name);
      }
    }

    /// <summary>
    /// Determines whether the Name object is in the Names collection.
    /// </summary>
    public bool Contains(string key)
    {
      return Dictionary.Contains(key);
    }

    /// <summary>
    /// Removes Name object from the Names collection.
    /// </summary>
    public void Remove(string key)
    {
      Dictionary.Remove(key);
    }

    /// <summary>
    /// Called when this object has been inserted.
    /// </summary>
    protected override void OnInsert(object key, object value)
    {
      // Exact type checks: a null key or value throws NullReferenceException here, not
      // ArgumentException.
      if (key.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("key must be of type String.", "key");
      }
      if (value.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("value must be of type String.", "value");
      }
    }

    /// <summary>
    /// Called when this object has been removed
    /// </summary>
    protected override void OnRemove(object key, object value)
    {
      if (key.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("key must be of type String.", "key");
      }
    }

    /// <summary>
    /// Called when this object has been updated.
    /// </summary>
    protected override void OnSet(object key, object oldValue, 
      object newValue)
    {
      if (key.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("key must be of type String.", "key");
      }
      // Unlike OnInsert, only the new value is checked; the old value is ignored.
      if (newValue.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("newValue must be of type String.", "newValue");
      }
    }

    /// <summary>
    /// Called when this object value has been set.
    /// </summary>
    protected override void OnValidate(object key, object value)
    {
      if (key.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("key must be of type String.", "key");
      }
      if (value.GetType() != System.Type.GetType("System.String"))
      {
        throw new System.ArgumentException("value must be of type String.", "value");
      }
    }
    #endregion 
  }
}
