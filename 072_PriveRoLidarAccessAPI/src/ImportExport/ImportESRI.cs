/*
 * Imports an ESRI source file into destFileName through ACImportESRI, reprojecting to the system
 * given by OutputEPSGCode. Each operation sets reprojection and the target fields on the shared
 * engine, then calls it, with both steps under one lock on the engine. Termination and progress go
 * straight to the engine. Unknown failures become ImportException through BaseImport.
 */
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{    
    public sealed class ImportESRI: BaseImport
    {
        public ImportESRI()
        {
        }

        public override string Name
        {
            get
            {
                return ("ESRI Import");
            }
        }

        public override double ProcessProgress
        {
            get
            {
                return (import.GetProgress());
            }
        }

        public override string ProcessDescription
        {
            get
            {
                return (import.GetTaskDescription());
            }
        }

        /// <summary>
        /// Reprojection is always switched on. An OutputEPSGCode of -1 leaves both engine fields
        /// null. A failed conversion nulls them and throws LidarAccessException.
        /// </summary>
        private void SetImportParams()
        {
            import.reproject = true;
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(this.OutputEPSGCode, out import.coorSys, out import.projection);
		}

        protected override bool DoCanConvertFile(string sourceFileName)
        {
            bool retCode = false;
            lock (import)
            {
                // Setting the parameters inside the lock keeps another thread's settings from
                // being used by this call.
                SetImportParams();
                retCode = import.CanImportFile(sourceFileName);
            }

            return (retCode);
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            bool retCode = false;
            lock (import)
            {
                SetImportParams();
                retCode = import.CheckImportFileSize(sourceFileName, destFileName, ref size);
            }

            return (retCode);
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            bool retCode = false;
            lock (import)
            {
                SetImportParams();
                retCode = import.ImportData(sourceFileName, destFileName);
            }

            return (retCode);
        }

        /// <summary>
        /// Takes no lock, so it can stop an import that is running under the lock.
        /// </summary>
        public override void TerminateProcess()
        {
            import.TerminateCalculation();
        }


        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // The engine is released and set to null only on the explicit Dispose
                        // path. base.Dispose still runs from the finally block.
                        if (import != null)
                        {
                            import.Release();
                            import = null;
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
        /// The one engine that all operations configure and call.
        /// </summary>
        private SYVOTRO.Solvers.ACImportESRI import = new SYVOTRO.Solvers.ACImportESRI();
    }
}
