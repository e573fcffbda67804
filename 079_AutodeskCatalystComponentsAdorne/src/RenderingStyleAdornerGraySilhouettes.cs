/*
 * Variant of the silhouette style adorner that builds its own attribute set rather than extending
 * the parent's. It uses the same silhouette shader and the same 1.5f weight property, but sets the
 * color to DarkGray instead of black. Begin and end handling are inherited unchanged, so the set
 * is built once and cached.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public class RenderingStyleAdornerGraySilhouettes : RenderingStyleAdornerSilhouettes
    {
        public RenderingStyleAdornerGraySilhouettes(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(Display.Shaders.Silhouette.ShaderFactory.kUniqueIdentifier);
            shaderAttribute.Properties["Silhouette.Color"] = System.Drawing.Color.DarkGray;
            shaderAttribute.Properties["Silhoutte.Weight"] = 1.5f;
            attributes.Add(shaderAttribute);
            return attributes;
        }
    }
}
