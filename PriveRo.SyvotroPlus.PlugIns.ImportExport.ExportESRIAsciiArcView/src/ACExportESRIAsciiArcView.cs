// The managed face of the ESRI ASCII grid exporter that 072 (ExportESRIAsc) creates; no part held it. Reading the source file and writing
// the ASCII grid file were its lost native half (src/NativeModule.cs, module name from one constant): those calls do not run here.
using System;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACExportESRIAsciiArcView
    {
        /// <summary>
        /// Reprojection target: with reproject set, the file is brought into coorSys/projection (either may be null).
        /// </summary>
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;

        private double m_progress;
        private bool m_terminate;
        private string m_taskDescription = string.Empty;

        public double GetProgress()
        {
            return m_progress;
        }

        public string GetTaskDescription()
        {
            return m_taskDescription;
        }

        public void TerminateCalculation()
        {
            m_terminate = true;
        }

        /// <summary>
        /// Nothing native is held between calls: the target systems are made and freed within each call.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// True when the file opens as a raster layer.
        /// </summary>
        public unsafe bool CanExportFile(string sourceFileName)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            try
            {
                return (ACSdeNet.LayerType(layer) & SystemNet.SpatialDataEnum.SDRaster) == SystemNet.SpatialDataEnum.SDRaster;
            }
            finally
            {
                NativeModule.CloseLayer(layer);
            }
        }

        /// <summary>
        /// size receives the size of the file the layer gives; true when the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckExportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            ulong needed;
            try
            {
                needed = NativeModule.GetExportSize(layer);
            }
            finally
            {
                NativeModule.CloseLayer(layer);
            }
            size = needed;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        public unsafe bool ExportLayer(string sourceFileName, string destFileName)
        {
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr layer = OpenLayer(sourceFileName);
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            try
            {
                bool result;
                fixed (char* dest = destFileName)
                fixed (double* progress = &m_progress)
                fixed (bool* terminate = &m_terminate)
                {
                    result = NativeModule.ExportLayer(layer, dest, geo, prj, progress, terminate);
                }
                if (m_terminate)
                    throw new ProcessTerminatedException();
                return result;
            }
            finally
            {
                ReleaseTargetSystems(geo, prj);
                NativeModule.CloseLayer(layer);
            }
        }

        private static unsafe IntPtr OpenLayer(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
            IntPtr layer;
            fixed (char* name = sourceFileName)
            {
                layer = NativeModule.OpenLayer(name);
            }
            if (layer == IntPtr.Zero)
                throw new ACOpenFileException(sourceFileName);
            return layer;
        }

        /// <summary>
        /// The native systems of the reprojection target, through 129; zero where none is asked for.
        /// </summary>
        private void MakeTargetSystems(out IntPtr geo, out IntPtr prj)
        {
            geo = IntPtr.Zero;
            prj = IntPtr.Zero;
            if (!reproject)
                return;
            if (coorSys != null)
                geo = ReprojectionNet.CoorSysToU(coorSys);
            if (projection != null)
                prj = ReprojectionNet.ProjectionToU(projection);
        }

        private static void ReleaseTargetSystems(IntPtr geo, IntPtr prj)
        {
            if (geo != IntPtr.Zero)
                ReprojectionNet.ReleaseGeoCoorSys(geo);
            if (prj != IntPtr.Zero)
                ReprojectionNet.ReleasePrjCoorSys(prj);
        }
    }
}
