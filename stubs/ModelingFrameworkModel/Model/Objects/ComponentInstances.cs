// Stand-in for the modelling framework's model layer: the component instances placed in a definition.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstances : IEnumerable<ComponentInstance>
    {
        private readonly List<ComponentInstance> mInstances = new List<ComponentInstance>();

        public int Count
        {
            get { return mInstances.Count; }
        }

        public void Add(ComponentInstance instance)
        {
            mInstances.Add(instance);
        }

        public IEnumerator<ComponentInstance> GetEnumerator()
        {
            return mInstances.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
