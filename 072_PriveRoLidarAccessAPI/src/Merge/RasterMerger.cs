/*
 * Wraps a grid-splicing solver to merge raster files behind the BaseMerger hooks. Each check or
 * merge builds solver settings from the caller's parameters, then calls the solver while holding
 * its monitor. The progress, description and terminate members forward straight to the same solver
 * instance. Disposal clears the solver once and then always hands off to the base class.
 */
using System;
using System.Collections.Generic;

using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet;

namespace PriveRo.LidarAccessAPI.Merge
{
    /// <summary>
    /// Represents raster merging process.
    /// </summary>
    public sealed class RasterMerger : BaseMerger
    {
        private bool disposed =
            false;
        /// <summary>
        /// This single solver instance serves every check, merge, progress query and termination on
        /// this merger, and disposal clears it and sets the field to null.
        /// </summary>
        private ACGridSplicerNet merger =
            new ACGridSplicerNet();

        /// <summary>
        /// Initializes a new instance of the <see cref="RasterMerger"/> class. 
        /// </summary>
        public RasterMerger()
        {
        }

        /// <summary>
        /// Name of process.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Raster merger";
            }
        }

        /// <summary>
        /// Returns progress.
        /// </summary>
        public override double ProcessProgress
        {
            get
            {
                return merger.GetProgress();
            }
        }

        /// <summary>
        /// Returns task description.
        /// </summary>
        public override string ProcessDescription
        {
            get
            {
                return merger.GetTaskDescription();
            }
        }

        /// <summary>
        /// The callers pass parameters through "as", so a MergeParameters that is not a
        /// RasterMergeParameters arrives as null, and the settings then keep their defaults.
        /// </summary>
        private SplicerSettings CreateSplicerSettings(RasterMergeParameters parameters)
        {
            SplicerSettings settings =
                new SplicerSettings();
            if (parameters != null)
            {
                // The enum's numeric value is passed unchanged, so for example Stamp is sent as 2
                // and MinimumValue as 3.
                settings.overlapMode = (int)parameters.OverlapMode;
                settings.cellSize = parameters.CellSize;
                // The coordinate system and projection are converted into the solver's own form by
                // ReprojectionNet.
                settings.resLayerCoorSys = ReprojectionNet.CoorSysToU(parameters.CoorSys);
                settings.resLayerProjSys = ReprojectionNet.ProjectionToU(parameters.Projection);
            }
            return settings;
        }

        #region BaseMerger implementation

        /// <summary>
        /// Each hook builds fresh settings for its call and holds the solver's monitor, so checks
        /// and merges on one instance run one at a time.
        /// </summary>
        protected override bool DoCheckMergeFiles(List<string> sourceFileNames, MergeParameters parameters)
        {
            SplicerSettings settings =
                CreateSplicerSettings(parameters as RasterMergeParameters);
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                result = merger.CheckMergeFiles(sourceFileNames, settings);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(List<string> sourceFileNames, string destFileName, MergeParameters parameters, ref ulong size)
        {
            SplicerSettings settings =
                CreateSplicerSettings(parameters as RasterMergeParameters);
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                // The size is passed by ref, so the solver's required-space figure reaches the
                // caller.
                result = merger.CheckFreeDiskSpace(sourceFileNames, destFileName, ref size, settings);
            }
            return result;
        }

        protected override bool DoMergeFiles(List<string> sourceFileNames, string destFileName, MergeParameters parameters)
        {
            SplicerSettings settings =
                CreateSplicerSettings(parameters as RasterMergeParameters);
            bool result =
                false;
            // Solver has stamp state.
            lock (merger)
            {
                result = merger.MergeFiles(sourceFileNames, destFileName, settings);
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
            // This call takes no lock, so a terminate request does not wait behind a merge that
            // holds the solver's monitor.
            merger.TerminateCalculation();
        }

        #endregion

        /// <summary>
        /// Releases all resources used by the <see cref="RasterMerger"/>.
        /// </summary>
        /// <param name="disposing">Value indicating the calling method is the <see cref="IDisposable.Dispose"/>.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The flag makes repeated calls skip Clear, and the solver is cleared only when
                // disposing is true, not on the finalizer path.
                if (!disposed)
                {
                    if (disposing && merger != null)
                    {
                        merger.Clear();
                        merger = null;
                    }
                    disposed = true;
                }
            }
            finally
            {
                // The base cleanup runs in finally, so it still happens if Clear throws.
                base.Dispose(disposing);
            }
        }
    }
}
