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
        /// Mouse events over the host are posted to the toolkit pane, at positions local to the host.
        /// </summary>
        public unsafe void OnMouseEventDown(System.Windows.Forms.MouseEventArgs e)
        {
            int x = e.X, y = e.Y;
            ConvertToLocalCoordinates(e.X, e.Y, &x, &y);
            Module1.PostMousePress(m_qt, x, y, Module1.getModifiers(), Module1.convertToQtButton(Module1.mouseButtonFlag(e.Button)));
        }

        public unsafe void OnMouseEventUp(System.Windows.Forms.MouseEventArgs e)
        {
            int x = e.X, y = e.Y;
            ConvertToLocalCoordinates(e.X, e.Y, &x, &y);
            Module1.PostMouseRelease(m_qt, x, y, Module1.getModifiers(), Module1.convertToQtButton(Module1.mouseButtonFlag(e.Button)));
        }

        public unsafe void OnMouseEventMove(System.Windows.Forms.MouseEventArgs e)
        {
            int x = e.X, y = e.Y;
            ConvertToLocalCoordinates(e.X, e.Y, &x, &y);
            Module1.PostMouseMove(m_qt, x, y, Module1.getModifiers());
        }

        /// <summary>
        /// The pointer entering the host gives the toolkit pane the focus; leaving it resets the pane.
        /// </summary>
        public unsafe void OnMouseEventEnter()
        {
            Module1.FocusToolkitPane(m_qt);
        }

        public unsafe void OnMouseEventLeave()
        {
            Module1.ResetToolkitPane(m_qt);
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
