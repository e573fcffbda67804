/*
 * Keeps one level of a category tree as a list of Category objects; each Category has its own
 * Categories in SubCategories, which is how lookups go deeper. The schema-based constructors build
 * one Category per schema entry in document order, passing along the parent category and the icon
 * path resolver. Lookups by Guid check this level first and then, when deep, recurse through each
 * child's subcategories. CollectionBase's validation hooks reject anything that is not a Category.
 */
using System;
using System.Xml.Schema; 
using System.Xml.Serialization; 
using System.Collections; 
using Connectivity.Content.SchemaObjects.Categories;

namespace Connectivity.Library.Common.ContentCenter.Objects
{
	/// <summary>
    /// Collection that holds Category objects. Collection can be named.
	/// </summary>
	public class Categories : CollectionBase
	{

  #region member variables
    /// <summary>
    /// Stays null unless set through DomainName or copied from a schema Categories object.
    /// </summary>
    private String m_domainName;
  #endregion

  #region Constructors
  /// <summary>
  /// Default constructor
  /// </summary>
  public Categories():base()
    {}

  public Categories(Category parentCat)
    {}

  /// <summary>
  /// schemaCats must not be null, because its DomainName is read before anything else.
  /// </summary>
  public Categories(Connectivity.Content.SchemaObjects.Categories.Categories schemaCats, Category parentCat, IPathResolver iconPathResolver)
    {
      LoadFromSchemaCategories(schemaCats, parentCat, iconPathResolver);
    }

  /// <summary>
  /// A null array gives an empty collection whose DomainName is still null.
  /// </summary>
  public Categories(CategoryType[] schemaCats, Category parentCat, IPathResolver iconPathResolver)
  {
    LoadFromSchemaCategories(schemaCats, parentCat, iconPathResolver);
  }

  #endregion

  #region Properties
  public int Length
    {
      get
      {
        return Count;
      }
    }

    /// <summary>
    /// Category Name
    /// </summary>
    public string DomainName
    {
      get
      {
        return (m_domainName);
      }
      set
      {
        m_domainName = value;
      }
    }
	#endregion

	#region Indexer
	/// <summary>
	/// Indexer used to access Category objects.
	/// </summary>
	public Category this[int i]
	{
       get{return (Category) List[i];}
       set{List[i] = value;}
	}
    
    /// <summary>
    /// Indexer used to access Category objects.
    /// </summary>
    public Category this[Guid name]
    {
      // Checks only this level, not subcategories, and returns the first match or null; there is
      // no setter.
      get
      {
        System.Collections.IEnumerator enumerator = GetEnumerator();

        while(enumerator.MoveNext() == true)
        {
          Category category  = (Category)enumerator.Current;
          if(category.InternalName == name)
          {
            return category;
          }
        }

        return null;
      }
    }
	#endregion

	#region methods

	/// <summary>
	/// Adds Category object to the Categories collection.
	/// </summary>
	public int Add(Category value)
	{
		// List.Add runs OnValidate and OnInsert first, so null and non-Category values throw
		// ArgumentException; duplicates are accepted, and the new index is returned.
		return List.Add(value);
	}

  public void Add(Category[] values)
  {
    foreach(Category c in values)
    {
      Add(c);
    }
  }

  /// <summary>
  /// Passing this same collection adds to the list it is enumerating, so the enumerator throws
  /// InvalidOperationException.
  /// </summary>
  public void Add(Categories values)
  {
    foreach (Category c in values)
    {
      Add(c);
    }
  }

	/// <summary>
	/// Determines whether the Category object is in the Categories collection.
	/// </summary>
	public bool Contains(Category value)
    {
      return List.Contains(value);
    }

	/// <summary>
	/// Removes Category object from the Categories collection.
	/// </summary>
	public void Remove(Category value)
	{
		List.Remove(value);
	}

	/// <summary>
	/// Called when object has been inserted.
	/// </summary>
	protected override void OnInsert(int index, Object value)
	{
		if (!(value is Category))
		{
			throw new ArgumentException ("value must be of type Category.","value");
		}
	}

	/// <summary>
	/// Called when object has been removed
	/// </summary>
	protected override void OnRemove(int index, Object value)
	{
		if (!(value is Category))
		{
			throw new ArgumentException ("value must be of type Category.","value");
		}
	}

	/// <summary>
	/// Called when when object value has been set.
	/// </summary>
	protected override void OnValidate(Object value)
	{
		// CollectionBase calls this before inserts, sets and removes, so a null value fails here
		// as well, because null is not a Category.
		if (!(value is Category))
		{
			throw new ArgumentException ("value must be of type Category.","value");
		}
	}

	#endregion

    public Category FindByServerInternalName(Guid serverInternalName)
    {
      return FindByServerInternalName(serverInternalName, true);
    }

    /// <summary>
    /// This makes two passes, so a direct child wins over a deeper match with the same Guid. The
    /// recursive call uses the one-argument overload, which always searches deep, so every level
    /// below is searched.
    /// </summary>
    public Category FindByServerInternalName(Guid serverInternalName, bool bDeep)
    {
      foreach(Category c in List)
      {
        if(c.InternalName == serverInternalName)
        {
          return c;
        }
      }

      if(bDeep)
      {
        foreach (Category c in List)
        {
          Category match = c.SubCategories.FindByServerInternalName(serverInternalName);
          if (match != null)
          {
            return match;
          }
        }
      }

      return null;
    }

    public Category FindByInternalName(Guid internalName)
    {
      return FindByInternalName(internalName, true);
    }

    /// <summary>
    /// Compares the same Category.InternalName as the server-name lookup, so the two give identical
    /// results.
    /// </summary>
    public Category FindByInternalName(Guid internalName, bool bDeep)
    {
      return FindByServerInternalName(internalName, bDeep);
    }

    public CategoryParameter FindParameterByInternalName(Guid internalName)
    {
      return FindParameterByInternalName(internalName, true);
    }

    /// <summary>
    /// bDeep is passed to each category's Parameters lookup; the subcategory pass then recurses
    /// with true.
    /// </summary>
    public CategoryParameter FindParameterByInternalName(Guid internalName, bool bDeep)
    {
      foreach (Category c in List)
      {
        CategoryParameter parameter = c.Parameters.FindByInternalName(internalName, bDeep);
        if (parameter != null)
        {
          return parameter;
        }
      }

      if(bDeep)
      {
        foreach (Category c in List)
        {
          CategoryParameter parameter = c.SubCategories.FindParameterByInternalName(internalName, true);
          if (parameter != null)
          {
            return parameter;
          }
        }
      }

      return null;
    }
    private void LoadFromSchemaCategories(Connectivity.Content.SchemaObjects.Categories.Categories schemaCats, Category parentCat, IPathResolver iconPathResolver)
    {
      // The domain name is copied first; the categories themselves come from the Category array.
      this.DomainName = schemaCats.DomainName;
      LoadFromSchemaCategories(schemaCats.Category, parentCat, iconPathResolver);
    }

    private void LoadFromSchemaCategories(CategoryType[] schemaCats, Category parentCat, IPathResolver iconPathResolver)
    {
      if (schemaCats == null)
      {
        return;
      }

      // Every Category built here gets the same parentCat, which is null when CategoriesLoader
      // builds the top level.
      foreach (CategoryType schemaCat in schemaCats)
      {
        Category cat = new Category(schemaCat, parentCat, iconPathResolver);
        Add(cat);
      }
    }
  }
}
