/*
 * Defines the shared shape of file mergers: parameter classes, an error type, and an abstract
 * base. The base's public check, size and merge calls delegate to protected hooks that subclasses
 * implement. The base adds a uniform exception policy around each hook and the terminate event
 * raised when a merge is stopped. Progress, description, termination and Name all come from the
 * subclass.
 */
using System;
using ACCommon = PriveRo.Syvotro.Common;
using System.Collections.Generic;

namespace PriveRo.LidarAccessAPI.Merge
{
    /// <summary>
    /// Holds the output coordinate system and projection common to all mergers. It is abstract, so
    /// callers pass a subclass such as RasterMergeParameters.
    /// </summary>
    public abstract class MergeParameters
    {
        public PriveRo.Syvotro.Core.SdeBridge.CoorSys CoorSys;
        public PriveRo.Syvotro.Core.SdeBridge.Projection Projection;
    }

    /// <summary>
    /// Raster-specific additions: the overlap mode and the output cell size.
    /// </summary>
    public sealed class RasterMergeParameters : MergeParameters
    {
        public OverlapMode OverlapMode;
        public double CellSize;
    }

    /// <summary>
    /// Every constructor sets the error level to Error.
    /// </summary>
    [Serializable]
    public class MergerException : ACCommon.BaseException
    {
        public MergerException()
            : base(ACCommon.ErrorLevel.Error)
        {
        }

        public MergerException(string message)
            : base(ACCommon.ErrorLevel.Error, message)
        {
        }

        public MergerException(string message, Exception innerException)
            : base(ACCommon.ErrorLevel.Error, message, innerException)
        {
        }
    }

    public abstract class BaseMerger : ACCommon.IProcess, IDisposable
    {
        /// <summary>
        /// Private backing event. The public accessor only forwards subscriptions, so only this
        /// class raises it, from MergeFiles.
        /// </summary>
        private event EventHandler<ACCommon.TerminateProcessEventArgs> TerminateProcessEventInternal;

        public abstract string Name { get; }
        protected abstract bool DoCheckMergeFiles(List<string> sourceFileNames, MergeParameters parameters);
        protected abstract bool DoCheckFreeDiskSpace(List<string> sourceFileNames, string destFileName, MergeParameters parameters, ref ulong size);
        protected abstract bool DoMergeFiles(List<string> sourceFileNames, string destFileName, MergeParameters parameters);

        public abstract double ProcessProgress { get; }
        public abstract string ProcessDescription { get; }
        public abstract void TerminateProcess();

        private bool disposed = false;

        public BaseMerger()
        {
        }

        /// <summary>
        /// File-not-found, open and LidarAccessException errors propagate. Any other failure,
        /// including a wrong-data-format error, is reported as false instead of thrown.
        /// </summary>
        public bool CheckMergeFiles(List<string> sourceFileNames, MergeParameters parameters)
        {
            try
            {
                return this.DoCheckMergeFiles(sourceFileNames, parameters);
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }            
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike CheckMergeFiles, unexpected errors are thrown as MergerException rather than
        /// turned into false, and wrong-data-format errors pass through unchanged.
        /// </summary>
        public bool CheckFreeDiskSpace(List<string> sourceFileNames, string destFileName, MergeParameters parameters, ref ulong size)
        {
            try
            {
                return this.DoCheckFreeDiskSpace(sourceFileNames, destFileName, parameters, ref size);
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new MergerException("Check free disk space unknown exception", ex);
            }
        }

        public bool MergeFiles(List<string> sourceFileNames, string destFileName, MergeParameters parameters)
        {
            try
            {
                return this.DoMergeFiles(sourceFileNames, destFileName, parameters);
            }
            catch (ACCommon.ProcessTerminatedException)
            {
                // Subscribers are told before the exception is rethrown to the caller.
                if (this.TerminateProcessEventInternal != null)
                    this.TerminateProcessEventInternal(this, new ACCommon.TerminateProcessEventArgs());
                throw;
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACCreateFileException)
            {
                throw;
            }
            catch (ACCommon.ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Name goes into the message, so a subclass whose Name is "Raster Merge" produces
                // "Raster Merge unknown exception".
                throw new MergerException(string.Format("{0} unknown exception", this.Name), ex);
            }
        }

        public event EventHandler<ACCommon.TerminateProcessEventArgs> TerminateProcessEvent
        {
            add
            {
                this.TerminateProcessEventInternal += value;
            }
            remove
            {
                this.TerminateProcessEventInternal -= value;
            }
        }

        /// <summary>
        /// Only marks the object disposed, because the base holds no resources. A subclass that
        /// owns resources can override this to release them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BaseMerger()
        {
            // Passes false, telling an override that it runs from the finalizer rather than from
            // Dispose().
            this.Dispose(false);
        }
    }
}
