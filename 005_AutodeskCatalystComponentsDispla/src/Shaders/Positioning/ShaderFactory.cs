/*
 * Creates the positioning shader. The fixed GUID identifies this factory, and OnCreate builds a
 * PositioningShader for the given renderer. The internal constructor limits creation to this
 * assembly.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders.Positioning
{
    public class ShaderFactory : Shaders.ShaderFactory
    {
        public static Guid kUniqueIdentifier = new Guid("{1C7CB71B-4858-4e34-8772-6D712EF10921}");

        internal override System.Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        protected override Shader OnCreate(Renderer.Renderer renderer)
        {
            return new PositioningShader(renderer);
        }
        internal ShaderFactory() { } //internal so library users cannot create
    }
}
