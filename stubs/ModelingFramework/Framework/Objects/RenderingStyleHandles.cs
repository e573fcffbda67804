// Stand-in for the modelling framework: the rendering styles of a document, in the order they were
// added; IsSet marks that the presets are in place.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class RenderingStyleHandles : IEnumerable<RenderingStyleHandle>
    {
        private readonly List<RenderingStyleHandle> mHandles = new List<RenderingStyleHandle>();

        public bool IsSet { get; set; }

        public int Count
        {
            get { return mHandles.Count; }
        }

        public void AddStyle(RenderingStyleHandle handle)
        {
            mHandles.Add(handle);
        }

        public IEnumerator<RenderingStyleHandle> GetEnumerator()
        {
            return mHandles.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
