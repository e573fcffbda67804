/*
 * Defines the export exception type and an LAS exporter that drives one solver export object
 * through the BaseExport hooks. Each hook locks that object and pushes reprojection settings
 * derived from OutputEPSGCode. It then runs the capability check, the size check or the export
 * itself, so the settings and the call that uses them are never split by another thread. Progress,
 * description and termination read the same object without taking the lock, so they do not wait
 * for a running conversion. Disposal releases the solver object once and then hands on to the base
 * class.
 */
using System;
using PriveRo.Syvotro.Common;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    /// <summary>
    /// Every constructor fixes the error level at CriticalError; only the message and inner
    /// exception vary.
    /// </summary>
    [Serializable]
    public class ExportException : BaseException
    {
        #region Constructors
        public ExportException()
            : base(ErrorLevel.CriticalError)
        {
        }

        public ExportException(String message)
            : base(ErrorLevel.CriticalError, message)
        {
        }

        public ExportException(String message, Exception innerException)
            : base(ErrorLevel.CriticalError, message, innerException)
        {
        }
        #endregion 
    }

    public sealed class ExportLAS : BaseExport
    {
        #region Private members
        private bool disposed;
        /// <summary>
        /// One solver object serves every hook for this instance. Dispose sets it to null, so no
        /// member should be used after disposal.
        /// </summary>
        private SYVOTRO.Solvers.ACExportLAS export = 
            new SYVOTRO.Solvers.ACExportLAS(2);
        #endregion 

        #region Constructors
        public ExportLAS()
        {
        }
        #endregion

        #region Public properties
        public override string Name
        {
            get { return "LAS Export"; }
        }

        public override double ProcessProgress
        {
            get { return export.GetProgress(); }
        }

        public override string ProcessDescription
        {
            get { return export.GetTaskDescription(); }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Writes straight into fields of the shared solver object. It is called inside each lock
        /// just before the solver call, so each call uses the OutputEPSGCode current at that
        /// moment.
        /// </summary>
        private void SetExportParameters()
        {
            export.reproject = true;
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(OutputEPSGCode,
                out export.coorSys, out export.projection);
        }
        #endregion

        #region Private or protected methods - specific functions
        protected override bool DoCanConvertFile(string sourceFileName)
        {
            bool result = false;
            lock (export)
            {
                SetExportParameters();
                result = export.CanExportFile(sourceFileName);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            bool result = false;
            lock (export)
            {
                SetExportParameters();
                result = export.CheckExportFileSize(sourceFileName, destFileName, ref size);
            }
            return result;
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            bool result = false;
            lock (export)
            {
                SetExportParameters();
                result = export.ExportLayer(sourceFileName, destFileName);
            }
            return result;
        }

        /// <summary>
        /// Not locked, so it can reach the solver while DoConvertFile holds the lock on it.
        /// </summary>
        public override void TerminateProcess()
        {
            export.TerminateCalculation();
        }
        #endregion

        #region Disposable Pattern
        /// <summary>
        /// The disposed flag makes repeated calls harmless. The solver is released only on the
        /// disposing path, and the finally block makes base.Dispose run even if Release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (export != null)
                        {
                            export.Release();
                            export = null;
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
