// Stand-in for the modelling framework: a pathed object whose path elements and object are typed.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TypedPathedObject<TPath, TObject> : PathedObject where TPath : class where TObject : class
    {
        public TypedPathedObject(TObject obj)
            : base(obj)
        {
        }

        /// <summary>The object at the end of the path.</summary>
        public TObject Object
        {
            get { return Target as TObject; }
        }

        protected TypedPathedObject()
        {
        }

        /// <summary>A copy of the other path, read with these types.</summary>
        public TypedPathedObject(PathedObject other)
            : base(other)
        {
        }

        /// <summary>The object-typed path read with these types.</summary>
        public static explicit operator TypedPathedObject<TPath, TObject>(TypedPathedObject<object, object> other)
        {
            return other == null ? null : new TypedPathedObject<TPath, TObject>(other);
        }
    }
}
