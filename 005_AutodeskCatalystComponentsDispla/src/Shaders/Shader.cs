/*
 * Base class for shaders that are tied to a renderer. Its internal entry points forward to
 * abstract hooks that each subclass implements, and subclasses also report an identifier, a pass
 * count and flags.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders
{
    public abstract class Shader
    {
        protected Renderer.Renderer mRenderer;
        /// <summary>
        /// The current pass number, which stays 0 until PassBegin sets it.
        /// </summary>
        protected uint mPass = 0;

        abstract public Guid UniqueIdentifier { get; }

        abstract public uint NumberOfPasses { get; }
        abstract public ShaderFlags Flags { get; }

        abstract protected void OnActivate();
        abstract protected void OnDeactivate();

        abstract protected void OnDrawBegin();
        abstract protected void OnPassBegin();
        abstract protected void OnDraw(Renderer.DisplayListItem item);
        abstract protected void OnPassEnd();
        abstract protected void OnDrawEnd();

        /// <summary>
        /// The renderer is kept for subclasses, which reach it through mRenderer or the Renderer
        /// property.
        /// </summary>
        public Shader(Renderer.Renderer renderer)
        {
            mRenderer = renderer;
        }

        public Renderer.Renderer Renderer
        {
            get
            {
                return mRenderer;
            }
        }

        public uint Pass
        {
            get
            {
                return mPass;
            }
        }
        
        internal void Activate()
        {
            OnActivate();
        }

        internal void DrawBegin()
        {
            OnDrawBegin();
        }

        internal void PassBegin(uint pass)
        {
            // The pass number is stored before the hook runs, so OnPassBegin and the hooks after
            // it can read Pass for the current pass.
            mPass = pass;
            OnPassBegin();
        }

        internal void Draw(Renderer.DisplayListItem item)
        {
            OnDraw(item);
        }
       
        internal void PassEnd()
        {
            OnPassEnd();
        }

        internal void DrawEnd()
        {
            OnDrawEnd();
        }

        internal void Deactivate()
        {
            OnDeactivate();
        }
    }
}
