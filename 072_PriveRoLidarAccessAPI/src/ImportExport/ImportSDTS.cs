/*
 * Imports SDTS DEM data through one solver object. Settings are written onto that object's own
 * fields rather than passed as a parameter object. For that reason each hook locks the solver,
 * calls SetImportParams, and then runs the capability check, the size check or the import.
 * Reprojection is switched on every time, with the coordinate system and projection taken from
 * OutputEPSGCode. Progress, description and termination read the solver without the lock, so they
 * can be called while an import runs. Dispose releases the solver once; base.Dispose runs in the
 * finally block.
 */
using PriveRo.LidarAccessAPI.Core;
using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ImportSDTS : BaseImport
    {
        #region Constructors
        public ImportSDTS()
        {
        }
        #endregion

        #region Private members
        private bool disposed;
        /// <summary>
        /// Shared by every hook and set to null by Dispose, so no member should be used after
        /// disposal.
        /// </summary>
        private SYVOTRO.Solvers.ACImportSDTS import = new SYVOTRO.Solvers.ACImportSDTS();
        #endregion

        #region Public properties
        public override string Name
        {
            get { return "SDTS DEM Import"; }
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
        /// Mutates shared solver state, so it is only called while the caller holds the lock on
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
                // Settings and import run under the same lock, so a concurrent call cannot change
                // the projection partway through.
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
        /// The disposed flag makes repeated calls harmless, and the solver is released only on the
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
