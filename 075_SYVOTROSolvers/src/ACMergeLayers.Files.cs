using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    /// <summary>
    /// The by-file-name calls 072's VectorMerger makes: check, size, and merge of whole
    /// layer files into one, through MergeFeatureLayers above. Opening the layers is the native engine's.
    /// </summary>
    public partial class ACMergeLayers
    {
        /// <summary>
        /// True when every file exists and opens as a feature layer. A missing file is ACFileNotFoundException.
        /// </summary>
        public unsafe bool CanMergeFeatureLayers(List<string> fileNames, CoorSys coorSys, Projection projection)
        {
            CheckFiles(fileNames);
            foreach (string fileName in fileNames)
            {
                ACLayer* layer = OpenLayer(fileName);
                if (layer == null)
                    return false;
                SystemNet.SpatialDataEnum type = ACSdeNet.LayerType(new IntPtr(layer));
                ACLayer.Close(layer);
                if (!SystemNet.IsFeatureObject(type))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// size receives the sum of the source files' sizes, which the merged layer holds; true when the
        /// destination's drive has that much free.
        /// </summary>
        public bool CheckAvailableDiskSpace(List<string> fileNames, string destFileName, ref ulong size)
        {
            CheckFiles(fileNames);
            ulong needed = 0;
            foreach (string fileName in fileNames)
                needed += (ulong)new FileInfo(fileName).Length;
            size = needed;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Merges every map of every file into destFileName. No field dependencies are given, so each input field
        /// is added to the merged lists. True when all maps were copied and the merge was not stopped.
        /// </summary>
        public unsafe bool MergeFeatureLayers(List<string> fileNames, CoorSys coorSys, Projection projection, string destFileName)
        {
            CheckFiles(fileNames);
            Hashtable outputLayers = new Hashtable();
            Hashtable semanthicMethod = new Hashtable();
            string[] kinds = { "Fields", "Arcs", "Nodes", "Polygones" };
            foreach (string kind in kinds)
                semanthicMethod[kind] = new Hashtable();
            try
            {
                foreach (string fileName in fileNames)
                {
                    ACLayer* layer = OpenLayer(fileName);
                    if (layer == null)
                        throw new ACOpenFileException(fileName);
                    ArrayList maps = new ArrayList();
                    int count = ACLayer.GetMapCount(layer);
                    for (int map = 0; map < count; map++)
                        maps.Add(map);
                    outputLayers.Add(new IntPtr(layer), maps);
                    // each layer's (empty) table of maps: no map names a dependency
                    foreach (string kind in kinds)
                        ((Hashtable)semanthicMethod[kind])[new IntPtr(layer)] = new Hashtable();
                }
                MergeFeatureLayers(outputLayers, coorSys, projection, semanthicMethod, destFileName, false, null);
                return this.currentError == 0 && !*this.terminateFlag;
            }
            finally
            {
                foreach (IntPtr layer in outputLayers.Keys)
                    ACLayer.Close((ACLayer*)layer.ToPointer());
            }
        }

        private static void CheckFiles(List<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                if (!File.Exists(fileName))
                    throw new ACFileNotFoundException(fileName);
            }
        }

        private static unsafe ACLayer* OpenLayer(string fileName)
        {
            fixed (char* name = fileName)
            {
                return ACLayer.Open(name);
            }
        }
    }
}
