/*
 * Supplies native preview handles for a file or a view window, each handle type paired with its
 * own release method.
 */
using System;

namespace JalbeMex.InvAIRLookResources.Doc
{
    public interface IInvPreview
    {
        IntPtr GetFilePreview(int cx, int cy, string fileName);
        IntPtr GetDocPreview(int cx, int cy, IntPtr nViewWindowId);
        void ReleaseFilePreview(IntPtr hPreview);
        void ReleaseDocPreview(IntPtr hPreview);
    }
}
