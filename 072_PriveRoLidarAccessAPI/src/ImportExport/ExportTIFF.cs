/*
 * Exports a layer file as TIFF through ACExportTIFF. OutputAttributeType chooses the exported
 * attribute (RGB by default), and OutputEPSGCode chooses the target system. Before every engine
 * call, SetExportParameters writes these into the shared engine's fields inside the same lock.
 * Failures are mapped by BaseFileConverter, with unknown ones becoming ExportException.
 */
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public sealed class ExportTIFF: BaseExport
    {
        public ExportTIFF(): this(AttributeType.RGB)
        {
        }

        public ExportTIFF(AttributeType attrType)
        {
            this.OutputAttributeType = attrType;
        }

        public override string Name
        {
            get
            {
                return ("TIFF Export");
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
        /// It is cast to ExportTiffTags.AttributeDataType by numeric value, so the two enums must
        /// share the same underlying numbers.
        /// </summary>
        public AttributeType OutputAttributeType { get; set; }

        /// <summary>
        /// All three engine settings are written again on every call, so changes to
        /// OutputAttributeType or OutputEPSGCode apply to the next operation.
        /// </summary>
        private void SetExportParameters()
        {
            export.eaType = (ExportTiffTags.AttributeDataType)this.OutputAttributeType;
            export.reproject = true;
            // If the conversion throws, the engine's coorSys and projection fields have already
            // been set to null.
            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(this.OutputEPSGCode, out export.coorSys, out export.projection);
		}

        protected override bool DoCanConvertFile(string sourceFileName)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParameters();
                retCode = export.CanExportFile(sourceFileName);
            }

            return (retCode);
        }

        protected override bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParameters();
                retCode = export.CheckExportFileSize(sourceFileName, destFileName, ref size);
            }

            return (retCode);
        }

        protected override bool DoConvertFile(string sourceFileName, string destFileName)
        {
            bool retCode = false;
            lock (export)
            {
                SetExportParameters();
                retCode = export.ExportLayer(sourceFileName, destFileName);
            }

            return (retCode);
        }

        /// <summary>
        /// No lock is taken, so termination can reach an export that is running under the lock.
        /// </summary>
        public override void TerminateProcess()
        {
            export.TerminateCalculation();
        }

        /// <summary>
        /// Unlike the other engines, the TIFF engine is freed with ReleaseResources. base.Dispose
        /// runs in finally, whatever the outcome.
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
                            export.ReleaseResources();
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
        /// The shared engine whose fields SetExportParameters overwrites before every use.
        /// </summary>
        private ACExportTIFF export = new ACExportTIFF();
    }
}
