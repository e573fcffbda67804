using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Components.OGSLink
{
    internal unsafe partial class SystemDiagnostics
    {
        /// <summary>
        /// The display adapter's vendor id.
        /// </summary>
        internal uint VendorID
        {
            get { fixed (char* name = "dwVendorId") return _GetUIntProp(_pDisplayContainer, name); }
        }

        /// <summary>
        /// The display driver's DDI version number.
        /// </summary>
        internal uint DDIVersionNumber
        {
            get { fixed (char* name = "dwDDIVersion") return _GetUIntProp(_pDisplayContainer, name); }
        }

        /// <summary>
        /// The display driver's DDI version, as text.
        /// </summary>
        internal string DDIVersion
        {
            get { fixed (char* name = "szDDIVersionEnglish") return _GetUIStrProp(_pDisplayContainer, name); }
        }

        /// <summary>
        /// A property of a diagnostics container as an unsigned number, or fallback when the
        /// container does not have it.
        /// </summary>
        protected uint _GetUIntProp(IDxDiagContainer* pCont, char* zPropName, uint fallback)
        {
            _variant_t* value = stackalloc _variant_t[1];
            Module1.InitVariant(value);
            try
            {
                if (Module1.GetDxDiagProp(pCont, zPropName, value) < 0)
                    return fallback;
                Module1.ChangeVariantType(value, 19 /* VT_UI4 */, null);
                return *(uint*)((byte*)value + 8);
            }
            finally
            {
                Module1.ClearVariant(value);
            }
        }

        /// <summary>
        /// A property of a diagnostics container as text, or fallback when the container does not
        /// have it.
        /// </summary>
        protected string _GetUIStrProp(IDxDiagContainer* pCont, char* zPropName, string fallback)
        {
            _variant_t* value = stackalloc _variant_t[1];
            Module1.InitVariant(value);
            try
            {
                if (Module1.GetDxDiagProp(pCont, zPropName, value) < 0)
                    return fallback;
                Module1.ChangeVariantType(value, 8 /* VT_BSTR */, null);
                return new string(*(char**)((byte*)value + 8));
            }
            finally
            {
                Module1.ClearVariant(value);
            }
        }

        /// <summary>
        /// Releases the display and root containers and the provider, once.
        /// </summary>
        private void ___Dispose()
        {
            if (_pDisplayContainer != null)
                Marshal.Release((System.IntPtr)_pDisplayContainer);
            if (_pRootContainer != null)
                Marshal.Release((System.IntPtr)_pRootContainer);
            if (_pProvider != null)
                Marshal.Release((System.IntPtr)_pProvider);
            _pDisplayContainer = null;
            _pRootContainer = null;
            _pProvider = null;
        }
    }
}
