// Stand-in for the modelling framework: the classes of objects that carry object identifiers.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class ObjectIdClass
    {
        public static readonly Guid Bodies = new Guid("3c1f8e52-9d4a-4b61-8f0e-5a7b2d6c9e41");
    }
}
