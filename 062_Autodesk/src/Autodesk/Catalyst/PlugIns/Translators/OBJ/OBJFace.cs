/*
 * Collects the triangles of one material in one group as flat per-corner lists. The reader calls
 * Add once per corner, copying the position, UV and normal from its file-wide lists, so each
 * consecutive triple of Vertices is a triangle. Each corner is also filed under its smoothing
 * group and source vertex for CalcNormals to average. Every UV added widens TexBounds, which
 * NormalizeTextures reads.
 */
using Autodesk.Catalyst.Components.Core.Math;
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class OBJFace
    {
        private string m_sMaterial = "<def>";
        private List<Point3f> m_lstVertices = new List<Point3f>();
        private List<Vector3f> m_lstNormals = new List<Vector3f>();
        private List<Vector2f> m_lstUVs = new List<Vector2f>();
        private List<int> m_lstIndices = new List<int>();
        /// <summary>
        /// Maps "smoothGroup_vertexIndex" to every corner position built from that source vertex in
        /// that smoothing group; e.g. key "1_4" collects all corners that used 0-based vertex 4
        /// under "s 1".
        /// </summary>
        private Dictionary<string, List<int>> m_mapSmoothGroup = new Dictionary<string, List<int>>();
        private TextureBounds m_TextureBounds = new TextureBounds();
        public string MaterialName 
        {
            get { return m_sMaterial; }
            set { m_sMaterial = value; }
        }
        public List<Point3f> Vertices
        {
            get { return m_lstVertices; }
        }
        public List<Vector3f> Normals
        {
            get { return m_lstNormals; }
        }
        public List<Vector2f> UVs
        {
            get { return m_lstUVs; }
        }
        public List<int> Indices
        {
            get { return m_lstIndices; }
        }
        public TextureBounds TexBounds
        {
            get { return m_TextureBounds; }
        }
        public bool HasNormals
        {
            get { return m_lstNormals.Count > 0; }
        }
        /// <summary>
        /// Slots hold 0-based indices from the reader, with -2 meaning the slot was absent from the
        /// face token. A negative vertex slot drops the whole corner, while the tex and normal
        /// slots are copied only when they are not -2.
        /// </summary>
        public void Add(List<Point3f> vtx, List<Vector2f> tex, List<Vector3f> nml, int[] arrVtxInfo, string sSmoothGroup)
        {
            //arrVtxInfo[0] = vtx, [1] = tex, [2] = nml.  If vtx < 0, then skip this data. 

            if (arrVtxInfo[0] < 0)
            {
                return;
            }
            string sVtx2SmoothGroup = string.Format("{0}_{1}",sSmoothGroup,arrVtxInfo[0]);
            List<int> lst = null;
            if (!m_mapSmoothGroup.ContainsKey(sVtx2SmoothGroup))
            {
                m_mapSmoothGroup[sVtx2SmoothGroup] = new List<int>();
            }
            lst = m_mapSmoothGroup[sVtx2SmoothGroup];
            // The index recorded is the position the vertex is about to take, so Add numbers
            // corners 0,1,2,... in step with Vertices.
            m_lstIndices.Add(Vertices.Count);
            lst.Add(Vertices.Count);
            if(arrVtxInfo[0]>=0)
            {
                Vertices.Add(vtx[arrVtxInfo[0]]);
            }
            if (arrVtxInfo[1] != -2)
            {
                Vector2f vecTex = tex[arrVtxInfo[1]];
                m_TextureBounds.Add(vecTex);
                UVs.Add(vecTex);
            }
            if (arrVtxInfo[2] != -2)
            {
                Normals.Add(nml[arrVtxInfo[2]]);
            }
        }
        /// <summary>
        /// Appends one zero normal per vertex, then fills each consecutive triple with the unit
        /// normal of (v0-v1)x(v1-v2). The vertex count must be a multiple of three or the i+1/i+2
        /// reads run past the end. RefineMaps calls this only when no normals were read, so the
        /// appended entries line up with Vertices from index 0.
        /// </summary>
        public void CalcNormals(bool bSmooth= false)
        {
            int i=0;
            for (i = 0; i < Vertices.Count; i++)
            {
                Normals.Add(Vector3f.kZeroVec);
            }
            for(i = 0; i < Vertices.Count; i += 3)
            {
                Vector3f vec01 = Vertices[i]-Vertices[i+1];
                Vector3f vec21 = Vertices[i+1]-Vertices[i+2];
                Vector3f vec =vec01.crossProduct(vec21);
                vec.normalize();
                Normals[i] = vec;
                Normals[i+1] = vec;
                Normals[i+2] = vec;
            }           
            if(!bSmooth)
            {
                return;
            }
            // Averaging joins only corners that share both the source vertex and the
            // smoothing-group string; "off" and the default "<def>" are plain keys too, so their
            // shared corners are averaged as well.
            foreach(KeyValuePair<string,List<int>> kvpI2V in m_mapSmoothGroup)
            {
                List<int> lstVtxIdx=kvpI2V.Value;
                if(lstVtxIdx.Count>=2)
                {
                    Vector3f vecSum = Vector3f.kZeroVec;
                    for (i = 0; i < lstVtxIdx.Count; i++)
                    {
                        vecSum += Normals[lstVtxIdx[i]];
                    }
                    vecSum /= (float)lstVtxIdx.Count;
                    vecSum.normalize();
                    for (i = 0; i < lstVtxIdx.Count; i++)
                    {
                        Normals[lstVtxIdx[i]] = vecSum;
                    }
                }
            }
        }

        /// <summary>
        /// Within 0..1 bounds only v is flipped, e.g. 0.2 becomes 0.8. Otherwise v is first wrapped
        /// with C#'s dividend-signed %, e.g. -0.25 -&gt; 1+(-0.25)=0.75 -&gt; 0.25, and 1.25 -&gt;
        /// 0.25 -&gt; 0.75. u never changes, and each call flips v again.
        /// </summary>
        public void NormalizeTextures()
        {
            //Support wrapping.
            int i = 0;
            if (m_TextureBounds.IsWithinUnit())
            {
                for (i = 0; i < UVs.Count; i++)
                {
                    Vector2f tex = UVs[i];
                    tex.y = Math.Abs(1.0f - tex.y);
                    UVs[i] = tex;
                }
                return;
            }            
            for (i = 0; i < UVs.Count; i++)
            {
                Vector2f tex = UVs[i];
                if (tex.y < 0.0f)
                {
                   tex.y = 1.0f+(tex.y%1.0f);
                }
                else if (tex.y > 1.0f)
                {
                    tex.y = tex.y % 1.0f;
                }
                tex.y = Math.Abs(1.0f - tex.y);
                UVs[i] = tex;
            }
        }
    }
}
