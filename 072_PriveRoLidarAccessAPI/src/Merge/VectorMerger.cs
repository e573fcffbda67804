using System;
using System.Collections.Generic;

using SYVOTRO.Solvers;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.Merge
{
    /// <summary>
    /// Represents vector merging process.
    /// </summary>
    public sealed class VectorMerger : BaseMerger
    {
        private bool disposed =
            false;
        /// <summary>
        /// One solver per merger. Check and merge calls lock on it, and Dispose releases it and
        /// drops the reference.
        /// </summary>
        private ACMergeLayers merger =
            new ACMergeLayers();

        /// <summary>
        /// Initializes a new instance of the <see cref="VectorMerger"/> class. 
        /// </summary>
        public VectorMerger()
        {
        }

        /// <summary>
        /// Name of process.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Vector merger";
            }
        }

        /// <summary>
        /// Returns progress.
        /// </summary>
        public override double ProcessProgress
        {
            get
            {
                // This getter takes no lock, so progress can be polled while a merge holds the
                // lock.
                return merger.GetProgressStatus();
            }
        }

        /// <summary>
        /// Returns task description.
        /// </summary>
        public override string ProcessDescription
        {
            get
            {
                return merger.TaskDescription;
            }
        }

        #region BaseMerger implementation

        protected override bool DoCheckMergeFiles(List<string> sourceFileNames, MergeParameters parameters)
        {
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                result = merger.CanMergeFeatureLayers(sourceFileNames, parameters.CoorSys, parameters.Projection);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(List<string> sourceFileNames, string destFileName, MergeParameters parameters, ref ulong size)
        {
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                result = merger.CheckAvailableDiskSpace(sourceFileNames, destFileName, ref size);
            }
            return result;
        }

        protected override bool DoMergeFiles(List<string> sourceFileNames, string destFileName, MergeParameters parameters)
        {
            // Null parameters are replaced by a default VectorMergeParameters, so CoorSys and
            // Projection are read from its defaults.
            if (parameters == null)
            {
                parameters = new VectorMergeParameters();
            }
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                // Generalization parameters are set under the same lock, just before the merge.
                // Reprojector.Reproject and CheckFreeDiskSpace do the same.
                LidarAccessAPIHelper.SetGeneralizationParameters();
                result = merger.MergeFeatureLayers(sourceFileNames, parameters.CoorSys, parameters.Projection, destFileName);
            }
            return result;
        }

        #endregion

        #region IProcess implementation

        /// <summary>
        /// Implements logics to terminate process.
        /// </summary>
        public override void TerminateProcess()
        {
            // Termination only sets a flag, with no lock, so it can be requested from another
            // thread while MergeFeatureLayers runs.
            merger.Terminate = true;
        }

        #endregion

        /// <summary>
        /// Releases all resources used by the <see cref="VectorMerger"/>.
        /// </summary>
        /// <param name="disposing">Value indicating the calling method is the <see cref="IDisposable.Dispose"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if Release throws.
            try
            {
                if (!disposed)
                {
                    // On the finalizer path (disposing false) the solver is left alone. The flag
                    // makes repeated calls skip this cleanup.
                    if (disposing && merger != null)
                    {
                        merger.Release();
                        merger = null;
                    }
                    disposed = true;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
