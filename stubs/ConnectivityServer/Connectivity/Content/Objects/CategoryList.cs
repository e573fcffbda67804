// Stand-in for the data server's list of categories.
using System;
using System.Collections;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class CategoryList : ArrayList
    {
    }
}
