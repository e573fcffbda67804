/*
 * Holds one group's faces, keyed by material name, one OBJFace each.
 */
using System.Collections.Generic;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class OBJGroup
    {
        public Dictionary<string, OBJFace> m_mapMat2Face = new Dictionary<string, OBJFace>();
    }
}
