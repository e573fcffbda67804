// Stand-in for the modelling framework: names the type the framework's property UI shows a member as.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class TypeAttribute : Attribute
    {
        public TypeAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
