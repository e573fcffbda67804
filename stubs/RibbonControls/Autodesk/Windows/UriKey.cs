// Stand-in for the ribbon library: names a resource by the dictionary it is in and its key.
using System;

namespace Autodesk.Windows
{
    public class UriKey
    {
        public UriKey(Uri uri, object key)
        {
            Uri = uri;
            Key = key;
        }

        public Uri Uri { get; private set; }
        public object Key { get; private set; }
    }
}
