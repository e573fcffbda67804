// Stand-in for the modelling framework: what an overriding copy of a rendering style changes.
using System;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    [Flags]
    public enum OverrideMask
    {
        None = 0,
        ConfigurationSpecific = 1 << 0,
        RenderingSpecific = 1 << 1,
        ForegroundColor = 1 << 2
    }
}
