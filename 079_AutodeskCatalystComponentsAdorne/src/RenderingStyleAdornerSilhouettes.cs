/*
 * Applies the silhouette shader with its color property set to black and its weight property set
 * to 1.5f. The base class adds this one-attribute set on begin and removes it on end. The default
 * DisabledAttribute entries are not included.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    
    public class RenderingStyleAdornerSilhouettes : RenderingStyleAdorner
    {
        public RenderingStyleAdornerSilhouettes(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = new Attributes();
            ShaderAttribute shaderAttribute = new ShaderAttribute(Display.Shaders.Silhouette.ShaderFactory.kUniqueIdentifier);
            shaderAttribute.Properties["Silhouette.Color"] = System.Drawing.Color.Black;
            shaderAttribute.Properties["Silhoutte.Weight"] = 1.5f;
            attributes.Add(shaderAttribute);
            return attributes;
        }
    }
}
