/*
 * Provides a shader that adds no work of its own. It reports the factory's unique identifier, a
 * single pass and no flags, and every activation, draw and pass hook it overrides has an empty
 * body. The constructor only hands the renderer to the base Shader.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders.Positioning
{
    using Renderer;

    public class PositioningShader : Shader
    {
        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        public override uint NumberOfPasses
        {
            get { return 1; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate()
        {
            // No opt.
        }
        protected override void OnDeactivate()
        {
            // No opt.
        }
        protected override void OnDrawBegin()
        {
            // No opt.
        }
        protected override void OnPassBegin()
        {
            // No opt.
        }
        protected override void OnDraw(DisplayListItem item)
        {
            // No opt
        }

        protected void OnDrawProceduralGeometryItem(DisplayListItem item)
        {

        }

        protected override void OnPassEnd()
        {
            // No opt.
        }
        protected override void OnDrawEnd()
        {
            // No opt.
        }

        public PositioningShader(Renderer renderer) : base(renderer)
        {

        }
    }
}
