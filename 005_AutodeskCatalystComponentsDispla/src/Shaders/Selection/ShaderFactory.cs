/*
 * Creates the Selection Shader for a given renderer and identifies itself to the base factory with
 * a fixed GUID.
 */
namespace Autodesk.Catalyst.Components.Display.Shaders.Selection
{
	public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
	{
		public static System.Guid kUniqueIdentifier = new System.Guid("{CE6011CA-392A-4a54-A429-689EDE88D636}");
		internal override System.Guid UniqueIdentifier { get { return kUniqueIdentifier; } }
		internal ShaderFactory() 
		{
		}

		protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
		{
			// This is the Shader from the Selection namespace, bound to the renderer passed in.
			return new Shader(renderer);
		}
	}
}
