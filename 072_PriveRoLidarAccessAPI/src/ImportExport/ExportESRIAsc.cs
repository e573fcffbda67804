/*
 * Exports a layer file as an ESRI ASCII grid through ACExportESRIAsciiArcView. Unlike ExportASCII,
 * the parameters are written into fields of the shared engine. SetExportParams therefore runs
 * inside the same lock as the engine call, so another thread cannot change them between setting
 * and use. Conversion failures are mapped by BaseFileConverter to ExportException.
 */
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ExportESRIAsc: BaseExport
    {
        public ExportESRIAsc()
        {
        }

        public override string Name
        {
            get
            {
                return ("ESRI ASC Export");
            }
        }

        public override double ProcessProgress
        {
            get
            {
                return (export.GetProgress());
            }
        }

        public override string ProcessDescription
        {
            get
            {
                return (export.GetTaskDescription());
            }
        }

        /// <summary>
        /// Sets only reprojection and the target system. An OutputEPSGCode of -1 leaves both the
        /// coordinate system and the projection null.
        /// </summary>
        private void SetExportParams()
        {
            export.reproject = true;
            // The out arguments write straight into the engine's fields. If the EPSG conversion
            // fails, both fields are already null and LidarAccessException leaves the lock.
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(this.OutputEPSGCode, out export.coorSys, out export.projection);
		}

        protected override bool DoCanConvertFile(string sourceFileName)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParams();
                retCode = export.CanExportFile(sourceFileName);
            }

            return(retCode);
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParams();
                retCode = export.CheckExportFileSize(sourceFileName, destFileName, ref size);
            }

            return(retCode);
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParams();
                retCode = export.ExportLayer(sourceFileName, destFileName);
            }

            return (retCode);
        }

        /// <summary>
        /// Takes no lock, so it can reach the engine while an export holds the lock.
        /// </summary>
        public override void TerminateProcess()
        {
            export.TerminateCalculation();
        }

        /// <summary>
        /// base.Dispose runs in finally, so the base class is marked disposed even if Release
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        if (export != null)
                        {
                            export.Release();
                            export = null;
                        }
                    }

                    this.disposed = true;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private bool disposed = false;

        /// <summary>
        /// The one engine instance whose fields every operation overwrites before use.
        /// </summary>
        private SYVOTRO.Solvers.ACExportESRIAsciiArcView export = new SYVOTRO.Solvers.ACExportESRIAsciiArcView();
    }
}
