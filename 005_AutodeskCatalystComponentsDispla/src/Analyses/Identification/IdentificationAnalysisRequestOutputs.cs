/*
 * Bit flags choosing which outputs an identification analysis request yields; All sets every
 * low-byte bit.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Analyses.Identification
{
    [Flags]
    public enum IdentificationAnalysisRequestOutputs : short
    {
        None                        = 0,
        IdentificationMap           = ( 1 << 0 ),
        IdentificationMapWithEdgeOverlay = ( 1 << 1 ),

        All = 0xff,
    }
}
