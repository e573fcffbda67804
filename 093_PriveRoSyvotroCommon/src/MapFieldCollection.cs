/*
 * Extends a Collection of MapField with lookups by Caption or ID and with removal of every field
 * flagged IsSemantic. ToMapFieldCollection copies any MapField sequence into a new collection
 * through AddRange.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Field collection class.
    /// </summary>
    public class MapFieldCollection : Collection<MapField>
    {
        public MapField this[string name]
        {
            // First throws InvalidOperationException when no caption matches, and the earliest
            // field wins when captions repeat.
            get { return this.First(mf => mf.Caption == name); }
        }

        public MapField[] ToArray()
        {
            // The explicit type argument binds this call to Enumerable.ToArray, not back to this
            // method.
            return this.ToArray<MapField>();
        }

        public bool Contains(string name)
        {
            return this.ContainsSource<MapField>(mf => mf.Caption == name);
        }

        public bool Contains(int id)
        {
            return this.ContainsSource<MapField>(mf => mf.ID == id);
        }

        public int GetIndexByName(string name)
        {
            return this.IndexOf(mf => mf.Caption == name);
        }

        public int GetIndexByID(int id)
        {
            return this.IndexOf(mf => mf.ID == id);
        }

        public void RemoveSemantics()
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].IsSemantic)
                {
                    // i-- makes the loop check the element that shifted into slot i; with semantic
                    // fields at 0 and 1, both are removed.
                    this.RemoveAt(i--);
                }
            }
        }

        public void AddRange(IEnumerable<MapField> collection)
        {
            this.AddRange<MapField>(collection);
        }
    }

    public static class MapFieldExtesibleMethod
    {
        public static MapFieldCollection ToMapFieldCollection(
            this IEnumerable<PriveRo.Syvotro.Common.MapField> collection)
        {
            MapFieldCollection newMapFieldCollection = new MapFieldCollection();
            newMapFieldCollection.AddRange(collection);
            return newMapFieldCollection;
        }
    }
}
