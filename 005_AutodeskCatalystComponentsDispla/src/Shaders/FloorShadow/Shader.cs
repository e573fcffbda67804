using System;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Display.Shaders.FloorShadow
{
    /// <summary>
    /// Floor shadow shader whose pass count is zero and whose callbacks do nothing.
    /// </summary>
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        #region Shader Members

        /// <summary>
        /// Gets the UniqueIdentifier ID
        /// </summary>
        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// Gets the number of rendering passes that are necessary.
        /// </summary>
        public override uint NumberOfPasses
        {
            // Zero passes are reported, so no pass callbacks are expected to draw for this shader.
            get { return 0; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        /// <summary>
        /// Callback used to create the ShaderAttribute properties.
        /// </summary>
        protected override void OnActivate()
        {
            
        }

        /// <summary>
        /// Callback used to cleanup resources that were created for the shader.
        /// </summary>
        protected override void OnDeactivate()
        {
        }

        /// <summary>
        /// Each time a draw is performed the shader will have the chance to configure the state of the stage.
        /// </summary>
        protected override void OnDrawBegin()
        {
        }


        protected override void OnPassBegin()
        {
        }

        /// <summary>
        /// Each time an object is drawn to the stage the shader will have the chance to optimize for 
        /// paramters specific to the batch.
        /// </summary>
        protected override void OnDraw(DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }

        #endregion

        /// <summary>
        /// All state lives in the base shader built from the given renderer.
        /// </summary>
        public Shader(Renderer.Renderer r)
            : base(r)
        {
        }
    }
}
