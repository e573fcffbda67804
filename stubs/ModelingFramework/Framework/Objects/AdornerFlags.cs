// Stand-in for the modelling framework: how an adorner is treated.
using System;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    [Flags]
    public enum AdornerFlags
    {
        None = 0,
        /// <summary>The adorner's beginning and end are announced to the application.</summary>
        Announce = 1,
    }
}
