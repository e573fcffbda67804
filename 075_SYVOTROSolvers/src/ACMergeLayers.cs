/*
 * Exposes a layer-merging solver whose progress and cancellation live in unmanaged memory reached
 * through raw pointers, so callers poll and stop it by reading and writing those cells. Progress
 * reporting switches between a raw percentage during pyramid building and a step-based percentage
 * otherwise. For each input layer, per-kind field lists are fetched and merged into vectors using
 * dependency tables keyed first by layer handle and then by input index.
 */
using System;
using System.Collections;
using System.Reflection;

using PriveRo.Common;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Localization;
using PriveRo.Syvotro.Common.Platform;
using PriveRo.Syvotro.Common.Diagnostics.Logging;
using PriveRo.Syvotro.Common.Configuration;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.ACSpatial;
using PriveRo.Syvotro.Core.ACTopology;
using PriveRo.Syvotro.Core.QTSpatialIndex;
using PriveRo.Syvotro.Common.SolverAPI;

namespace SYVOTRO.Solvers
{
    public partial class ACMergeLayers:PriveRo.Syvotro.Solvers.MergeLayersDefinitions.IMergeLayersSolver
    {        
        public long currentError;

        public ACMergeLayers()
            : base()
        {                                                             
        }
        /// <summary>
        /// Progress, map progress and the terminate flag are dereferenced without checks, so all
        /// three must point at live memory before Progress, Terminate or GetProgressStatus is used.
        /// </summary>
        unsafe private double* progress;
        unsafe private double* mapProgress;
        unsafe private bool* terminateFlag;
        private string taskDescription;
        private string buildingPyramide;
        public string BuildingPyramide
        {
            get { return this.buildingPyramide; }
        }
        public double Progress
        {
            get
            {
                unsafe
                {
                    return *this.progress;
                }
            }
        }
        public string TaskDescription
        {
            get
            {
                return this.taskDescription;
            }
        }

        public bool Terminate
        {
            get
            {
                unsafe
                {
                    return *this.terminateFlag;
                }
            }
            set
            {
                unsafe
                {
                    *this.terminateFlag = value;
                }
            }
        }
        /// <summary>
        /// Divisor for the step-based percentage; a value of zero makes the double division yield
        /// infinity or NaN rather than throw.
        /// </summary>
        private double steps_number;
        public double StepsNumber
        {
            get { return this.steps_number; }
            set { this.steps_number = value; }
        }

        #region PlugInManager Interface Implementation
        public virtual void Load(ICorePlatform corePlatform)
        {
                                                          
        }

        public virtual void Unload(ICorePlatform corePlatform)
        {
                                 
        }

        #endregion PlugInManager Interface Implementation


        #region ISpatialSolver Interface Implementation
        /// <summary>
        /// Gets the execution status.
        /// </summary>
        public unsafe double GetProgressStatus()
        {
            double progress = 0;

            // Compares string references, not contents: only when the task description is the very
            // same string object as the pyramid text is the stored value returned as-is.
            if ((object)this.TaskDescription == (object)this.BuildingPyramide)
            {                               
                progress = *this.progress;
            }
            else
            {
                // Whole steps plus the fraction of the current map, scaled to percent; e.g.
                // progress 2, map progress 50 and 4 steps give 100 * (2 + 0.5) / 4 = 62.5.
                progress = 100.0 * (*this.progress + (*this.mapProgress) / 100.0) / this.steps_number; 
            }

            return progress;
        }
        #endregion ISpatialSolver Interface Implementation

        private unsafe void CreateMergedFeatureLayersVectors(ACLayer* layer, IntPtr layerHandle, int inputMD, ACFieldDescriptionList* fields, ACFieldDescriptionList* arcs,
                                                             ACFieldDescriptionList* nodes, ACFieldDescriptionList* polygones,
                                                             Hashtable semanticDependencyFields, Hashtable semanticDependencyArcs,
                                                             Hashtable semanticDependencyNodes, Hashtable semanticDependencyPolygones,
            NativeTypes.IntVector* vFields, NativeTypes.IntVector* vArcs,
            NativeTypes.IntVector* vNodes, NativeTypes.IntVector* vPolygones)
        {
            Hashtable hFields = null;
            Hashtable hArcs = null;
            Hashtable hNodes = null;
            Hashtable hPolygons = null;
            // Hashtable returns null for a missing key, so a layer handle absent from any table
            // leaves its local null and the later lookup by inputMD throws NullReferenceException.
            hFields = semanticDependencyFields[layerHandle] as Hashtable;
            hArcs = semanticDependencyArcs[layerHandle] as Hashtable;
            hNodes = semanticDependencyNodes[layerHandle] as Hashtable;
            hPolygons = semanticDependencyPolygones[layerHandle] as Hashtable;

            //Атрибуты объектов
            ACFieldDescriptionList* INFields = ACLayer.GetFields(layer, inputMD, (int)ACSpatialObjectType.AC_SPATIAL_OBJECT_TYPE_UNKNOWN);
            // Each of the four kinds repeats the same pattern: fetch the layer's fields for
            // inputMD and that object type, then merge them into the shared list and output vector
            // using the inner table for inputMD.
            CreateMergedVector(fields, INFields, hFields[inputMD] as Hashtable, vFields);

            ////Атрибуты рёбер
            ACFieldDescriptionList* INArcs = ACLayer.GetFields(layer, inputMD, (int)ACSpatialObjectType.AC_SPATIAL_OBJECT_TYPE_ARC);
            CreateMergedVector(arcs, INArcs, hArcs[inputMD] as Hashtable, vArcs);

            ////Атрибуты узлов
            ACFieldDescriptionList* INNodes = ACLayer.GetFields(layer, inputMD, (int)ACSpatialObjectType.AC_SPATIAL_OBJECT_TYPE_NODE);
            CreateMergedVector(nodes, INNodes, hNodes[inputMD] as Hashtable, vNodes);

            ////Атрибуты полигонов
            ACFieldDescriptionList* INPolygones = ACLayer.GetFields(layer, inputMD, (int)ACSpatialObjectType.AC_SPATIAL_OBJECT_TYPE_POLYGON);
            CreateMergedVector(polygones, INPolygones, hPolygons[inputMD] as Hashtable, vPolygones);


        }
        #region IDisposable Interface Implementation       
        public void Release()
        {
            System.GC.SuppressFinalize( this );
            // After suppressing finalization, the Finalize method declared on Object is invoked
            // through reflection, since it is protected and cannot be called by name from here.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }       
        #endregion IDisposable Interface Implementation        
    }
}
