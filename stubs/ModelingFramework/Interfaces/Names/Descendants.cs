// Stand-in for the modelling framework: the kinds of descendant a stored object can be of its ancestor.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class Descendants
    {
        /// <summary>A display object showing its ancestor.</summary>
        public static readonly Guid Visualization = new Guid("6f1d2a0e-4b7c-4f3e-9a51-2c8e7d3b9a10");
    }
}
