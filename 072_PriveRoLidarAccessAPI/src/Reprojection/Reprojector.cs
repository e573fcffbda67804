using System;
using System.Runtime.CompilerServices;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.Reprojection
{
    /// <summary>
    /// Reprojects specified shape files to the coordinate system and projection defined by an EPSG code.
    /// </summary>
    public sealed class Reprojector : IProcess, IDisposable
    {
        /// <summary>
        /// This is the backing delegate for TerminateProcessEvent. It is changed only through the
        /// synchronized add and remove accessors.
        /// </summary>
        private EventHandler<TerminateProcessEventArgs> TerminateProcessEventHandler;
        private bool disposed =
            false;
        /// <summary>
        /// One reprojection solver per instance. Every check and reproject call locks on it.
        /// </summary>
        private ReprojectionNet reprojector =
            new ReprojectionNet();

        /// <summary>
        /// Initializes a new instance of the <see cref="Reprojector"/> class. 
        /// </summary>
        public Reprojector()
        {
        }

        /// <summary>
        /// Checks for reprojection possibility.
        /// </summary> 
        /// <param name="sourceFileNames">Shape file name.</param>
        /// <param name="epsg">The EPSG code.</param>
        /// <returns>True if conversion is possible, otherwise false.</returns>
        public bool CanReproject(string sourceFileNames, int epsg)
        {
            // File-not-found, open-file and LidarAccessException errors reach the caller. Any
            // other failure, including one from the EPSG lookup, gives false.
            try
            {
                CoorSys coorSys =
                    null;
                Projection projection =
                    null;
                // The EPSG code is resolved outside the lock. If the lookup fails, the failure
                // goes through the same catch blocks as solver errors.
                LidarAccessAPIHelper.GetSyvotroCoorSysProjection(epsg, out coorSys, out projection);
                bool result =
                    false;
                // Solver has stamp state.
                lock (reprojector)
                {
                    result = reprojector.CanReproject(sourceFileNames, coorSys, projection);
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
            catch (LidarAccessException)
            {
                throw;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if there is enough free space on disk and there are write permissions to disk or to network folder.
        /// </summary>
        /// <param name="sourceFileName">Source file name.</param>
        /// <param name="destFileName">Destination file name.</param>
        /// <param name="epsg">The EPSG code.</param>
        /// <param name="size">Size of free space required.</param>
        /// <returns>True if enough space otherwise false.</returns>
        public bool CheckFreeDiskSpace(string sourceFileName, string destFileName, int epsg, ref ulong size)
        {
            try
            {
                CoorSys coorSys =
                    null;
                Projection projection =
                    null;
                LidarAccessAPIHelper.GetSyvotroCoorSysProjection(epsg, out coorSys, out projection);
                bool result =
                    false;
                // Solver has stamp state.
                lock (reprojector)
                {
                    // The generalization setup matches Reproject, so the space estimate is made
                    // under the same settings as the real run.
                    LidarAccessAPIHelper.SetGeneralizationParameters();
                    result = reprojector.CheckDiskSpace(sourceFileName, destFileName, coorSys, projection, ref size);
                    // The caller is told three times the solver's figure. For example, 2,000,000
                    // becomes 6,000,000, and zero stays zero.
                    if (size > 0)
                    {
                        size *= 3;
                    }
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
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ReprojectorException("Check free disk space unknown exception", ex);
            }
        }

        /// <summary>
        /// Reprojects one shape file into another.
        /// </summary>
        /// <param name="sourceFileName">Source file name.</param>
        /// <param name="destFileName">Destination file name.</param>
        /// <param name="epsg">The EPSG code.</param>
        /// <returns>True if reprojection is successful, otherwise false.</returns>
        public bool Reproject(string sourceFileName, string destFileName, int epsg)
        {
            try
            {
                CoorSys coorSys =
                    null;
                Projection projection =
                    null;
                LidarAccessAPIHelper.GetSyvotroCoorSysProjection(epsg, out coorSys, out projection);
                bool result =
                    false;
                // Solver has stamp state.
                lock (reprojector)
                {
                    LidarAccessAPIHelper.SetGeneralizationParameters();
                    result = reprojector.Reproject(sourceFileName, destFileName, coorSys, projection);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                // Subscribers are notified before the rethrow, on the thread running Reproject,
                // and the caller still receives the ProcessTerminatedException.
                if (TerminateProcessEventHandler != null)
                {
                    TerminateProcessEventHandler(this, new TerminateProcessEventArgs());
                }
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
            catch (ACCreateFileException)
            {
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
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Unlisted failures are wrapped in ReprojectorException, with the original kept as
                // inner.
                throw new ReprojectorException("Reprojection unknown exception", ex);
            }
        }

        #region IProcess members

        /// <summary>
        /// Returns process progress.
        /// </summary>
        public double ProcessProgress
        {
            get
            {
                // This getter takes no lock, so progress can be read while Reproject holds the
                // lock.
                return reprojector.GetReprojectionProgress();
            }
        }

        /// <summary>
        /// Returns process description.
        /// </summary>
        public string ProcessDescription
        {
            get
            {
                return reprojector.GetTaskDescription();
            }
        }

        /// <summary>
        /// Terminate running process.
        /// </summary>
        public void TerminateProcess()
        {
            // This takes no lock, so it can stop a Reproject call running on another thread.
            reprojector.TerminateReprojection();
        }

        /// <summary>
        /// Raises on terminating of process.
        /// </summary>
        public event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                TerminateProcessEventHandler =
                    (EventHandler<TerminateProcessEventArgs>)Delegate.Combine(TerminateProcessEventHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                TerminateProcessEventHandler =
                    (EventHandler<TerminateProcessEventArgs>)Delegate.Remove(TerminateProcessEventHandler, value);
            }
        }

        #endregion

        /// <summary>
        /// On the finalizer path (disposing false) the solver is not touched. The flag makes
        /// repeated calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing && reprojector != null)
                {
                    reprojector.Dispose();
                    reprojector = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Releases all resources used by the <see cref="Reprojector"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup is already done here, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Allows an <see cref="Object"/> to attempt to free resources and perform other cleanup operations before the <see cref="Object"/> is reclaimed by garbage collection.
        /// </summary>
        ~Reprojector()
        {
            Dispose(false);
        }
    }
}
