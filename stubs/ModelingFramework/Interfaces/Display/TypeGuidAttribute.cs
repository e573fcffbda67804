// Stand-in for the modelling framework: tags a class with the identifier of its type.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.AttributeUsage(System.AttributeTargets.Class)] public class TypeGuidAttribute : System.Attribute
    {
        public TypeGuidAttribute(string guid)
        {
            Guid = new System.Guid(guid);
        }

        public System.Guid Guid { get; private set; }
    }
}
