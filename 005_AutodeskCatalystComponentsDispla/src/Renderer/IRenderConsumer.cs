/*
 * Declares two renderer contracts: a scene consumer with a hook invoked before a scene is compiled
 * plus begin, end and consume calls for display lists, and an operand that evaluates to a render
 * image against a renderer.
 */
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Events;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Shaders;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    public interface  ISceneConsumer
	{
        // Invoked before the scene is compiled - opportunity to unpack the scene
        void BeforeCompile(Scene.Scene scene);

		// Consumption
		void BeginConsumption( );
		void EndConsumption( );
		void Consume(DisplayList list);
	};

    public interface IFilterOperand
    {
        RenderImage Evaluate(Renderer renderer);
    }
};
