/*
 * Exports a layer file as delimited ASCII through ExportAsciiDelimited. Each operation builds a
 * fresh parameter object: the record type comes from ExportTypeRecord (XYZRGB by default),
 * reprojection is switched on, and the target comes from OutputEPSGCode. Only the engine call
 * itself runs under a lock on the engine. TerminateProcess and Dispose work on the same engine
 * instance.
 */
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportAsciiDelimited;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ExportASCII: BaseExport
    {
        public ExportASCII(): this(ExportASCIITypeRecord.XYZRGB)
        {
        }

        public ExportASCII(ExportASCIITypeRecord typeRecord)
        {
            this.ExportTypeRecord = typeRecord;
        }

        public override string Name
        {
            get
            {
                return ("ASCII Export");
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

        public ExportASCIITypeRecord ExportTypeRecord { get; set; }

        private ExportAsciiDelimitedParams CreateExportParams()
        {
            ExportAsciiDelimitedParams exParams = new ExportAsciiDelimitedParams();

            // The engine's record type is an int, so the enum is passed by its numeric value.
            exParams.typeRecord = (int)this.ExportTypeRecord;
            // Reprojection is always requested. With OutputEPSGCode -1, the coordinate system and
            // projection are both null.
            exParams.reproject  = true;
            // A failed EPSG conversion throws LidarAccessException here, before the engine is
            // used, and BaseFileConverter passes it on unchanged.
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(this.OutputEPSGCode, out exParams.coorSys, out exParams.projection);

            return (exParams);
        }

        protected override bool DoCanConvertFile(string sourceFileName)
        {
            // The parameters are local to this call, so they are built outside the lock, and only
            // the shared engine is locked.
            ExportAsciiDelimitedParams exParams = CreateExportParams();

            bool retCode = false;
            lock (export)
            {
                retCode = export.CanExportFile(sourceFileName, exParams);
            }

            return (retCode);
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            ExportAsciiDelimitedParams exParams = CreateExportParams();

            bool retCode = false;

            lock (export)
            {
                retCode = export.CheckExportFileSize(sourceFileName, destFileName, exParams, ref size);
            }

            return (retCode);
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            ExportAsciiDelimitedParams exParams = CreateExportParams();
                        
            bool retCode = false;
            lock (export)
            {
                retCode = export.ExportLayer(sourceFileName, destFileName, exParams);
            }

            return (retCode);
        }

        /// <summary>
        /// Takes no lock, so it can reach the engine while another thread holds the lock during
        /// ExportLayer.
        /// </summary>
        public override void TerminateProcess()
        {
            export.TerminateCalculation();
        }

        /// <summary>
        /// Keeps its own disposed flag, separate from the base class's private one. base.Dispose
        /// runs in finally, so it still runs if Release throws.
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
        /// Created together with this object and used by every operation. Dispose releases it and
        /// sets it to null.
        /// </summary>
        private ExportAsciiDelimited export = new ExportAsciiDelimited();
    }
}
