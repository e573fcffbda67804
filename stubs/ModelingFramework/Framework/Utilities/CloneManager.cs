// Stand-in for the modelling framework: the service that copies stored objects for copy and paste.
// The framework copied through storage; here each object is copied member by member.
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Framework.Utilities
{
    public class CloneManager
    {
        private static CloneManager sInstance;

        public static CloneManager Instance
        {
            get { return sInstance ?? (sInstance = new CloneManager()); }
        }

        /// <summary>The objects the next clone copies.</summary>
        public List<IStorageObject> ObjectToClone { get; set; } = new List<IStorageObject>();

        /// <summary>The copies the latest clone made: those a paste places in its container.</summary>
        public List<IStorageObject> ClonedObjects { get; private set; } = new List<IStorageObject>();

        /// <summary>Copies of the objects to clone, in order; the objects queued are taken off (the next
        /// paste queues its own: the callers read an empty queue as "nothing queued"). A deep copy keeps the
        /// references inside the set: a copy refers to the copy of an object of the set (itself or in a list),
        /// and each list a copy holds is its own; a copy has no scene node. An object that makes its own deep copy
        /// (ICloneable: the model's placed components, each with a copy of its component) is copied by it.</summary>
        public List<IStorageObject> CloneObjects(bool deep)
        {
            MethodInfo copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            List<IStorageObject> clones = new List<IStorageObject>(ObjectToClone.Count);
            foreach (IStorageObject obj in ObjectToClone)
                clones.Add(obj == null ? null : deep && obj is System.ICloneable ? (IStorageObject)((System.ICloneable)obj).Clone() : (IStorageObject)copy.Invoke(obj, null));
            // a copy is not shown by its original's scene node (storage's clone cuts the node off): it gets its own when shown
            foreach (IStorageObject clone in clones)
                if (clone is Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode)
                    ((Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode)clone).GraphicsCache = null;
            for (int i = 0; deep && i < clones.Count; i++)
            {
                for (System.Type type = clones[i] == null ? null : clones[i].GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(clones[i]);
                        System.Collections.IList list = value as System.Collections.IList;
                        if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                        {
                            System.Collections.IList own = (System.Collections.IList)System.Activator.CreateInstance(value.GetType());
                            foreach (object item in list)
                                own.Add(CopyOf(item, clones));
                            field.SetValue(clones[i], own);
                        }
                        else if (value != null && !field.FieldType.IsValueType)
                        {
                            object copyOfValue = CopyOf(value, clones);
                            if (copyOfValue != value)
                                field.SetValue(clones[i], copyOfValue);
                        }
                    }
                }
            }
            ObjectToClone = new List<IStorageObject>();
            ClonedObjects = clones;
            return clones;
        }

        // The copy of an object queued, or the object itself.
        private object CopyOf(object value, List<IStorageObject> clones)
        {
            int index = ObjectToClone.FindIndex(o => ReferenceEquals(o, value));
            return index < 0 ? value : clones[index];
        }
    }
}
