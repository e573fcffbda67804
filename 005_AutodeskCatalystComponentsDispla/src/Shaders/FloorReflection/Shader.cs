/*
 * Placeholder floor-reflection shader. It reports zero passes and no flags, and every rendering
 * hook it overrides is empty, so it takes part in the shader lifecycle without issuing any
 * drawing.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene;
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders.FloorReflection
{
    public class Shader : Shaders.Shader
    {
        /// <summary>
        /// Returns its factory's id, so the shader and the factory that creates it share one
        /// identifier.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        public override uint NumberOfPasses
        {
            // Zero passes and empty hooks leave nothing to set up or tear down per pass.
            get { return 0; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate() { }
        protected override void OnDeactivate() { }
        protected override void OnDrawBegin() { }
        protected override void OnPassBegin() { }
        protected override void OnDraw( DisplayListItem item ) { }
        protected override void OnPassEnd() { }
        protected override void OnDrawEnd() { }
        public Shader(Renderer.Renderer r)
            : base(r)
        {
        }
    }
}
