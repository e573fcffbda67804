// Stand-in for the modelling framework: marks a member the framework's property UI does not show.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DonotExposeAttribute : Attribute
    {
    }
}
