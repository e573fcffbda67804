/*
 * Imports TIFF images through one import core. Each hook first builds a fresh ImportTiffParams
 * outside any lock. It then locks the core and passes the params to the capability check, the size
 * check or the import. The params are fixed except the coordinate system and projection, which
 * come from OutputEPSGCode. Reprojection is always requested. Unlike the ASCII importer, no
 * initialisation call comes before the operation. Progress, description and termination use the
 * core without locking, so they can be polled or used to stop a running import. Dispose releases
 * the core once and hands on to the base class in the finally block.
 */
using SYVOTRO = PriveRo.SyvotroPlus.PlugIns.ImportExport;
using PriveRo.LidarAccessAPI.Core;
using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ImportTIFF : BaseImport
    {
        #region Constructors
        public ImportTIFF()
        {
        }
        #endregion

        #region Private members
        private bool disposed;
        /// <summary>
        /// One core serves all hooks and is set to null by Dispose, so no member should be used
        /// after disposal.
        /// </summary>
        private SYVOTRO::ImportTiffCore import = new SYVOTRO::ImportTiffCore();

        #endregion 

        #region Public properties
        public override string Name
        {
            get { return "TIFF Import"; }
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
        private SYVOTRO::ImportTiffParams CreateImportParams()
        {
            SYVOTRO::ImportTiffParams importParams;
            // A new params object is made per call, so no settings carry over between hooks. The
            // indexed colour value is passed as is.
            importParams = new SYVOTRO::ImportTiffParams();

            // set parameters
            importParams.indexedColorType = 1;
            importParams.reproject = true;
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(OutputEPSGCode,
                out importParams.coorSys, out importParams.projection);

            return importParams;
        }
        #endregion

        #region Private or protected methods - specific functions
        protected override bool DoCanConvertFile(string sourceFileName)
        {
            // check possibility of import
            var importParams = CreateImportParams();
            bool result = false;
            lock (import)
            {
                // The params object is local to this call. The lock guards only the shared core,
                // not the parameters.
                result =import.CanImportFile(sourceFileName, importParams);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            var importParams = CreateImportParams();
            bool result = false;
            lock (import)
            {
                result = import.CheckImportFileSize(sourceFileName, destFileName, importParams, ref size);
            }
            return result;
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            var importParams = CreateImportParams();
            bool result = false;
            lock (import)
            {
                result = import.ImportData(sourceFileName, destFileName, importParams);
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
        /// Repeat calls do nothing once disposed is set; the core is released only when disposing
        /// is true.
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
