// Stand-in for the modelling framework: enumerates the objects behind a list of handles.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectHandleEnumerator<T> : IEnumerator<T> where T : class
    {
        private readonly IEnumerator<StorageObjectHandle<T>> mHandles;

        public StorageObjectHandleEnumerator(IEnumerator<StorageObjectHandle<T>> handles)
        {
            mHandles = handles;
        }

        public T Current
        {
            get { return mHandles.Current; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return mHandles.MoveNext();
        }

        public void Reset()
        {
            mHandles.Reset();
        }

        public void Dispose()
        {
            mHandles.Dispose();
        }
    }
}
