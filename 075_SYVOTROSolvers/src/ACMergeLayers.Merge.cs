using System;
using System.Collections;
using System.Runtime.InteropServices;

using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Solvers.MergeLayersDefinitions;

namespace SYVOTRO.Solvers
{
    public partial class ACMergeLayers
    {
        /// <summary>
        /// Merges the maps of the feature layers into one new layer at tempFileName in the given system. outputLayers
        /// maps each input layer's handle to the list of its map numbers; semanthicMethod holds, under "Fields",
        /// "Arcs", "Nodes" and "Polygones", the tables CreateMergedFeatureLayersVectors reads (layer handle, then map
        /// number, then input field index to the output field index it joins; a field without entry is added). The
        /// layers, their attribute lists and the copying are the native engine's.
        /// </summary>
        public unsafe void MergeFeatureLayers(Hashtable outputLayers, CoorSys coorSys, Projection projection, Hashtable semanthicMethod, string tempFileName, bool buildPyramide, AsyncMergeLayersController controller)
        {
            if (this.progress == null)
            {
                this.progress = (double*)Marshal.AllocHGlobal(2 * sizeof(double)).ToPointer();
                this.mapProgress = this.progress + 1;
                this.terminateFlag = (bool*)Marshal.AllocHGlobal(sizeof(bool)).ToPointer();
            }
            *this.progress = 0;
            *this.mapProgress = 0;
            *this.terminateFlag = false;
            this.currentError = 0;
            this.buildingPyramide = "Building pyramids";
            this.taskDescription = "Merging layers";
            this.steps_number = 0;
            foreach (ICollection maps in outputLayers.Values)
                this.steps_number += maps.Count;

            GeoCoorSys* geo = (GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
            PrjCoorSys* prj = (PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
            ACLayer* result;
            fixed (char* name = tempFileName)
            {
                result = ACLayer.Create(name, geo, prj);
            }
            ACFieldDescriptionList* fields = ACFieldDescriptionList.New();
            ACFieldDescriptionList* arcs = ACFieldDescriptionList.New();
            ACFieldDescriptionList* nodes = ACFieldDescriptionList.New();
            ACFieldDescriptionList* polygones = ACFieldDescriptionList.New();
            try
            {
                foreach (DictionaryEntry entry in outputLayers)
                {
                    IntPtr layerHandle = (IntPtr)entry.Key;
                    ACLayer* layer = (ACLayer*)layerHandle.ToPointer();
                    foreach (int inputMD in (ICollection)entry.Value)
                    {
                        if (*this.terminateFlag)
                            return;
                        NativeTypes.IntVector* vFields = NativeTypes.IntVector.New();
                        NativeTypes.IntVector* vArcs = NativeTypes.IntVector.New();
                        NativeTypes.IntVector* vNodes = NativeTypes.IntVector.New();
                        NativeTypes.IntVector* vPolygones = NativeTypes.IntVector.New();
                        CreateMergedFeatureLayersVectors(layer, layerHandle, inputMD, fields, arcs, nodes, polygones,
                                                         semanthicMethod["Fields"] as Hashtable, semanthicMethod["Arcs"] as Hashtable,
                                                         semanthicMethod["Nodes"] as Hashtable, semanthicMethod["Polygones"] as Hashtable,
                                                         vFields, vArcs, vNodes, vPolygones);
                        if (ACLayer.GetMapCount(result) == 0)
                            ACLayer.AddMap(result, fields, arcs, nodes, polygones);
                        *this.mapProgress = 0;
                        if (!ACLayer.CopyObjects(result, 0, layer, inputMD, vFields, vArcs, vNodes, vPolygones, this.mapProgress, this.terminateFlag))
                            this.currentError = 1;
                        NativeTypes.IntVector.Delete(vFields);
                        NativeTypes.IntVector.Delete(vArcs);
                        NativeTypes.IntVector.Delete(vNodes);
                        NativeTypes.IntVector.Delete(vPolygones);
                        *this.progress += 1;
                    }
                }
                if (buildPyramide && !*this.terminateFlag)
                {
                    this.taskDescription = this.buildingPyramide;
                    *this.progress = 0;
                    ACLayer.BuildPyramide(result, this.progress, this.terminateFlag);
                }
            }
            finally
            {
                ACFieldDescriptionList.Delete(fields);
                ACFieldDescriptionList.Delete(arcs);
                ACFieldDescriptionList.Delete(nodes);
                ACFieldDescriptionList.Delete(polygones);
                ACLayer.Close(result);
            }
        }

        /// <summary>
        /// Adds the input map's attributes to the merged list and records, for each input attribute in order, the
        /// merged attribute it goes to: the one the dependency table names, else a new one appended to the list.
        /// </summary>
        private unsafe void CreateMergedVector(ACFieldDescriptionList* merged, ACFieldDescriptionList* input, Hashtable dependency, NativeTypes.IntVector* vector)
        {
            int count = ACFieldDescriptionList.Count(input);
            for (int i = 0; i < count; i++)
            {
                object target = dependency == null ? null : dependency[i];
                NativeTypes.IntVector.PushBack(vector, target != null ? (int)target : ACFieldDescriptionList.Add(merged, input, i));
            }
        }
    }
}
