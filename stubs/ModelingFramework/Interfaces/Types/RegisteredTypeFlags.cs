// Stand-in for the modelling framework: flags of a registered type (stored as a ushort).
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    [Flags]
    public enum RegisteredTypeFlags : ushort
    {
        None = 0,
        /// <summary>The type that stands for stored objects of types no factory knows.</summary>
        Zombie = 1,
    }
}
