/*
 * Reports progress, task description and cancellation state for a TIFF export. Progress comes from
 * the reprojection tool while one is set and from the stored value otherwise. The description
 * returns the source name once, then the stored task description. Cancellation is a flag that
 * TerminateCalculation sets and GetTerminate reads.
 */
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.SdeBridge;
using System;
using System.Runtime.CompilerServices;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff
{
    public partial class ACExportTIFF
    {
        /// <summary>
        /// U1 marshals the bool as a single byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetTerminate()
        {
            return terminate;
        }

        public double GetProgress()
        {
            double p;
            // While reprojectTool is non-null, m_progress is ignored entirely.
            if (reprojectTool != null)
            {
                p = reprojectTool.GetReprojectionProgress();
            }
            else
            {
                p = m_progress;
            }
            return p;
        }

        public string GetTaskDescription()
        {
            string p;
            // The first call flips the flag and returns m_sourceName; every later call returns
            // m_taskDescription.
            if (!m_descriptionGet)
            {
                m_descriptionGet = true;
                p = m_sourceName;
            }
            else
            {
                p = m_taskDescription;
            }
            return p;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TerminateCalculation()
        {
            // The flag is never cleared here, so this always returns true.
            terminate = true;
            return terminate;
        }

        public void ReleaseResources()
        {
            // Suppressing finalization first means a finalizer, if any, will not repeat the
            // cleanup for this object.
            GC.SuppressFinalize(this);
            FinalizeResources();
        }

        public ExportTiffTags.AttributeDataType eaType;
        public CoorSys coorSys;
        public Projection projection;
        public bool reproject;
        string m_taskDescription;
        string m_sourceName;

        bool m_descriptionGet;
        double m_progress;

        bool terminate;
        ReprojectionNet reprojectTool;
        public String type;
        public bool unknown_type;
    }
}
