/*
 * Treats two layers as equal when they are the same reference or both non-null with equal UID, and
 * hashes by UID, with null hashing to 0, so hash sets and dictionaries agree with that test.
 */
using System;
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common
{
    public class LayerComparer : IEqualityComparer<ILayer>
    {
        public bool Equals(ILayer x, ILayer y)
        {
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }

            return x.UID == y.UID;
        }

        public int GetHashCode(ILayer layer)
        {
            if (Object.ReferenceEquals(layer, null))
            {
                return 0;
            }

            return layer.UID.GetHashCode();
        }
    }
}
