// Stand-in for the modelling framework's model layer: the component instances placed in a definition.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstances : IEnumerable<ComponentInstance>
    {
        private readonly List<ComponentInstance> mInstances = new List<ComponentInstance>();
        private readonly ComponentDefinition mOwner;

        public ComponentInstances()
        {
        }

        /// <summary>The instances placed in the definition: each one added gets it as its parent.</summary>
        public ComponentInstances(ComponentDefinition owner)
        {
            mOwner = owner;
        }

        public int Count
        {
            get { return mInstances.Count; }
        }

        public void Add(ComponentInstance instance)
        {
            mInstances.Add(instance);
            if (mOwner != null)
            {
                instance.Parent = mOwner;
            }
        }

        /// <summary>The index of the instance, or -1.</summary>
        public int FindIndex(ComponentInstance instance)
        {
            return mInstances.IndexOf(instance);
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
