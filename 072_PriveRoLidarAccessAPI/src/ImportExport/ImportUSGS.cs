/*
 * Imports USGS DEM data through one solver object whose settings live on its own fields. Each hook
 * locks the solver and calls SetImportParams to turn on reprojection and fill the coordinate
 * system and projection from OutputEPSGCode. It then runs the capability check, the size check or
 * the import under the same lock. Progress, description and termination bypass the lock, so they
 * work during a running import. Dispose releases the solver once; base.Dispose always runs in the
 * finally block.
 */
using PriveRo.LidarAccessAPI.Core;
using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ImportUSGS : BaseImport
    {
        #region Constructors
        public ImportUSGS()
        {
        }
        #endregion

        #region Private members
        private bool disposed;
        /// <summary>
        /// Shared by all hooks and set to null by Dispose, so no member should be used after
        /// disposal.
        /// </summary>
        private SYVOTRO.Solvers.ACImportUSGS import = new SYVOTRO.Solvers.ACImportUSGS();
        #endregion

        #region Public properties
        public override string Name
        {
            get { return "USGS DEM Import"; }
        }

        public override double ProcessProgress
        {
            get { return import.GetProgress(); }
        }

        public override string ProcessDescription
        {
            get { return import.GetTaskDescription(); }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Writes shared solver fields, so it is only called while the caller holds the lock on
        /// import.
        /// </summary>
        private void SetImportParams()
        {
            import.reproject = true;
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(OutputEPSGCode,
                out import.coorSys, out import.projection);
        }

        #endregion

        #region Private or protected methods - specific functions
        protected override bool DoCanConvertFile(string sourceFileName)
        {
            bool result = false;
            lock (import)
            {
                SetImportParams();
                result = import.CanImportFile(sourceFileName);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            bool result = false;
            lock (import)
            {
                SetImportParams();
                result = import.CheckImportFileSize(sourceFileName, destFileName, ref size);
            }
            return result;
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            bool result = false;
            lock (import)
            {
                SetImportParams();
                // Settings are applied again just before the import, inside the lock, so the
                // import uses the current OutputEPSGCode.
                result = import.ImportData(sourceFileName, destFileName);
            }
            return result;
        }

        public override void TerminateProcess()
        {
            import.TerminateCalculation();
        }
        #endregion

        #region Disposable Pattern
        /// <summary>
        /// The disposed flag makes this idempotent, and the solver is released only on the
        /// disposing path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (import != null)
                        {
                            import.Release();
                            import = null;
                        }
                    }
                    disposed = true;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
