// Stand-in for the modelling framework: property-sheet attribute (PropertyGroup) that a plug-in puts on its
// members for the framework's property UI; it only carries its text.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class PropertyGroupAttribute : Attribute
    {
        public PropertyGroupAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
