// Stand-in for the modeller's kernel: its translator model (FTModel) services, which read foreign
// files (SAT, Parasolid, Granite/ProE, ...) into a translator model, build one from a component's
// bodies, write one out and put one into a component. The kernel and its readers/writers are not
// here: it holds no B-rep, so nothing is read, built or written.
using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITranslatorUtility
{
    public static class FTModelTranslator
    {
        /// <summary>The translator model read from the file in the given format; none (zero) here.</summary>
        public static IntPtr ReadFile(string fileName, string format)
        {
            return IntPtr.Zero;
        }

        /// <summary>The translator model of the component's bodies and the components it places; none (zero) here.</summary>
        public static IntPtr CreateModel(FreewayDocument document, FreewayComponent component)
        {
            return IntPtr.Zero;
        }

        /// <summary>Writes the model to the file in the given format and version (-1: the newest); nothing is written here.</summary>
        public static bool WriteFile(IntPtr model, string fileName, string format, int version)
        {
            return false;
        }

        /// <summary>
        /// Puts the model's bodies into the component, or, for an insert, into a new component placed under
        /// the target node; returns the placed instance. No model is held here: nothing is placed (null).
        /// </summary>
        public static FreewayComponentInstance PopulateComponent(IntPtr model, FreewayDocument document, FreewayComponent component, bool insert, PathedObject targetNode)
        {
            return null;
        }
    }
}
