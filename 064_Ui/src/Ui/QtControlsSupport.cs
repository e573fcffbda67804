/*
 * ColorWheelInterop adds a color-changed event to the mouse forwarding it inherits from
 * ControlInterop, and ColorWheel owns one such interop plus raw pane pointers. SetHost hands the
 * control host to the interop, whose coordinate conversion reads that host's location, and
 * releases any host pane held so far. Both classes follow the Dispose(bool) pattern: the explicit
 * path runs Destruct, the finalizer path runs native_Dispose.
 */
using System;

namespace Ui
{
    public partial class ColorWheelInterop : ControlInterop, IDisposable
    {
        private bool m_disposed;
        private unsafe ColorValueObserver* m_colorValueObserver;
        private unsafe ColorWheelPane* m_typedPane;

        // Constructor
        //
        public unsafe ColorWheelInterop()
        {
            // Stays false only if an assignment below throws; the finally block then runs the base
            // class's disposing path before the exception propagates.
            bool constructorFinished = false;
            try
            {
                m_disposed = false;
                m_colorValueObserver = null;
                constructorFinished = true;
            }
            finally
            {
                if (!constructorFinished)
                {
                    base.Dispose(true);
                }
            }
        }

        private void Destruct()
        {
            native_Dispose();
        }

        ///////////////////////////////////
        #region C# event accessors
        // 
        // OnColorChanged
        //
        public virtual event EventHandler OnColorChanged;

        protected virtual void raise_OnColorChanged(object value0, EventArgs value1)
        {
            // Copying the delegate into a local before the null check keeps a handler removed in
            // between from turning the call into a null invocation.
            EventHandler handler = null;
            handler = OnColorChanged;
            if (handler != null) { handler(value0, value1); }
        }
        #endregion C# event accessors
        ///////////////////////////////////

        /// <summary>
        /// Provide a way to force a ColorChanged event.
        /// </summary>
        public void FireColorChanged()
        {
            // The sender is this interop and the arguments carry no data, so handlers learn only
            // that a change happened.
            raise_OnColorChanged(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    // Inside finally, so the base cleanup still runs if Destruct throws; the
                    // finalizer branch below guards base.Dispose(false) the same way.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    native_Dispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }


    /// <summary>
    /// The Colorwheel control.
    /// </summary>
    public partial class ColorWheel : IDisposable
    {
        private bool m_disposed;
        private ColorWheelInterop m_interop;
        private unsafe ColorWheelPane* m_pane;
        private unsafe QtHostPane* m_hostPane;

        private void Destruct()
        {
            native_Dispose();
        }

        protected virtual void Dispose(bool disposing)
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

        public unsafe void SetHost(IControlHost host)
        {
            // Mouse events posted after this call are offset by the new host's location.
            m_interop.Host = host;
            // Releases the current host pane and clears m_hostPane so it is not released twice.
            if (m_hostPane != null)
            {
                Module1.ReleaseHostPane(m_hostPane);
                m_hostPane = null;
            }
        }

        public ColorWheelInterop Interop
        {
            get { return m_interop; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
