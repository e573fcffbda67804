/*
 * Converts LAS lidar files through one ACImportLAStoPointCore instance that this object owns until
 * it is disposed. The constructor fixes how each point attribute is stored. Every check, size
 * estimate or conversion builds fresh import options that read OutputEPSGCode at that moment.
 * Those three calls lock the core object, so one instance runs them one at a time. Progress,
 * description and termination reach the core without that lock, so they can be used while a
 * conversion runs. The static GetDataProjection reads a file's projection without any instance.
 */
using System;
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base;
using ACCommon = PriveRo.Syvotro.Common;
using ACSdeBridge = PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ImportLAS : BaseImport
    {
        private bool disposed = false;
        /// <summary>
        /// Released and set to null in Dispose. The constructor has already given it the storage
        /// layout, so every file imported through this instance shares that layout.
        /// </summary>
        private ACImportLAStoPointCore import = new ACImportLAStoPointCore();

        public ImportLAS()
            : base()
        {
            // Storage parameters are pushed once here rather than on each call, so changing them
            // means changing GetDefaultConversionParameters.
            ConversionParameters param = GetDefaultConversionParameters();
            this.import.SetConversionParameters(param);
        }

        public override string Name
        {
            get { return "LAS Import"; }
        }

        public override double ProcessProgress
        {
            // Read straight from the core without the lock, so callers can poll it while
            // DoConvertFile holds the lock.
            get { return this.import.GetProgress(); }
        }
        public override string ProcessDescription
        {
            get { return this.import.GetTaskDescription(); }
        }

        private ImportLASParams CreateImportParams()
        {
            // A new object is built on each call, so a change to OutputEPSGCode between calls is
            // picked up by the next check or import.
            ImportLASParams impParams = new ImportLASParams();
            impParams.pyramide = true;
            // Chained assignment: all four indexing flags are set to true in one statement.
            impParams.indexingZIntensity = impParams.indexingClass = impParams.indexingZ = impParams.indexing = true;
            impParams.reproject = true;
            impParams.geographicControl = true;
            // Fills coorSys and projection in place, as out arguments derived from the output EPSG
            // code.
            PriveRo.LidarAccessAPI.Core.LidarAccessAPIHelper.GetSyvotroCoorSysProjection(this.OutputEPSGCode, out impParams.coorSys, out impParams.projection);
            return impParams;
        }

        private ConversionParameters GetDefaultConversionParameters()
        {
            // Each attribute of the point record gets its own storage setting. Classification, RGB
            // and the short-typed flags and identifiers are given only a type, while coordinates,
            // Z, intensity and GPS time also get numeric arguments.
            ConversionParameters param = new ConversionParameters();

            param.CoordinateStorageParameters = new CoordinateStorageParametersNet(
                        CoordinateStorageParametersNet.StorageType.Integer,
                        0.001,
                        0.001);
            param.ZAttributeStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Double,
                        0.001);
            param.IntensityAttributeStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Double,
                        1.0);
            param.ClassificationStorageParameters = new AttributeStorageParametersNet(
                        SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base.AttributeStorageParametersNet.StorageType.Integer);
            param.GpsTimeStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Double,
                        0.00001);
            param.RgbStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Integer);
            param.PointSourceIdStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.ReturnNumberStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.NumberOfReturnsStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.ScanDirectionFlagStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.EdgeOfFlightLineStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.ScanAngleRankStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            param.UserDataStorageParameters = new AttributeStorageParametersNet(
                        AttributeStorageParametersNet.StorageType.Short);
            // Points are written with the tiled packer.
            param.PackingParameters = new PackingParameters(
                        PackingParameters.PackerType.Tiled);
            return param;
        }

        protected override bool DoCanConvertFile(string sourceFileName)
        {
            ImportLASParams impParams = this.CreateImportParams();
            // The same lock as the other two Do methods, so a check cannot interleave with a
            // running import on the same core.
            lock (this.import)
            {
                return this.import.CanImportFile(sourceFileName, impParams);
            }
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            ImportLASParams impParams = this.CreateImportParams();
            lock (this.import)
            {
                // size is passed by reference to the core, so the core can write a value back for
                // the caller.
                return this.import.CheckImportFileSize(sourceFileName, destFileName, impParams, ref size);
            }
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            ImportLASParams impParams = this.CreateImportParams();
            lock (this.import)
            {
                return this.import.ImportData(sourceFileName, destFileName, impParams);
            }
        }

        /// <summary>
        /// Static, so no ImportLAS instance is needed. File-not-found, open and wrong-data-format
        /// errors pass through unchanged. An incorrect-format error becomes
        /// ACWrongDataFormatException, carrying the original's message and inner exception.
        /// Anything else is wrapped in ImportException.
        /// </summary>
        public static bool GetDataProjection(string sourceFileName, ref ACSdeBridge.CoorSys coorSys, ref ACSdeBridge.Projection projection)
        {
            try
            {
                // The core takes projection before coorSys, the reverse of this method's parameter
                // order.
                return ACImportLAStoPointCore.GetProjectionFromFile(sourceFileName, ref projection, ref coorSys);
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACIncorrectFileFormatException ex)
            {
                throw new ACCommon.ACWrongDataFormatException(ex.Message, ex.InnerException);
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ImportException("LAS Import unknown exception", ex);
            }
        }

        public override void TerminateProcess()
        {
            // Not under the lock, so it reaches the core while DoConvertFile is still holding it.
            this.import.TerminateCalculation();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The flag makes repeated Dispose calls do nothing. With disposing false, only the
                // flag is set and the core is left untouched.
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        if (this.import != null)
                        {
                            this.import.Dispose();
                            this.import = null;
                        }
                    }
                    this.disposed = true;
                }
            }
            finally
            {
                // Runs in finally, so the base class is disposed even if releasing the core
                // throws.
                base.Dispose(disposing);
            }
        }
    }
}
