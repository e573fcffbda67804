// Stand-in for the modelling framework: the objects a copy takes; references to any other object are cut off.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public class ClonePreparationContext
    {
        private readonly HashSet<IStorageObject> mIncluded;

        public ClonePreparationContext(IEnumerable<IStorageObject> included)
        {
            mIncluded = new HashSet<IStorageObject>(included);
        }

        public bool IsCutOff(IStorageObject storageObject)
        {
            return !mIncluded.Contains(storageObject) || mCutOff.Contains(storageObject);
        }

        private readonly HashSet<object> mCutOff = new HashSet<object>();

        /// <summary>A copy keeps no copy of this object (or of a handle's target).</summary>
        public void SetCutOff(object value)
        {
            IStorageObjectHandle handle = value as IStorageObjectHandle;
            if (handle != null)
                value = handle.HasTarget ? handle.Target : null;
            if (value != null)
                mCutOff.Add(value);
        }

        /// <summary>The copy takes this object (a handle's target, each element of a collection) along.</summary>
        public void PrepareForCloning(object value)
        {
            IStorageObjectHandle handle = value as IStorageObjectHandle;
            if (handle != null)
                value = handle.Target;
            if (value == null || mCutOff.Contains(value))
                return;

            IStorageObject storageObject = value as IStorageObject;
            if (storageObject != null)
            {
                if (!mIncluded.Add(storageObject))
                    return;
                IStorageObjectCloneable cloneable = value as IStorageObjectCloneable;
                if (cloneable != null)
                    cloneable.PrepareForCloning(this);
                return;
            }
            System.Collections.IEnumerable elements = value as System.Collections.IEnumerable;
            if (elements != null && !(value is string))
            {
                foreach (object element in elements)
                    PrepareForCloning(element);
            }
        }

        /// <summary>SetCutOff for a handle or object of type T.</summary>
        public void SetCutOff<T>(object value)
        {
            SetCutOff(value);
        }

        /// <summary>PrepareForCloning for the T objects a handle or a collection (of objects or handles) names.</summary>
        public void PrepareForCloning<T>(object values)
        {
            PrepareForCloning(values);
        }

        /// <summary>Whether the copy takes this object along.</summary>
        public bool IsObjectProcessedForClone(object value)
        {
            IStorageObjectHandle handle = value as IStorageObjectHandle;
            if (handle != null)
                value = handle.Target;
            IStorageObject storageObject = value as IStorageObject;
            return storageObject != null && mIncluded.Contains(storageObject);
        }
    }
}
