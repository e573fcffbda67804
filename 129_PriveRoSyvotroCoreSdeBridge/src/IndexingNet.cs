/*
 * Tracks one index build for a layer and forwards progress, termination, deletion and renaming to
 * the native index store. The native layer pointer is set to null in the constructor and is not
 * assigned in this code. While it stays null, progress reads 0, Terminate does nothing, and delete
 * and rename return false. When the build ends, InvokeCalculationFinishedCallback reports success
 * only if the caller had also marked the build successful through SetBuildSuccess. The static
 * helpers take a raw index-collection pointer and check that the index exists before reading from
 * it, so a zero pointer or a missing file gives false or 0.
 */
using System;

using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Called once when an index build ends; true when it completed normally and succeeded.
    /// </summary>
    public delegate void CalculationFinishedCallback(bool success);

    public class IndexingNet
    {
        int layerID;
        int indexType;
        /// <summary>
        /// Checked for null before each native call.
        /// </summary>
        unsafe SpatialAPI.SpatialAPI* layer;
        unsafe CppStd.ObjectIndexingBuffer* indexingParameters;
        bool newIndexFile;
        bool tmpIndexFile;
        bool finishedSuccess;

        CalculationFinishedCallback calculationFinishedCallback;

        public unsafe IndexingNet(int layerID, SystemNet.IndexType indexType, IntPtr indexingParameters, bool newIndexFile, bool tmpIndexFile, CalculationFinishedCallback calculationFinishedCallback)
        {
            this.layerID = layerID;
            // Kept as an int because the native index calls take the type as an int.
            this.indexType = (int)indexType;
            this.layer = null;
            // The native parameter buffer is only stored here and is not read in this code.
            this.indexingParameters = (CppStd.ObjectIndexingBuffer*)indexingParameters.ToPointer();
            this.newIndexFile = newIndexFile;
            this.tmpIndexFile = tmpIndexFile;
            this.finishedSuccess = false;
            this.calculationFinishedCallback = calculationFinishedCallback;
        }

        public int GetLayerID() { return layerID; }
        public void SetBuildSuccess(bool success) { this.finishedSuccess = success; }

        public SystemNet.IndexType GetIndexType() { return (SystemNet.IndexType)indexType; }
        public bool IsBuildSuccess() { return finishedSuccess; }
        public bool IsNewIndexFile() { return newIndexFile; }
        public bool IsTmpIndexFile() { return tmpIndexFile; }

        public unsafe double GetProgress()
        {
            // Progress is read only when the index file exists, so a missing file reports 0.0
            // rather than failing.
            if (layer != null && layer->GetDBIndices()->ExistIndexFile(this.indexType))
                return layer->GetDBIndices()->GetDBIndexBase(this.indexType)->GetProgress();
            else
                return 0.0;
        }

        //selective termination
        public unsafe bool Terminate()
        {
            // Returns true even when nothing was asked to stop.
            if (layer != null && layer->GetDBIndices()->ExistIndexFile(this.indexType))
                layer->GetDBIndices()->GetDBIndexBase(this.indexType)->TerminateBuilding();
            return true;
        }

        public unsafe bool DeleteIndexFile()
        {
            // The file is removed with the flag false, and the result is false when there is no
            // layer.
            return ((layer != null) && (layer->GetDBIndices()->RemoveIndexFile(this.indexType, false))) ? true : false;
        }

        public unsafe bool RenameTempIndexFile()
        {
            return ((layer != null) && (layer->GetDBIndices()->RenameTempIndexFile(this.indexType))) ? true : false;
        }

        public void InvokeCalculationFinishedCallback(bool taskCompleteNormaly)
        {
            if (null != calculationFinishedCallback)
            {
                // Reports success only when both the task and the build succeeded: a normal finish
                // with finishedSuccess false still passes false. Nothing is called when no
                // callback was given.
                calculationFinishedCallback(taskCompleteNormaly && this.finishedSuccess);
            }
        }

        public unsafe static bool ExistIndexFile(IntPtr dbIndices, SystemNet.IndexType type)
        {
            // A zero pointer counts as "no index" and is never dereferenced.
            return (dbIndices != IntPtr.Zero && ((DBIndices*)dbIndices.ToPointer())->ExistIndexFile((int)type)) ? true : false;
        }
        
        public unsafe static ulong GetSizeOfIndexFile(IntPtr dbIndices, SystemNet.IndexType type)
        {
            // A result of 0 can mean either a missing index or an empty file.
            return ExistIndexFile(dbIndices, type) ? ((DBIndices*)dbIndices.ToPointer())->GetDBIndexBase((int)type)->GetSizeEnsured() : 0;
        }

        public unsafe static ulong GetNumberRemovedBytes(IntPtr dbIndices, SystemNet.IndexType type)
        {
            return ExistIndexFile(dbIndices, type) ? ((DBIndices*)dbIndices.ToPointer())->GetDBIndexBase((int)type)->GetNumberOfFirstDeletedBytes() : 0;
        }

        public unsafe static ulong GetActualSizeOfIndexFile(IntPtr dbIndices, SystemNet.IndexType type)
        {
            return ExistIndexFile(dbIndices, type) ? ((DBIndices*)dbIndices.ToPointer())->GetDBIndexBase((int)type)->GetActualFileSize() : 0;
        }

        public unsafe static bool ExistCorrectIndexSM(IntPtr dbIndices, int tableID, int attributeID)
        {
            // Casts to the semantic index type only after the existence check and asks whether
            // that index fits the given table and attribute.
            return (ExistIndexFile(dbIndices, SystemNet.IndexType.ITSemantic) && ((DBSemanticIndex*)((DBIndices*)dbIndices.ToPointer())->GetDBIndexBase((int)SystemNet.IndexType.ITSemantic))->IsCorrectIndexFile(tableID, attributeID)) ? true : false;
        }

        public unsafe static bool ExistCorrectIndexSP(IntPtr dbIndices, int tableID)
        {
            return (ExistIndexFile(dbIndices, SystemNet.IndexType.ITSpatial) && ((DBSpatialIndex*)((DBIndices*)dbIndices.ToPointer())->GetDBIndexBase((int)SystemNet.IndexType.ITSpatial))->IsCorrectIndexFile(tableID)) ? true : false;
        }

        /// <summary>
        /// Each index type has its own support check, and an unknown type is unsupported.
        /// </summary>
        public static bool IsSupportSpatialType(SystemNet.IndexType indexType, SystemNet.SpatialDataEnum type)
        {
            switch (indexType)
            {
                case SystemNet.IndexType.ITSemantic:
                    return DBIndexSemantic.IsSupportSpatialType((int)type);
                case SystemNet.IndexType.ITSpatial:
                    return DBIndexSpatial.IsSupportSpatialType((int)type);
                case SystemNet.IndexType.ITTopology:
                    return DBIndexTopology.IsSupportSpatialType((int)type);
                default:
                    return false;
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
