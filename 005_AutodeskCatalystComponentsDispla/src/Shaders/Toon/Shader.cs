/*
 * A toon shader with one pass and no flags. It takes its identity from the Toon ShaderFactory
 * GUID, and each of its lifecycle and draw hooks has an empty body.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Shaders;
using System;
namespace Autodesk.Catalyst.Components.Display.Shaders.Toon
{
	public class Shader : Autodesk.Catalyst.Components.Display.Shaders.Shader
	{
		public override System.Guid UniqueIdentifier
		{
			get
			{
				return ShaderFactory.kUniqueIdentifier;
			}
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
		/// This method is declared here and overrides nothing, so only this class or its subclasses
		/// can call it.
		/// </summary>
		protected void OnDrawProceduralGeometryItem(DisplayListItem item)
		{
		}

		protected override void OnPassEnd()
		{
		}

		protected override void OnDrawEnd()
		{
		}

		/// <summary>
		/// The renderer is passed to the base Shader.
		/// </summary>
		public Shader(Renderer.Renderer renderer)
			:
			base(renderer)
		{
		}
	}
}
