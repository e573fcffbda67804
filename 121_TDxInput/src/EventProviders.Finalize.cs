namespace TDxInput {
    using System.Runtime.InteropServices;

    // The other halves of the event providers: Dispose unadvises every sink helper still attached
    // and lets the connection point go.

    internal sealed partial class _ISimpleDeviceEvents_EventProvider {
        public void Finalize() {
            lock(this) {
                if (this.m_ConnectionPoint == null) {
                    return;
                }
                foreach (_ISimpleDeviceEvents_SinkHelper EventSinkHelper in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _IKeyboardEvents_EventProvider {
        public void Finalize() {
            lock(this) {
                if (this.m_ConnectionPoint == null) {
                    return;
                }
                foreach (_IKeyboardEvents_SinkHelper EventSinkHelper in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _ISensorEvents_EventProvider {
        public void Finalize() {
            lock(this) {
                if (this.m_ConnectionPoint == null) {
                    return;
                }
                foreach (_ISensorEvents_SinkHelper EventSinkHelper in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
