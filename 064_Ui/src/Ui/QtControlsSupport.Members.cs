using System;

namespace Ui
{
    // The members of the colour wheel and its interop that their callers use and QtControlsSupport.cs
    // lacks. The wheel itself is the native half's toolkit widget: the calls into it do not run here.
    public partial class ColorWheelInterop
    {
        /// <summary>
        /// Releases the colour observer once; the finalizer path and Destruct share it.
        /// </summary>
        private unsafe void native_Dispose()
        {
            if (!m_disposed)
            {
                if (m_colorValueObserver != null)
                {
                    Module1.ReleaseListener((Signals.SignalClient*)m_colorValueObserver);
                    m_colorValueObserver = null;
                }
                m_disposed = true;
            }
        }

        /// <summary>
        /// Sets the wheel's colour (alpha is not part of the wheel's colour).
        /// </summary>
        public unsafe void SetColor(System.Drawing.Color value)
        {
            Module1.SetWheelColor(m_typedPane, value.R, value.G, value.B);
        }

        /// <summary>
        /// The wheel's current colour, read channel by channel from the toolkit colour.
        /// </summary>
        public unsafe System.Drawing.Color GetColor()
        {
            QColor* color = Module1.GetWheelColor(m_typedPane);
            return System.Drawing.Color.FromArgb(Module1.ColorRed(color), Module1.ColorGreen(color), Module1.ColorBlue(color));
        }
    }

    public partial class ColorWheel
    {
        /// <summary>
        /// A colour wheel with its interop; it is shown once a host is set.
        /// </summary>
        public ColorWheel()
        {
            m_disposed = false;
            m_interop = new ColorWheelInterop();
        }

        /// <summary>
        /// Disposes the interop once; the finalizer path and Destruct share it.
        /// </summary>
        private void native_Dispose()
        {
            if (!m_disposed)
            {
                m_interop.Dispose();
                m_disposed = true;
            }
        }
    }
}
