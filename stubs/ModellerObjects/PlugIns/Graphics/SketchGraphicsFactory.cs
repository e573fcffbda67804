// Stand-in for the modeller's graphics helpers: how sketches are drawn. A sketch drawn burning
// through is drawn over the model (highest depth priority) instead of being hidden by it.
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Freeway.PlugIns.Graphics
{
    public static class SketchGraphicsFactory
    {
        /// <summary>The client id of the depth priority the sketch graphics set.</summary>
        private const byte ClientId = 0;

        public static void SetBurnThrough(Node sketchNode, bool burnThrough)
        {
            sketchNode.Attributes.SetDepthPriority(
                (byte)(burnThrough ? DepthPriorityAttribute.Priorities.Highest : DepthPriorityAttribute.Priorities.Default), ClientId);
        }
    }
}
