// Stand-in for the modelling framework: a paste of copied objects into a container; each pasted object
// is fixed up once, and the fix-up reaches the objects it names (handles, collections, traits).
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public class PasteContainerContext
    {
        private readonly object mRootPasteContainer;
        private readonly HashSet<object> mFixedUp = new HashSet<object>();

        public PasteContainerContext(object pasteContainer)
        {
            mRootPasteContainer = pasteContainer;
        }

        /// <summary>The container the paste was made into (a document or a document object).</summary>
        public object RootPasteContainer
        {
            get { return mRootPasteContainer; }
        }

        /// <summary>The stored object the pasted objects go into.</summary>
        public IStorageObject CurrentPasteContainer
        {
            get { return mRootPasteContainer as IStorageObject; }
        }

        /// <summary>Fixes up the T objects a handle or a collection (of objects or handles) names.</summary>
        public void PostPasteFixup<T>(object values)
        {
            PostPasteFixup(values);
        }

        /// <summary>Fixes up a pasted object, the target of a handle, or each element of a collection.</summary>
        public void PostPasteFixup(object value)
        {
            IStorageObjectHandle handle = value as IStorageObjectHandle;
            if (handle != null)
                value = handle.Target;
            if (value == null || !mFixedUp.Add(value))
                return;

            IStorageObjectCloneable cloneable = value as IStorageObjectCloneable;
            if (cloneable != null)
            {
                cloneable.PostPasteFixup(this);
                return;
            }
            IEnumerable elements = value as IEnumerable;
            if (elements != null && !(value is string))
            {
                foreach (object element in elements)
                    PostPasteFixup(element);
            }
        }
    }
}
