/*
 * Selection-mode shader that takes its identity from this namespace's ShaderFactory GUID, reports
 * one pass and no flags, and overrides every activation, pass and draw hook with an empty body, so
 * it draws nothing.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.Selection
{
    /// <summary>
	/// Shader class for the Selection mode
    /// </summary>
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        #region Properties

        /// <summary>
        /// Unique identifier that identify this shader type (from ShaderFactory)
        /// </summary>
        public override Guid UniqueIdentifier
        {
            // Reading the factory's GUID keeps the shader and its factory under one identifier.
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

        #endregion

        #region Public methods

        /// <summary>
        /// The renderer is passed straight to the base constructor, and this class keeps no state
        /// of its own.
        /// </summary>
        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
            : base(renderer)
        {
        }

        #endregion

        #region Private methods

        protected override void OnActivate()
        {
        }

        protected override void OnDeactivate()
        {
        }

        protected override void OnDrawBegin()
        {
        }

        protected override void OnPassBegin()
        {
        }

        protected override void OnDraw(DisplayListItem item)
        {
        }

        /// <summary>
        /// This is not an override, so virtual dispatch in the base never reaches it; only a direct
        /// call runs it.
        /// </summary>
        protected void OnDrawProceduralGeometryItem(DisplayListItem item)
        {
        }

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd ()
        {
        }

        #endregion
    }
}
