// Stand-in for the data server's names by language.
using System;
using System.Collections.Specialized;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class LocalizedNameDictionary : ListDictionary
    {
    }
}
