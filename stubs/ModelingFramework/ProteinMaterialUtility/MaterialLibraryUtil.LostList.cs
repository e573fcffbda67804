// Stand-in for the material library: the names of the materials a loaded document asked for and the
// library could not find (none are lost in this plain library; callers read and clear the list).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public static partial class MaterialLibraryUtil
    {
        private static readonly List<string> sLostList = new List<string>();

        public static List<string> GetLostList()
        {
            return new List<string>(sLostList);
        }

        public static void ClearLostList()
        {
            sLostList.Clear();
        }
    }
}
