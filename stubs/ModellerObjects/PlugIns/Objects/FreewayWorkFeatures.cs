// Stand-in for the modeller's object model: a folder of a component's work features (its work
// planes, axes and points, or those of its origin), shown or hidden together.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkFeatures : System.Collections.IEnumerable
    {
        private bool mVisible = true;
        private readonly System.Collections.Generic.List<object> mFeatures = new System.Collections.Generic.List<object>();

        public void Add(object feature)
        {
            mFeatures.Add(feature);
        }

        /// <summary>Whether the folder holds the work feature.</summary>
        public bool Find(object feature)
        {
            return mFeatures.Contains(feature);
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool Remove(object feature)
        {
            return mFeatures.Remove(feature);
        }

        /// <summary>The work features, in the order they were added.</summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mFeatures.GetEnumerator();
        }
    }
}
