/*
 * Turns an OBJ file into groups of per-material triangle lists. Read clears earlier results and
 * scans the file twice. The first pass joins continued lines, loads each referenced MTL library
 * into OBJMaterials, counts triangles and flags negative indices. The second pass collects v, vt
 * and vn into file-wide lists and, tracking the current object, group, material and smoothing
 * group, fan-triangulates each f line into the matching OBJFace. RefineMaps then drops empty
 * faces, groups and objects, fills in missing normals and adjusts UVs.
 */
using Autodesk.Catalyst.Components.Core.Math;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class OBJReader
    {
        /// <summary>
        /// File-wide attribute lists in read order; face tokens index into them, and because the
        /// second pass reads sequentially, a negative index resolves against what has been read so
        /// far.
        /// </summary>
        private List<Point3f> m_Vertices = new List<Point3f>();
        private List<Vector3f> m_Normals = new List<Vector3f>();
        private List<Vector2f> m_UVs = new List<Vector2f>();
        /// <summary>
        /// Keyed "objectName/groupName", while OBJObjects lists bare group names per object; every
        /// listed name has an entry here, which RefineMaps relies on when it rebuilds the key.
        /// </summary>
        private Dictionary<string,OBJGroup> m_mapGroups = new Dictionary<string,OBJGroup>();
        private Dictionary<string, List<string>> m_mapObjects = new Dictionary<string, List<string>>();
        private Dictionary<string, OBJMaterial> m_mapMaterials = new Dictionary<string, OBJMaterial>();

        //OBJ File can have "-" inidices on the face.  That should mean, backwards referencing.
        private const string csDefObject = "<def>";
        private const string csDefGroup = "<def>";
        private const string csDefMaterial = "<def>";
        private const string csDefSmooth = "<def>";
        /// <summary>
        /// Set during the first pass if any face line holds a minus followed by a digit; the second
        /// pass resolves such indices either way.
        /// </summary>
        private bool mbHasNegativeIndices = false;

        public Dictionary<string, OBJGroup> OBJGroups
        {
            get { return m_mapGroups; }
        }
        public Dictionary<string, List<string>> OBJObjects
        {
            get { return m_mapObjects; }
        }
        public Dictionary<string, OBJMaterial> OBJMaterials
        {
            get { return m_mapMaterials; }
        }
        public bool HasNegativeIndices
        {
            get { return mbHasNegativeIndices; }
        }
        
        private void Init()
        {
        }

        /// <summary>
        /// Returns true on every path; a missing or unreadable file surfaces as an exception from
        /// File.OpenText or a parse helper instead.
        /// </summary>
        public bool Read(string sOBJFilename)
        {
            //Reset the current params, including previously read data.
            m_Vertices.Clear();
            m_Normals.Clear();
            m_UVs.Clear();
            m_mapObjects.Clear();
            m_mapGroups.Clear();
            m_mapMaterials.Clear();

            //Read First Pass with some file data check and allocate. 
            Read_FirstPass(sOBJFilename);

            //Second Pass     
            Read_SecondPass(sOBJFilename);
         
            return true;
        }

        /// <summary>
        /// Trims, turns tab runs and other whitespace runs into single spaces, and treats anything
        /// under three characters as blank; e.g. "v\t1   2 3" becomes "v 1 2 3", while a lone "g"
        /// is dropped.
        /// </summary>
        private string CleanUpString(string sLine)
        {
            sLine = sLine.Trim();
            if (sLine == string.Empty) return string.Empty;

            sLine = System.Text.RegularExpressions.Regex.Replace(sLine, @"\t+", " ");
            sLine = System.Text.RegularExpressions.Regex.Replace(sLine, @"\s{2,}", " ");
            sLine = sLine.Trim();
            if (sLine.Length < 3) return string.Empty;
            return sLine;
        }

        /// <summary>
        /// Of this pass's work, the material loading and the negative-index flag are kept; the
        /// triangle count goes only to the trace output.
        /// </summary>
        private void Read_FirstPass(string sOBJFilename)
        {
            string sLine = null;
            TextReader reader = File.OpenText(sOBJFilename);
            int nTriangles = 0;
            while ((sLine = reader.ReadLine()) != null)
            {
                sLine = CleanUpString(sLine);
                //Blank Or commented out. 
                if (sLine == string.Empty || sLine[0] == '#')
                {
                    continue;
                }
                //Handling use of \ Character.
                if (sLine[0] == '$') continue;
                // A trailing backslash joins the next line; a blank next line is skipped and the loop
                // reads on, and end of file ends the join.
                while (sLine.EndsWith(@"\"))
                {
                    string sReadNextLine = reader.ReadLine();
                    if (sReadNextLine == null)
                    {
                        sLine = sLine.Substring(0, sLine.Length - 1).Trim();
                        break;
                    }
                    sReadNextLine = CleanUpString(sReadNextLine);
                    if (sReadNextLine != string.Empty)
                    {
                        sLine = sLine.Substring(0, sLine.Length - 1) + " " + sReadNextLine;
                        sLine = System.Text.RegularExpressions.Regex.Replace(sLine, @"\s{2,}", " ");
                    }
                }

                string[] arrSplitLine = sLine.Split(' ');
                if (arrSplitLine.Length > 0)
                {                    
                    if (arrSplitLine[0].Equals("mtllib"))
                    {
                        // Everything after the keyword is taken as one file name, so names with
                        // spaces survive; materials load here, wherever mtllib appears in the
                        // file.
                        string sMtlFilename = sLine.Replace("mtllib ", "");
                        LoadMaterials(sOBJFilename, sMtlFilename);
                    }
                    else if (arrSplitLine[0].Equals("f"))
                    {
                        // An n-corner face yields n-2 fan triangles; "f 1 2 3 4" splits into 5
                        // tokens, giving 4-2=2.
                        int nFaceNumToTriangles = (arrSplitLine.Length - 1);
                        nTriangles += (nFaceNumToTriangles)-2;
                        mbHasNegativeIndices = (mbHasNegativeIndices || Regex.IsMatch(sLine, @"(-\d)"));
                    }
                }
            }
            // IntPtr.Size tells a 64-bit process (8) from a 32-bit one (4); the 32-bit branch also
            // reports free physical memory through the Memory performance counter. Both branches
            // only write diagnostics.
            if (IntPtr.Size == 8)
            {
                Trace.WriteLine(string.Format("x64 Triangle Count : {0}",nTriangles));
            }
            else if (IntPtr.Size == 4) //IntPtr.Size = 4.
            {
                PerformanceCounter performanceCounter = new PerformanceCounter("Memory", "Available MBytes");
                long availableMemory = Convert.ToInt64(performanceCounter.NextValue());
                Trace.WriteLine(string.Format("x86 Triangle Count : {0}",nTriangles));
                Trace.WriteLine(string.Format("x86 Available Memory: {0} MB",availableMemory));                
            }
            reader.Close();
        }

        private void Read_SecondPass(string sOBJFilename)
        {
            string sLine = null;
            string sCurObject = csDefObject;
            // Lines before any o or g land in object "<def>" and group "<def>/<def>", registered
            // up front so the group lookup for faces finds an entry.
            string sCurGroup = csDefObject + "/" + csDefGroup;
            string sCurMaterial = csDefMaterial;
            string sCurSmooth = csDefSmooth;
            TextReader reader = File.OpenText(sOBJFilename);
            m_mapObjects[sCurObject] = new List<string>();
            m_mapObjects[sCurObject].Add(csDefGroup);
            m_mapGroups[sCurGroup] = new OBJGroup();
            // The default material name maps to null, so faces outside any usemtl have no material
            // object.
            m_mapMaterials[csDefMaterial] = null;

            while ((sLine = reader.ReadLine()) != null)
            {
                sLine = CleanUpString(sLine);
                //Blank Or commented out. 
                if (sLine == string.Empty || sLine[0] == '#')
                {
                    continue;
                }

                //Handling use of \ Character.
                if (sLine[0] == '$') continue;
                // Same continuation handling as the first pass, so both passes see identical
                // logical lines.
                while (sLine.EndsWith(@"\"))
                {
                    string sReadNextLine = reader.ReadLine();
                    if (sReadNextLine == null)
                    {
                        sLine = sLine.Substring(0, sLine.Length - 1).Trim();
                        break;
                    }
                    sReadNextLine = CleanUpString(sReadNextLine);
                    if (sReadNextLine != string.Empty)
                    {
                        sLine = sLine.Substring(0, sLine.Length - 1) + " " + sReadNextLine;
                        sLine = System.Text.RegularExpressions.Regex.Replace(sLine, @"\s{2,}", " ");
                    }
                }

                string[] arrSplitLine = sLine.Split(' ');
                if (arrSplitLine.Length > 0)
                {
                    //Vertex(v)
                    if (arrSplitLine[0].Equals("v"))
                    {
                        // Only the first three coordinates are read; an optional w is ignored.
                        Point3f pt = new Point3f(Util.parseFloat(arrSplitLine[1]), Util.parseFloat(arrSplitLine[2]), Util.parseFloat(arrSplitLine[3]));
                        m_Vertices.Add(pt);
                    }
                    //Texture(vt)
                    else if (arrSplitLine[0].Equals("vt"))
                    {
                        // v defaults to 0 when the line gives only u; a third coordinate is
                        // ignored.
                        Vector2f vec = new Vector2f(Util.parseFloat(arrSplitLine[1]), 0.0f);
                        if (arrSplitLine.Length > 2)
                        {
                            vec.y = Util.parseFloat(arrSplitLine[2]);
                        }
                        m_UVs.Add(vec);
                    }
                    //Normal(vn)
                    else if (arrSplitLine[0].Equals("vn"))
                    {
                        Vector3f vec = new Vector3f(Util.parseFloat(arrSplitLine[1]), Util.parseFloat(arrSplitLine[2]), Util.parseFloat(arrSplitLine[3]));
                        m_Normals.Add(vec);
                    }
                    //Object
                    else if (arrSplitLine[0].Equals("o"))
                    {
                        // Repeating an object name resumes its existing group list and default group.
                        sCurObject = sLine.Substring(2);
                        sCurGroup = sCurObject + "/" + csDefGroup;
                        if (!m_mapObjects.ContainsKey(sCurObject))
                        {
                            m_mapObjects[sCurObject] = new List<string>();
                            m_mapObjects[sCurObject].Add(csDefGroup);
                            OBJGroup grp = new OBJGroup();
                            m_mapGroups[sCurGroup] = grp;
                        }
                        // The smoothing group resets on o and g, but the current material carries
                        // over into the new object.
                        sCurSmooth = csDefSmooth;
                    }
                    //Group
                    else if (arrSplitLine[0].Equals("g"))
                    {
                        // The name is the rest of the line after "g "; spaces become underscores,
                        // so "g left arm" gives "left_arm" and several names on one line act as
                        // one group.
                        string sGroupName = sLine.Substring(2);
                        //Note:Group names can have white spaces.                        
                        sGroupName = System.Text.RegularExpressions.Regex.Replace(sGroupName, @"\s+", "_");
                        //Note:Group names can have repeating names.
                        sCurGroup = sCurObject + "/" + sGroupName;
                        OBJGroup grp = null;
                        // Group identity is per object: the same name under another object gets
                        // its own entry and its own place in that object's list.
                        if (!m_mapGroups.ContainsKey(sCurGroup))
                        {
                            grp = new OBJGroup();
                            m_mapGroups[sCurGroup] = grp;
                            m_mapObjects[sCurObject].Add(sGroupName);
                        }
                        grp = m_mapGroups[sCurGroup];
                        sCurSmooth = csDefSmooth;
                    }
                    //Face(f)
                    else if (arrSplitLine[0].Equals("f"))
                    {
                        // Faces go into the OBJFace for the current material within the current
                        // group, created on first use.
                        OBJGroup grp = m_mapGroups[sCurGroup];
                        OBJFace fc = null;
                        if (!grp.m_mapMat2Face.ContainsKey(sCurMaterial))
                        {
                            fc = new OBJFace();
                            fc.MaterialName = sCurMaterial;
                            grp.m_mapMat2Face[sCurMaterial] = fc;
                        }
                        fc = grp.m_mapMat2Face[sCurMaterial];
                        // A face line needs at least three corners; tokens 1..3 form the first
                        // triangle.
                        int[] arrVtxInfo = GetVertexIndex(arrSplitLine[1]);
                        int[] arrVtxInfo02 = GetVertexIndex(arrSplitLine[2]);
                        int[] arrVtxInfo03 = GetVertexIndex(arrSplitLine[3]);
                        fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo, sCurSmooth);
                        fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo02, sCurSmooth);
                        fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo03, sCurSmooth);

                        if (arrSplitLine.Length > 4)
                        {
                            // Fan triangulation around the first corner: "f 1 2 3 4 5" yields
                            // (1,2,3), (1,3,4), (1,4,5), each corner added with the current
                            // smoothing group.
                            for (int i = 4; i < arrSplitLine.Length; i++)
                            {
                                //Use Frist Vertex. 
                                arrVtxInfo02 = arrVtxInfo03;
                                arrVtxInfo03 = GetVertexIndex(arrSplitLine[i]);
                                fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo, sCurSmooth);
                                fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo02, sCurSmooth);
                                fc.Add(m_Vertices, m_UVs, m_Normals, arrVtxInfo03, sCurSmooth);
                            }
                        }
                    }
                    //Material(usemtl)
                    else if (arrSplitLine[0].Equals("usemtl"))
                    {                        
                        // Only the first token names the material; its OBJFace is created now, and
                        // if no face line follows, RefineMaps removes it again.
                        sCurMaterial = arrSplitLine[1];
                        OBJGroup grp = m_mapGroups[sCurGroup];
                        OBJFace fc = null;
                        if (!grp.m_mapMat2Face.ContainsKey(sCurMaterial))
                        {
                            grp.m_mapMat2Face[sCurMaterial] = new OBJFace();
                        }
                        fc = grp.m_mapMat2Face[sCurMaterial];
                        fc.MaterialName = sCurMaterial;
                       }
                    //Smooth
                    else if (arrSplitLine[0].Equals("s"))
                    {
                        // Lowercased so "OFF" and "off" share a key; other spellings such as "1"
                        // and "01" stay distinct smoothing groups.
                        sCurSmooth = arrSplitLine[1].ToLower();
                    }
                }
            }
            // Post-processing needs the complete lists, so it runs after the last line.
            RefineMaps();
            reader.Close();
        }

        //Return array[v,vt,vn]
        private int[] GetVertexIndex(string sFace)
        {            
            // Tokens are "v", "v/vt", "v//vn" or "v/vt/vn". Each present 1-based index is resolved
            // with AbsIndex and made 0-based, and an absent one becomes -1-1=-2. E.g. "3/-1/2"
            // with 5 UVs read gives [2, 4, 1], and "7//2" gives [6, -2, 1].
            string[] arrLine = sFace.Split('/');
            int[] arrData = new int[3];
            arrData[0] = (arrLine.Length > 0 && !string.IsNullOrEmpty(arrLine[0]) ? AbsIndex(Util.parseInt(arrLine[0]), m_Vertices.Count) : -1) - 1;          //vertex index
            arrData[1] = (arrLine.Length > 1 && !string.IsNullOrEmpty(arrLine[1]) ? AbsIndex(Util.parseInt(arrLine[1]), m_UVs.Count) : -1) - 1;          //UV index
            arrData[2] = (arrLine.Length > 2 && !string.IsNullOrEmpty(arrLine[2]) ? AbsIndex(Util.parseInt(arrLine[2]), m_Normals.Count) : -1) - 1;          //normal index

            return arrData;
        }

        //A negative index counts back from the last one read so far: -1 is nCount (1-based).
        private int AbsIndex(int nIndex, int nCount)
        {
            // E.g. with 10 normals read, -3 resolves to 10+1-3=8, which GetVertexIndex then turns
            // into 0-based 7; positive values pass through unchanged.
            return nIndex < 0 ? nCount + 1 + nIndex : nIndex;
        }

        /// <summary>
        /// The MTL path is resolved against the OBJ file's folder, and a library that is not found
        /// is skipped silently. Every attribute line applies to the material named by the latest
        /// newmtl, so a newmtl must come before any attribute.
        /// </summary>
        private void LoadMaterials(string sOBJFileName,string sMTLFileName)
        {            
            sMTLFileName = ResolveFilePath(Path.GetDirectoryName(sOBJFileName), sMTLFileName);
            if (File.Exists(sMTLFileName) == false) return;
            TextReader reader = File.OpenText(sMTLFileName);
            string sLine = null;
            string sMatName = null;
            while ((sLine = reader.ReadLine()) != null)
            {
                sLine = CleanUpString(sLine);
                if (sLine == string.Empty||sLine[0]=='#'||sLine[0]=='$')
                    continue;
                
                string[] arrLine = sLine.Split(' ');
                if (arrLine[0]== "newmtl")
                {
                    // A repeated newmtl name replaces the earlier material with fresh defaults.
                    sMatName = arrLine[1];
                    OBJMaterial mat = new OBJMaterial();
                    mat.Init();
                    m_mapMaterials[sMatName] = mat;
                }
                else if (arrLine[0] == "Ka")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    mat.AddColor(OBJMaterial.ColorType.kAmbient, arrLine);
                }
                else if (arrLine[0] == "Kd")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    mat.AddColor(OBJMaterial.ColorType.kDiffuse, arrLine);
                }
                else if (arrLine[0] == "Ks")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    mat.AddColor(OBJMaterial.ColorType.kSpecular, arrLine);
                }
                else if (arrLine[0] == "d")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    // The last token is read, so options placed before the value are skipped;
                    // opacity under 0.05 is raised to 0.2, e.g. d 0 gives 0.2.
                    mat.Opacity = Util.parseDouble(arrLine[arrLine.Length - 1]);
                    mat.Opacity = mat.Opacity < 0.05 ? 0.2 : mat.Opacity;
                }
                else if (arrLine[0] == "Tr")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    // Tr is transparency, stored as 1 minus the value: Tr 0.25 gives 0.75, and Tr
                    // 1 gives 0, which becomes 0.2. Whichever of d and Tr comes last wins.
                    mat.Opacity = 1.0 - Util.parseDouble(arrLine[arrLine.Length-1]);
                    mat.Opacity = mat.Opacity < 0.05 ? 0.2 : mat.Opacity;
                }
                else if (arrLine[0] == "illum")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    mat.eIllum = (OBJMaterial.IllumVals)(Util.parseInt(arrLine[arrLine.Length - 1]));
                }
                else if (arrLine[0] == "Ns")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    // Clamped to 10..200: Ns 0 gives 10, and Ns 900 gives 200.
                    mat.Shininess = Util.parseDouble(arrLine[1]);
                    mat.Shininess = Math.Max(10.0, mat.Shininess);
                    mat.Shininess = Math.Min(200.0, mat.Shininess);
                }
                else if (arrLine[0] == "Ni")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    // Clamped to 1..10 the same way.
                    mat.RefractiveIndex = Util.parseDouble(arrLine[1]);
                    mat.RefractiveIndex = Math.Max(1.0, mat.RefractiveIndex);
                    mat.RefractiveIndex = Math.Min(10.0, mat.RefractiveIndex);
                }
                else if (arrLine[0] == "map_Kd")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    //Get relative path in one string;
                    string sImagePath = ResolveImagePath(Path.GetDirectoryName(sOBJFileName), string.Join(" ", arrLine, 1, arrLine.Length - 1));
                    mat.DiffuseTexture = sImagePath;
                }
                else if (arrLine[0] == "map_bump")
                {
                    OBJMaterial mat = m_mapMaterials[sMatName];
                    string sImagePath = ResolveImagePath(Path.GetDirectoryName(sOBJFileName), string.Join(" ", arrLine, 1, arrLine.Length - 1));
                    mat.BumpTexture = sImagePath;
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Strips the listed option groups with their arguments and keeps the remainder as the file
        /// name; e.g. "-s 1 1 1 tex/wood.png" reduces to "tex/wood.png".
        /// </summary>
        private string ResolveImagePath(string sDirName, string sVal)
        {
            //Supports following image options.
            //"-s 1.0 1.0 1.0 file.mpc", "-o 0 0 0 file.mpc", "-t 1.0 1.0 1.0 file.mpc",
            //.. "-mm base gain file.mpc", "-texres value file.mpc", "-clamp on off file.mpc", 
            //.. "-blendu on off file.mpc", "-blendv on off file.mpc", "-cc on off file.mpc",file.mpc"

            //Ignore all parameters for now, and just use file.mpc
            sVal = Regex.Replace(sVal, @"(-(blendu|blendv|cc|clamp)\s(on|off))", "");
            sVal = Regex.Replace(sVal, @"(-(mm)\s(\w+)\s(\w+))", "");
            sVal = Regex.Replace(sVal, @"(-(texres)\s(\d+))", "");
            sVal = Regex.Replace(sVal, @"(-(o|s|t)(\s([0-9]*\.[0-9]+|[0-9]+)){1,3})", "");
            sVal = sVal.Trim();

            return ResolveFilePath(sDirName, sVal);
        }

        /// <summary>
        /// Only the file name survives, for rooted and relative values alike, and it is searched
        /// for under sDirName and all its subfolders. The full path is returned only for exactly
        /// one match, otherwise null; e.g. "maps/wood.png" is found as D/a/b/wood.png if that is
        /// the only wood.png below D.
        /// </summary>
        private string ResolveFilePath(string sDirName, string sVal)
        {
            sVal = sVal.Trim();
            string sFileName = null;
            if (Path.IsPathRooted(sVal))
            {
                sFileName = Path.GetFileName(sVal);
            }
            else
            {
                sFileName = Path.GetFileName(Path.GetFullPath(Path.Combine(sDirName, sVal)));
            }
            DirectoryInfo dir = new DirectoryInfo(sDirName);
            string sResult = null;
            try
            {
                // The name is used as a search pattern, so * or ? in it act as wildcards; any
                // exception, such as a missing folder, leaves the result null.
                FileInfo[] fileInfos = dir.GetFiles(sFileName, SearchOption.AllDirectories);
                if (fileInfos.Length == 1)
                {
                    sResult = fileInfos[0].FullName;
                }
            }
            catch 
            {
                //No file exists. no need to report for now.
            }
            return sResult;
        }
        
        //Remove noise data from map.
        private void RefineMaps()
        {
            // Keys are copied to arrays because a dictionary cannot change while it is enumerated,
            // and lists are walked backwards so RemoveAt(j) shifts only entries already visited.
            // Faces without vertices are removed; the rest get smoothed normals when none were
            // read, then UV adjustment. A group left without faces leaves both maps, and an object
            // left without groups is removed.
            string[] arrKeys = m_mapObjects.Keys.ToArray();
            for (int i = arrKeys.Length-1; i >= 0; i--)
            {
                List<string> lst = m_mapObjects[arrKeys[i]];
                for (int j = lst.Count-1; j>=0; j--)
                {
                    string sSigGroup = lst[j];
                    string sGroup = arrKeys[i] + "/" + sSigGroup;
                    OBJGroup grp = m_mapGroups[sGroup];
                    if (grp.m_mapMat2Face.Count > 0)
                    {
                        string[] arrMtlKeys = grp.m_mapMat2Face.Keys.ToArray();
                        for (int k = arrMtlKeys.Length -1; k >=0; k--)
                        {
                            OBJFace face = grp.m_mapMat2Face[arrMtlKeys[k]];
                            if (face.Vertices.Count == 0)
                            {
                                grp.m_mapMat2Face.Remove(arrMtlKeys[k]);
                            }
                            else
                            {
                                //Generate normals right here.
                                if (face.HasNormals == false)
                                {
                                    face.CalcNormals(true);
                                }
                                // Runs once per face here; NormalizeTextures flips v on every
                                // call.
                                face.NormalizeTextures();
                            }
                        }
                    }
                    if (grp.m_mapMat2Face.Count == 0)
                    {
                        m_mapGroups.Remove(sGroup);
                        lst.RemoveAt(j);
                    }
                }
                if (lst.Count == 0)
                {
                    m_mapObjects.Remove(arrKeys[i]);
                }
            }
        }
        /// <summary>
        /// Counts come from the file-wide lists, before triangulation copies corners into faces.
        /// </summary>
        public string DebugGeomInfo()
        {
           return string.Format("No. of Vertices/Normals/UVs : {0}/{1}/{2}",m_Vertices.Count,m_Normals.Count,m_UVs.Count);
        }
    }
}
