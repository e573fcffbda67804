/*
 * Edge-composite shader with one pass, no flags and lifecycle callbacks that all do nothing. Its
 * working part is the static Visible check, which reads a boolean visibility property from a
 * ShaderAttribute.
 */
using System;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite
{
    public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
    {
        /// <summary>
        /// An attribute belongs to this shader when its ShaderId equals the factory's identifier.
        /// </summary>
        private static bool AttMatches(ShaderAttribute att)
        {
            return (att.ShaderId == ShaderFactory.kUniqueIdentifier);
        }

		// Used as the Property Id in the PropertyCollection for the edgecomposite shader.
        public const string kVisible = "EdgeComposite.Visible";
		public static bool Visible(ShaderAttribute att)
		{
			object visible = att.Properties[kVisible];
			// Visibility defaults to true. It is false only when the attribute belongs to this
			// shader and its property is a bool set to false. An attribute of another shader, a
			// missing value or a value that is not a bool all count as visible.
			return !AttMatches(att) || visible == null || visible.GetType() != typeof(bool) || (bool)visible == true;
		}

        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
            : base(renderer)
        {
        }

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
            // One pass is reported even though the pass and draw callbacks below do nothing.
            get { return 1; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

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

        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }
    }
}
