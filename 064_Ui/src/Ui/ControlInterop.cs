using System;
using System.Drawing;

namespace Ui
{
    public class ControlInterop : IDisposable
    {
        private unsafe QtToolkitPaneImpl* m_qt;
        private IControlHost m_host;
        private unsafe WindowPane* m_pane;

        // Constructor
        //
        public unsafe ControlInterop()
        {
            m_host = null;
            m_pane = null;
            m_qt = null;
        }

        // Dtor
        //
        ~ControlInterop()
        {
            Dispose(false);
        }

        private void Destruct()
        {
        }

        private void native_Dispose()
        {
            m_host = null;
        }

        /// <summary>
        /// Get/Set the host control for this interop.
        /// </summary>
        public IControlHost Host
        {
            get { return m_host; }
            set { m_host = value; }
        }

        // <summary>
        // Convert positions relative to the VDT canvas window to ones relative to where QtHost is
        // </summary>
        unsafe private void ConvertToLocalCoordinates(int xInCanvas, int yInCanvas,
                                                 int* localX, int* localY)
        {
            // With no host attached the outputs are left untouched, so callers must initialise
            // them.
            if (m_host == null) return;
            // Example: host at (40, 25) maps canvas point (100, 60) to local (60, 35).
            System.Drawing.Point clientPositionInCanvas = m_host.GetLocation();
            *localX = xInCanvas - clientPositionInCanvas.X;
            *localY = yInCanvas - clientPositionInCanvas.Y;
        }

        /// <summary>
        /// Explicit disposal runs Destruct; the finalizer path runs native_Dispose, which only
        /// drops the host reference.
        /// </summary>
        unsafe protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
            else
            {
                native_Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization so the native cleanup does not run a second time.
            GC.SuppressFinalize(this);
        }

    }
}
