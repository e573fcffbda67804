using System;
using System.Collections.Specialized;
using System.IO;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>This is a lightweight wrapper over
  /// System.Collections.Specialized.StringCollection.</summary>
	public class CuiFileCollectionBase : StringCollection {
    internal ElementBase Owner
    {
      get
      {
        if (_owner != null)
          return _owner.Target as ElementBase;
        return null;
      }
      set
      {
        // Only CustomizationElement or MenuGroup owners are accepted. Any other type, including
        // null, throws.
        if(!((object)value is CustomizationElement) && !((object)value is MenuGroup))
          throw new InvalidCastException
            (LocalAPIResources.GetString("API_Invalid_Type"));

        if (_owner == null)
          _owner = new WeakReference(value);
        else
          _owner.Target = value;
      }
    }

    /// <summary>Throws if the given value is not a string.</summary>
    protected void OnValidate(object value)
		{
			if(!(value is String))
				throw new InvalidCastException
          (LocalAPIResources.GetString("API_Invalid_Type"));
		}

    /// <summary>Internally notifies this element of changes which would
    /// cause it to marked as 'dirty'.</summary>
		protected virtual void OnModified()
		{
      if(!CustomizationSection.IsParsing && Owner != null)
        Owner.SetIsModified();
    }

		/// <summary>Adds a file to this collection.</summary>
    /// <param name="fileName">An absolute path to a file.</param>
    /// <returns>the index at which this file has been added or
    /// -1 if specified <c>fileName</c> is invalid.</returns>
    /// <remarks>Duplicate file names will not be added in this collection and
    /// the original index will be returned.</remarks>
    public int Add(string fileName)
    {
      // Files are matched by file name only, so a path in a different folder with the same name is
      // treated as a duplicate and replaces the stored entry's text.
      if(String.IsNullOrEmpty(fileName))
        return -1;

      int index = IndexOf(fileName);
      if (index >= 0)
      {
        // Stores the new path when it differs beyond letter case. A change in case alone is
        // ignored.
        if (!Util.IsEqualNoCase(this[index], fileName))
        {
          this[index] = fileName; // Maintain original case.
          OnModified();
        }
        return index;
      }

      int number = base.Add(fileName);
      OnModified();
      return number;
    }
		/// <summary>Adds a file to this collection relative to another file
    /// in this collection.</summary>
    /// <param name="fileName">An absolute path to a file to be inserted.</param>
    /// <param name="insertBefore">An absolute path to another file in this
    /// collection or null.</param>
    /// <remarks><para>If the specified <c>fileName</c> file already exists in
    /// the collection, it will not be inserted into this collection.</para>
    /// <para>If the specified <c>insertBefore</c> value is null, the
    /// <c>fileName</c> will be appended to this collection.</para></remarks>
    public void Add(string fileName, object insertBefore)
    {
      if (String.IsNullOrEmpty(fileName))
        return;

      int index = IndexOf(fileName);
      if (index >= 0)
      {
        if (!Util.IsEqualNoCase(this[index], fileName))
        {
          this[index] = fileName; // Maintain original case.
          OnModified();
        }
        return;
      }

      // If null, we're appending.
      string before = insertBefore as string;
      // An insertBefore that is null, not a string, or not in the list makes this an append.
      int idxBefore = IndexOf(before);
      if(idxBefore < 0)
        base.Add(fileName);
      else
        base.Insert(idxBefore, fileName);

      OnModified();
    }
    /// <summary>Inserts a file to this collection at the specified index.</summary>
    /// <param name="index">A valid zero based index in this collection.</param>
    /// <param name="fileName">An absolute path to a file.</param>
    public void Insert(int index, string fileName)
    {
      if (String.IsNullOrEmpty(fileName))
        return;

      int check = IndexOf(fileName);
      if (check >= 0)
      {
        if (!Util.IsEqualNoCase(this[check], fileName))
        {
          this[check] = fileName; // Maintain original case.
          OnModified();
        }
        return;
      }

      // Throws ArgumentOutOfRangeException when the index is outside 0..Count.
      base.Insert(index, fileName);
      OnModified();
    }

		/// <summary>Gets the zero-based index of a file.</summary>
    /// <param name="fileName">An absolute path to a file.</param>
    /// <remarks>This is not case-sensitive.</remarks>
		public int IndexOf(string fileName)
    {
      // Since we may have the same file name in different paths,
      // we don't use the full name but simply check for the file name string.
      if (String.IsNullOrEmpty(fileName))
        return -1;

      // For example, "C:\a\x.lsp" and "D:\b\X.LSP" match, because only the name "x.lsp" is
      // compared, without regard to case.
      string name = Path.GetFileName(fileName);
      for(int n=0 ; n < Count ; n++)
      {
        string str = this[n];
        if (Util.IsEqualNoCase(Path.GetFileName(str), name))
          return n;
      }
      return -1;
    }
		
		/// <summary>Removes a file from this collection</summary>
    public void Remove(string fileName)
    {
      if (String.IsNullOrEmpty(fileName))
        return;

      int idx = IndexOf(fileName);
      if(idx > -1)
      {
        RemoveAt(idx);
        OnModified();
      }
    }

    /// <summary>Replaces an existing element in this collection with a new
    /// element.</summary>
    public void Replace(string newFile, string oldFile)
    {
      int i = IndexOf(oldFile);
      if(i >= 0)
      {
        // The new name is not checked against other entries, so this can produce duplicates.
        this[i] = newFile;
        OnModified();
      }
    }

		/// <summary>Determines whether a file (case insensitive) exists
		/// in this collection.</summary>
		public bool Contains(string fileName)
		{
			return IndexOf(fileName) > -1;
    }

    public string GetFileNameByIndex(int index)
    {
      return this[index];
    }

    // Helpers
    private WeakReference _owner;
  }
}
