// The managed face of the SDTS DEM importer that 072 (ImportSDTS) creates; no part held it. Reading the source file and writing
// the grid layer were its lost native half (src/NativeModule.cs, module name from one constant): those calls do not run here.
using System;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACImportSDTS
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

        public unsafe bool CanImportFile(string sourceFileName)
        {
            CheckSourceFile(sourceFileName);
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            try
            {
                fixed (char* name = sourceFileName)
                {
                    return NativeModule.CanImportFile(name, geo, prj);
                }
            }
            finally
            {
                ReleaseTargetSystems(geo, prj);
            }
        }

        /// <summary>
        /// size receives the size of the layer the file gives; true when the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckImportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            ulong needed;
            bool known;
            fixed (char* name = sourceFileName)
            {
                known = NativeModule.GetImportSize(name, &needed);
            }
            if (!known)
                return false;
            size = needed;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        public unsafe bool ImportData(string sourceFileName, string destFileName)
        {
            CheckSourceFile(sourceFileName);
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            try
            {
                bool result;
                fixed (char* source = sourceFileName)
                fixed (char* dest = destFileName)
                fixed (double* progress = &m_progress)
                fixed (bool* terminate = &m_terminate)
                {
                    result = NativeModule.ImportData(source, dest, geo, prj, progress, terminate);
                }
                if (m_terminate)
                    throw new ProcessTerminatedException();
                return result;
            }
            finally
            {
                ReleaseTargetSystems(geo, prj);
            }
        }

        private static void CheckSourceFile(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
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
