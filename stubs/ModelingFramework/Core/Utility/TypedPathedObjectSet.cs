// Stand-in for the modelling framework: a set of pathed objects whose objects are of type T.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TypedPathedObjectSet<T> : Set<PathedObject> where T : class
    {
        /// <summary>The types of the objects the paths end at, each once.</summary>
        public Set<System.Type> Types
        {
            get
            {
                Set<System.Type> types = new Set<System.Type>();
                foreach (PathedObject pathedObject in this)
                    if (pathedObject.Object != null)
                        types.Add(pathedObject.Object.GetType());
                return types;
            }
        }
    }
}
