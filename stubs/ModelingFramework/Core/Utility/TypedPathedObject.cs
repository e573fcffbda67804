// Stand-in for the modelling framework: a pathed object whose path elements and object are typed.
// The object-typed form (TypedPathedObject<object, object>) is the PathedObject.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TypedPathedObject<TPath, TObject> : IEnumerable<object> where TPath : class where TObject : class
    {
        private readonly List<object> mPath = new List<object>();

        /// <summary>A path of the one object; a path handed in as the object is copied.</summary>
        public TypedPathedObject(TObject obj)
        {
            TypedPathedObject<object, object> path = obj as TypedPathedObject<object, object>;
            if (path != null)
                mPath.AddRange(path.ToArray());
            else
                mPath.Add(obj);
        }

        /// <summary>The object at the end of the path.</summary>
        public TObject Object
        {
            get { return Target as TObject; }
        }

        protected TypedPathedObject()
        {
        }

        /// <summary>A copy of the other path, read with these types; no path (a model path with no scene nodes
        /// here, which are not built without a renderer) gives an empty one.</summary>
        public TypedPathedObject(TypedPathedObject<object, object> other)
        {
            if (other != null)
                mPath.AddRange(other.ToArray());
        }

        /// <summary>The object-typed path read with these types.</summary>
        public static explicit operator TypedPathedObject<TPath, TObject>(TypedPathedObject<object, object> other)
        {
            return other == null ? null : new TypedPathedObject<TPath, TObject>(other);
        }

        /// <summary>The typed path read as an object-typed path.</summary>
        public static explicit operator PathedObject(TypedPathedObject<TPath, TObject> other)
        {
            return other == null ? null : new PathedObject(other.ToArray());
        }

        /// <summary>Adds an object at the end of the path.</summary>
        public void Push(object obj)
        {
            mPath.Add(obj);
        }

        /// <summary>Adds an object at the start of the path (as the new outermost owner).</summary>
        public void AddFirst(object obj)
        {
            mPath.Insert(0, obj);
        }

        /// <summary>Takes the object at the end of the path off.</summary>
        public void Pop()
        {
            mPath.RemoveAt(mPath.Count - 1);
        }

        /// <summary>Takes objects off the end of the path up to the first (outermost) object of the
        /// type; keep: whether that object stays. False (path unchanged) when the path has none.</summary>
        public bool PopToFirst(System.Type type, bool keep)
        {
            int index = mPath.FindIndex(o => type.IsInstanceOfType(o));
            if (index < 0)
                return false;
            mPath.RemoveRange(keep ? index + 1 : index, mPath.Count - (keep ? index + 1 : index));
            return true;
        }

        /// <summary>The objects of the path, outermost first.</summary>
        public object[] ToArray()
        {
            return mPath.ToArray();
        }

        /// <summary>The objects of the path, outermost first.</summary>
        public object[] ToObjectArray()
        {
            return ToArray();
        }

        /// <summary>The objects of the path, outermost first.</summary>
        public List<object> ObjectPath
        {
            get { return new List<object>(mPath); }
        }

        /// <summary>The objects of the path, outermost first.</summary>
        public IEnumerator<object> GetEnumerator()
        {
            return mPath.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The object at the index, 0 being the outermost.</summary>
        public object this[int index]
        {
            get { return mPath[index]; }
        }

        /// <summary>The outermost object of the path.</summary>
        public object First
        {
            get { return mPath.Count > 0 ? mPath[0] : null; }
        }

        /// <summary>The number of objects in the path.</summary>
        public int Length
        {
            get { return mPath.Count; }
        }

        /// <summary>The object at the end of the path.</summary>
        public object Target
        {
            get { return mPath.Count > 0 ? mPath[mPath.Count - 1] : null; }
        }

        /// <summary>Whether this path starts with the other path's objects.</summary>
        public bool BeginsWith(PathedObject other)
        {
            if (other == null || other.Length > Length)
                return false;
            for (int i = 0; i < other.Length; i++)
                if (!Equals(this[i], other[i]))
                    return false;
            return true;
        }

        /// <summary>Whether the other is a path of the same objects, in the same order.</summary>
        public override bool Equals(object obj)
        {
            TypedPathedObject<TPath, TObject> other = obj as TypedPathedObject<TPath, TObject>;
            return !ReferenceEquals(other, null) && System.Linq.Enumerable.SequenceEqual(mPath, other.mPath);
        }

        /// <summary>The same for every path: a path is pushed or popped while sets and maps hold it, so its
        /// hash may not follow its objects.</summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool operator ==(TypedPathedObject<TPath, TObject> a, TypedPathedObject<TPath, TObject> b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(TypedPathedObject<TPath, TObject> a, TypedPathedObject<TPath, TObject> b)
        {
            return !(a == b);
        }

        /// <summary>Makes this path a copy of the other.</summary>
        public void Copy(PathedObject other)
        {
            object[] objects = other != null ? other.ToArray() : new object[0];
            mPath.Clear();
            mPath.AddRange(objects);
        }
    }
}
