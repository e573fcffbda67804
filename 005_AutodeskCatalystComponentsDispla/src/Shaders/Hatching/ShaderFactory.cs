/*
 * Creates the Hatching Shader for a given renderer and identifies itself to the base factory with
 * a fixed GUID.
 */
namespace Autodesk.Catalyst.Components.Display.Shaders.Hatching
{
	public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
	{
		public static System.Guid kUniqueIdentifier = new System.Guid("{D53F8EBB-8DC0-47A3-9FBE-3AE454483457}");
		internal override System.Guid UniqueIdentifier { get { return kUniqueIdentifier; } }
		internal ShaderFactory()
		{
		}

		protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
		{
			// This is the Shader from the Hatching namespace, bound to the renderer passed in.
			return new Shader(renderer);
		}
	}
}
