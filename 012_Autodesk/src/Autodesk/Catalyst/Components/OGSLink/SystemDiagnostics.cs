/*
 * Keeps unmanaged pointers to a provider and two containers, and wraps property reads in overloads
 * that supply default fallbacks. Every cleanup path, both Destroy and either Dispose, ends in the
 * same ___Dispose routine.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.Catalyst.Components.OGSLink
{
    internal unsafe partial class SystemDiagnostics : IDisposable
    {
        private IDxDiagProvider* _pProvider;

        private IDxDiagContainer* _pRootContainer;

        private IDxDiagContainer* _pDisplayContainer;
        void _DumpContainers(IDxDiagContainer* pCont)
        {
        }

        void _DumpProps(IDxDiagContainer* pCont)
        {
        }

        protected uint _GetUIntProp(IDxDiagContainer* pCont, char* zPropName)
        {
            // uint.MaxValue is the default handed to the three-argument overload.
            return _GetUIntProp(pCont, zPropName, uint.MaxValue);
        }

        protected string _GetUIStrProp(IDxDiagContainer* pCont, char* zPropName)
        {
            // The default handed on here is null.
            return _GetUIStrProp(pCont, zPropName, (string)null);
        }

        private void Destroy()
        {
            ___Dispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool explicitDisposing)
        {
            ___Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            // Runs after cleanup so the runtime skips finalization for this already-released
            // object.
            GC.SuppressFinalize(this);
        }
    }
}
