/*
 * Reports the number of open document windows and yields MDIWindowInfo entries, given a count.
 */
using System.Collections.Generic;
using System.Collections;
using JalbeMex.InvAIRLookResources.Doc;


namespace JalbeMex.InvAIRLookResources
{
    public interface IInvOpenWindowsSupplier
    {
        int OpenWindowsCount { get; }
        IEnumerable<MDIWindowInfo> GetOpenWindows(int nCount);
    }
}
