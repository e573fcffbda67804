using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Shaders;
using System;
namespace Autodesk.Catalyst.Components.Display.Shaders.Grayscale
{
	/// <summary>
	/// A grayscale shader that uses a single pass and no flags. Its identity is the GUID of the
	/// Grayscale ShaderFactory. Its activation, pass and draw hooks all have empty bodies.
	/// </summary>
	public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
	{
		public Shader(Renderer.Renderer renderer) : base(renderer) { }
		public override System.Guid UniqueIdentifier { get { return ShaderFactory.kUniqueIdentifier; } }
		public override uint NumberOfPasses { get { return 1; } }
		public override ShaderFlags Flags { get { return ShaderFlags.None; } }

		/// <summary>
		/// Returns true when a shader attribute names this shader's factory GUID.
		/// </summary>
		private static bool AttMatches(ShaderAttribute att)
		{
			return att.ShaderId == ShaderFactory.kUniqueIdentifier;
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
