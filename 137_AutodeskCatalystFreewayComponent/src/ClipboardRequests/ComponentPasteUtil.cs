/*
 * Finds the path ending at the second component instance met while walking from the end of a
 * pathed object toward its root, counting the end itself, and returns null if fewer than two are
 * found.
 */
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public static class ComponentPasteUtil
    {
        public static PathedObject ExtractParentOfComponentInstance(PathedObject cIPathedObject)
        {
            // For a path root/A/B/C where A and C are instances, C sets this flag, B is popped,
            // and the path ending at A is returned.
            bool firstCompInstanceReached = false;
            PathedObject parentPathObject = new PathedObject(cIPathedObject);
            while ((parentPathObject).Length > 0)
            {
                if (parentPathObject.Object is FreewayComponentInstance)
                {
                    //Return the second parent node or if the first.
                    if (firstCompInstanceReached == false)
                    {
                        firstCompInstanceReached = true;
                    }
                    else
                    {
                        return parentPathObject;
                    }
                }
                // Each pass drops the last entry, so the loop stops once the working path is
                // empty.
                parentPathObject.Pop();
            }
            return null;
        }
    }
}
