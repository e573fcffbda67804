/*
 * Prints debug trace lines on entering and leaving a named scope and indents the output between
 * them. Defining DEBUG here keeps the Debug.Print, Indent and Unindent calls in this file compiled
 * in any build configuration. Expected use is construct, Enter, Exit, then Dispose. Disposing
 * after Enter but without Exit undoes the indent and reports a non-clean exit.
 */
#define DEBUG

using System;
using System.Diagnostics;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDebugEnterExit : IDisposable
    {
        private String mFname;

        private Boolean mEntered;

        private Boolean mExited;

        public FIDebugEnterExit(String fName)
        {
            mFname = fName;
            mEntered = false;
            mExited = false;
        }
        
        public void Enter()
        {
            mEntered = true;
            Debug.Print("Entering {0}", new Object[] { mFname });
            Debug.Indent();
        }
        
        public void Exit()
        {
            mExited = true;
            // Unindent runs only when Enter ran, so a stray Exit cannot unbalance the indentation
            // level.
            if (mEntered)
            {
                Debug.Unindent();
            }
            else
            {
                Debug.Print("{0} was never Enter'd", new Object[] { mFname });
            }
            Debug.Print("Exiting {0}", new Object[] { mFname });
        }
        
        private void ReportUncleanExit()
        {
            // An Exit call sets mExited, so a scope that was exited properly prints nothing here.
            if (mEntered && !mExited)
            {
                Debug.Unindent();
                Debug.Print("Non-clean exit from {0}", new Object[] { mFname });
            }
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReportUncleanExit();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
