/*
 * Builds a rendering style set holding one shader attribute keyed by the floor reflection
 * ShaderFactory identifier, with no properties set. The override replaces the base set, so the
 * default DisabledAttribute entries are left out.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Shaders.FloorReflection;

    public class RenderingStyleAdornerFloorReflection : RenderingStyleAdorner
    {
        public RenderingStyleAdornerFloorReflection(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(ShaderFactory.kUniqueIdentifier);
            attributes.Add(shaderAttribute);
            return attributes;
        }
    }
}
