/*
 * Assigns each distinct sketch geometry a positive integer id, starting at 1 and rising by one for
 * each new entry, and keeps the mapping in a dictionary. Add returns the existing id for a repeat
 * and -1 for null. FindGeomId returns -1 for unknown geometry.
 */
using System.Collections;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    public class SolverGeometries : System.Collections.IEnumerable
    {
        private const int kInvalidId = -1;

        public SolverGeometries(int capacity)
        {
            m_geometries = new Dictionary<FreewayObjects.SketchGeometry, int>(capacity);
            m_nextGeomId = 1;
        }

        public virtual IEnumerator GetEnumerator()
        {
            return m_geometries.GetEnumerator();
        }

        public int Count
        {
            get { return m_geometries.Count; }
        }
        
        public int Add(FreewayObjects.SketchGeometry geom)
        {
            int id = kInvalidId;

            // For example, adding A, B and then A again returns 1, 2, 1 and leaves the next id at
            // 3. On a miss, TryGetValue sets id to 0, but it is overwritten before it is returned.
            if ((null != geom) && !m_geometries.TryGetValue(geom, out id))
            {
                id = m_nextGeomId;
                m_nextGeomId++;
                m_geometries.Add(geom, id);
            }

            return id;
        }

        public int FindGeomId(FreewayObjects.SketchGeometry geom)
        {
            int id = kInvalidId;
            return m_geometries.TryGetValue(geom, out id) ? id : kInvalidId;
        }

        private Dictionary<FreewayObjects.SketchGeometry, int> m_geometries;
        private int m_nextGeomId;
    }
}
