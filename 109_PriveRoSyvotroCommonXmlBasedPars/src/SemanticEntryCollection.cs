/*
 * Typed CollectionBase list of semantic entries, with lookup by entry name.
 */
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class SemanticEntryCollection : System.Collections.CollectionBase
	{
		public virtual int Add(SemanticEntry entry)
		{
			return List.Add(entry);
		}
		public SemanticEntry this[int index]
		{
			get
			{
				return List[index] as SemanticEntry;
			}

			set
			{
				List[index] = value;
			}
		}

		public SemanticEntry GetItem(string entryName)
		{
			int index = GetEntryIndex(entryName);
			if (index < 0)
				return null;
			return List[index] as SemanticEntry;
		}

		/// <summary>
		/// Linear scan that returns the first entry whose name matches exactly, case included, or
		/// -1. When names repeat, the later entries are never returned.
		/// </summary>
		private int GetEntryIndex(string entryName)
		{
			int index = -1;
			for (int i = 0; i < Count; i++)
			{
				SemanticEntry entry = this[i];
				if (entry.EntryName == entryName)
				{
					index = i;
					break;
				}
			}
			return index;
		}
	}
	
}
