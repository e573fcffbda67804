// Stand-in for the modelling framework: the service that copies stored objects for copy and paste.
// The framework copied through storage; here each object is copied member by member (a shallow copy).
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

        /// <summary>Copies of the objects to clone, in order; the objects queued are taken off (the next
        /// paste queues its own: the callers read an empty queue as "nothing queued").</summary>
        public List<IStorageObject> CloneObjects(bool deep)
        {
            MethodInfo copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            List<IStorageObject> clones = new List<IStorageObject>(ObjectToClone.Count);
            foreach (IStorageObject obj in ObjectToClone)
                clones.Add(obj == null ? null : (IStorageObject)copy.Invoke(obj, null));
            ObjectToClone = new List<IStorageObject>();
            return clones;
        }
    }
}
