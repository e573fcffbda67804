/*
 * Builds a pyramid for a file through one GeneralizationNet object and can first check whether
 * enough disk space is free. Both public operations lock that object and apply the generalization
 * parameters. They then call into it and return its result. Listed exception types pass through
 * unchanged, and anything else is wrapped in PyramidBuilderException. If a build is terminated,
 * TerminateProcessEvent is raised before the exception is rethrown. Progress, description and
 * TerminateProcess read the object without the lock, so another thread can watch or stop a running
 * build. Dispose releases the object. The finalizer only marks the instance disposed.
 */
using System;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Common;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.PyramidBuilder
{
    /// <summary>
    /// Lidar LAS 1.0 pyramide builder
    /// </summary>
    public sealed class PyramidBuilder : IProcess, IDisposable
    {
        #region Constructors
        public PyramidBuilder()
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The builder reports the size through the ref parameter. The return value comes straight
        /// from the builder.
        /// </summary>
        public bool CheckFreeDiskSpace(string fileName, ref ulong size)
        {
            try
            {
                bool result = false;
                lock (builder)
                {
                    // Generalization parameters are applied inside the lock, just before each
                    // builder call, so that call runs with them in place.
                    LidarAccessAPIHelper.SetGeneralizationParameters();
                    result = builder.CheckAvaliableFreeSpace(fileName, ref size);
                }
                return result;
            }
            catch (ACFileNotFoundException)
            {
                throw;
            }
            catch (ACOpenFileException)
            {
                throw;
            }
            catch (ACWrongDataFormatException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                // A LidarAccessException raised during the call passes through as is, rather than
                // being wrapped in PyramidBuilderException.
                throw;
            }
            catch (Exception exc)
            {
                throw new PyramidBuilderException("Check free disk space unknown exception", exc);
            }
        }

        public bool BuildPyramid(string fileName)
        {
            try
            {
                bool result = false;
                lock (builder)
                {
                    LidarAccessAPIHelper.SetGeneralizationParameters();
                    result = builder.BuildPyramide(fileName);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                // The null check covers the case with no subscribers. Handlers run on the calling
                // thread before the exception leaves this method.
                if (TerminateProcessEvent != null)
                {
                    TerminateProcessEvent(this, new TerminateProcessEventArgs());
                }
                throw;
            }
            catch (ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACWrongDataFormatException)
            {
                throw;
            }
            catch (ACFileNotFoundException)
            {
                throw;
            }
            catch (ACOpenFileException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new PyramidBuilderException("Build pyramid unknown exception", exc);
            }
        }
        #endregion

        #region Properties and Events
        public double ProcessProgress
        {
            get { return builder.GetProgress(); }
        }

        public string ProcessDescription
        {
            get { return builder.GetTaskDescription(); }
        }

        /// <summary>
        /// Not locked, so it can reach the builder while BuildPyramid holds the lock.
        /// </summary>
        public void TerminateProcess()
        {
            builder.TerminateCalculation();
        }

        public event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent;
        #endregion

        #region IDisposable members
        #region Implementation of IDisposable
        private bool disposed;
        /// <summary>
        /// Used by every member, although declared in this region. Dispose sets it to null, so no
        /// member should be used afterwards.
        /// </summary>
        private GeneralizationNet builder = new GeneralizationNet();

        /// <summary>
        /// The finalizer path passes false, so the builder is released only through the public
        /// Dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (builder != null)
                    {
                        builder.Release();
                        builder = null;
                    }
                }
                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        ~PyramidBuilder()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }
        #endregion

        #region Public Dispose() methods
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer running after the builder has already
            // been released here.
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
}
