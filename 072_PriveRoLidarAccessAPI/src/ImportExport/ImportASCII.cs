/*
 * Imports delimited text point data. The column positions for coordinates, colour and intensity
 * are held in settable properties. Each hook builds a fresh ImportLiDARParams from the current
 * properties and locks the shared import core. It then calls InitParams and, only if that
 * succeeds, runs the capability check, the size check or the import. Apart from the positions, the
 * parameters are fixed: Z-attribute points with pyramid building, several indexes and geographic
 * control. The coordinate system and projection come from OutputEPSGCode. Progress, description
 * and termination use the core without locking.
 */
using PriveRo.LidarAccessAPI.Core;
using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ImportASCII : BaseImport
    {
        #region Constructors
        public ImportASCII()
        {
            // Default layout reads X, Y, Z, red, green and blue from columns 0 to 5. For example,
            // in the row "10.5 20.1 3.2 255 0 0", column 3 is red. Intensity is set to -1, outside
            // the column range the other defaults use.
            PosX = 0;
            PosY = 1;
            PosZ = 2;
            PosRed = 3;
            PosGreen = 4;
            PosBlue = 5;
            PosIntensity = -1;
        }
        #endregion

        #region Private members
        private bool disposed;
        /// <summary>
        /// One import core is shared by all hooks. Each InitParams call and the operation that
        /// follows it run under the same lock on it.
        /// </summary>
        private SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.ACImportLiDARCore import =
            new SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.ACImportLiDARCore();
        #endregion

        #region Public properties
        public override string Name
        {
            get { return "ASCII Import"; }
        }

        public override double ProcessProgress
        {
            get { return import.GetProgress(); }
        }

        public override string ProcessDescription
        {
            get { return import.GetTaskDescription(); }
        }

        /// <summary>
        /// Gets or sets X attribute position.
        /// </summary>
        public int PosX { get; set; }

        /// <summary>
        /// Gets or sets Y attribute position.
        /// </summary>
        public int PosY { get; set; }

        /// <summary>
        /// Gets or sets Z attribute position.
        /// </summary>
        public int PosZ { get; set; }

        /// <summary>
        /// Gets or sets red attribute position.
        /// </summary>
        public int PosRed { get; set; }

        /// <summary>
        /// Gets or sets green attribute position.
        /// </summary>
        public int PosGreen { get; set; }

        /// <summary>
        /// Gets or sets blue attribute position.
        /// </summary>
        public int PosBlue { get; set; }

        /// <summary>
        /// Gets or sets intensity attribute position.
        /// </summary>
        public int PosIntensity { get; set; }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds the parameters outside any lock, because it reads only this object's properties.
        /// Changes to the Pos properties therefore take effect on the next hook call.
        /// </summary>
        private SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.ImportLiDARParams CreateImportParams()
        {
            SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.ImportLiDARParams importParams;
            importParams = new SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.ImportLiDARParams();

            // set attribute position and value
            importParams.posX = PosX;
            importParams.posY = PosY;
            importParams.posZ = PosZ;
            importParams.posR = PosRed;
            importParams.posG = PosGreen;
            importParams.posB = PosBlue;
            importParams.posIntensity = PosIntensity;

            // set other parameters
            importParams.asLASPoint = false;
            // These flags are not exposed as properties, so every import made through this class
            // requests the pyramid and all three indexes.
            importParams.asPointZAttr = true;
            importParams.pyramide = true;
            importParams.indexing = true;
            importParams.indexingZ = true;
            importParams.indexingZIntensity = true;
            importParams.geographicControl = true;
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
                // The && short-circuits: if InitParams returns false, the check is skipped and
                // false is returned. Both calls sit inside one lock so another thread cannot
                // reinitialise the core between them.
                result = import.InitParams(sourceFileName, importParams) &&
                    import.CanImportFile(sourceFileName, importParams);
            }
            return result;
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            var importParams = CreateImportParams();
            bool result = false;
            lock (import)
            {
                result = import.InitParams(sourceFileName, importParams) &&
                    import.CheckImportFileSize(sourceFileName, destFileName, importParams, ref size);
            }
            return result;
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            var importParams = CreateImportParams();
            bool result = false;
            lock (import)
            {
                result = import.InitParams(sourceFileName, importParams) &&
                    import.ImportData(sourceFileName, destFileName, importParams);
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
        /// Same disposal pattern as the other converters, except this core is freed with
        /// ReleaseResources; base.Dispose runs in the finally block.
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
                            import.ReleaseResources();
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
