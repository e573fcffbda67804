// Stand-in for the modelling framework's model layer: the component instances placed in a definition.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstances : IEnumerable<ComponentInstance>, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode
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

        /// <summary>The container's scene node: an instance added or put in is shown under it, one taken out leaves it.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject GraphicsCache { get; set; }

        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return Graphics.ComponentGraphicsFactory.Instance; }
        }

        public void Add(ComponentInstance instance)
        {
            Insert(mInstances.Count, instance);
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

        /// <summary>Takes the instance out; it keeps its parent.</summary>
        public bool Remove(ComponentInstance instance)
        {
            if (!mInstances.Remove(instance))
                return false;
            Graphics.ComponentGraphicsFactory.Instance.DetachChild(GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node, instance);
            Fire(instance, false);
            return true;
        }

        /// <summary>Puts the instance at the index (at the end when the index is past it).</summary>
        public void Insert(int index, ComponentInstance instance)
        {
            if (index < 0 || index > mInstances.Count)
                index = mInstances.Count;
            mInstances.Insert(index, instance);
            Graphics.ComponentGraphicsFactory.Instance.AttachChild(GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node, instance);
            if (mOwner != null)
            {
                instance.Parent = mOwner;
            }
            Fire(instance, true);
        }

        /// <summary>The component-instance events of the owner's document's application say the instance was added
        /// (or removed), as a definition's bodies tell theirs.</summary>
        private void Fire(ComponentInstance instance, bool added)
        {
            ModelDocument document = mOwner == null ? null : mOwner.Document;
            Autodesk.Catalyst.Components.Framework.Objects.Application application = document == null ? null : document.Application;
            Events.ComponentInstanceEvents events = application == null ? null : application.EventManager["Catalyst-Events-ComponentInstance"] as Events.ComponentInstanceEvents;
            if (events != null)
                events.Fire(new Events.ComponentInstanceEventContext(application) { Sender = mOwner, Document = document, Instance = instance }, added);
        }
    
        /// <summary>Puts the instance just after the reference one (at the end when that is not here).</summary>
        public void AddAfter(ComponentInstance instance, ComponentInstance reference)
        {
            int index = reference == null ? -1 : FindIndex(reference);
            if (index < 0)
                Add(instance);
            else
                Insert(index + 1, instance);
        }

        /// <summary>Puts the instance just before the reference one (at the end when that is not here).</summary>
        public void AddBefore(ComponentInstance instance, ComponentInstance reference)
        {
            int index = reference == null ? -1 : FindIndex(reference);
            if (index < 0)
                Add(instance);
            else
                Insert(index, instance);
        }
    }
}
