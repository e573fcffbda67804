using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Shaders.Highlight;
using Autodesk.Catalyst.Components.Display.Shaders.Positioning;
using Autodesk.Catalyst.Components.Display.Shaders.Selection;
using Autodesk.Catalyst.Components.Display.Shaders.Toon;
using Autodesk.Catalyst.Components.Display.Scene;


namespace Autodesk.Catalyst.Components.Display.Shaders
{
    /// <summary>
    /// This is used to build a collection of shader factories that can then be used
    /// to create custom shading effects for a renderer. 
    /// <para/>
    /// <example>protected override Shader OnCreate(Renderer.Renderer renderer)
    /// {
    ///     return new Highlight.Shader(renderer);
    /// }</example>
    /// </summary>
    public class ShaderFactories
    {
        #region Public Interface

        /// <summary>
        /// Read only when the singleton is first built; changing it afterwards has no effect on the
        /// existing factory map.
        /// </summary>
        static public bool useShaders = true;

        internal static ShaderFactories Instance
        {
            get
            {
                // Lazy creation here has no locking, so two threads calling this at the same time
                // could each build an instance.
                if (mShaderFactories == null)
                {
                    mShaderFactories = new ShaderFactories();
                }
                return mShaderFactories;
            }
        }
        #endregion

        #region Protected Constructor/Initialize
        /// <summary>
        /// Initialize a shader factory
        /// </summary>
        internal ShaderFactories()
        {
            mShaderFactoryMap = new Dictionary<Guid, ShaderFactory>();

            // construct the effects so that they are ready to be used
            Highlight.ShaderFactory factory = new Highlight.ShaderFactory();
            Selection.ShaderFactory selectionfactory = new Selection.ShaderFactory();
            Toon.ShaderFactory toonfactory = new Toon.ShaderFactory();
            Positioning.ShaderFactory positioningfactory = new Positioning.ShaderFactory();

            // The factories are always constructed; when useShaders is false they are simply not
            // registered, so GetFactory returns null for all of them.
            if (useShaders)
            {
                // add it to the collection of effects
                AddFactory(factory);
                AddFactory(selectionfactory);
                AddFactory(toonfactory);
                AddFactory(positioningfactory);
            }
        }

        #endregion

        #region Internal Interface
        internal void AddFactory(ShaderFactory factory)
        {
            // A factory with an identifier already present replaces the earlier one rather than
            // throwing.
            mShaderFactoryMap[factory.UniqueIdentifier] = factory;
        }

        internal ShaderFactory GetFactory(Guid uniqueIdentifier)
        {
            ShaderFactory factory = null;
            // An unknown identifier returns null rather than throwing.
            mShaderFactoryMap.TryGetValue(uniqueIdentifier, out factory);
            return factory;
        }
        #endregion

        #region Private State

        private static ShaderFactories mShaderFactories = null;

        /// <summary>
        /// A collection of all the effects that a particular device
        /// knows about.
        /// </summary>
        private Dictionary<Guid, ShaderFactory> mShaderFactoryMap;
        #endregion
    }

    /// <summary>
    /// Define the base shader interface.  Ex:
    /// 
    /// ShaderFactories factories = ShaderFactories.Instance;
    /// ShaderFactory factory = factories.GetFactory(ShaderFactory.UniqueIdentifier);
    /// </summary>
    abstract public class ShaderFactory
    {
        #region Public Implicit Interface
        protected ShaderFactory()
        {
        }

        /// <summary>
        /// Helps the user understand why we didn't create a renderer.
        /// </summary>
        /// <returns></returns>
        public String GetMessageForDeviceValidInvalidText()
        {
            // This always returns an empty string.
            return "";
        }
        #endregion

        #region Public Virtual Interface
        /// <summary>
        /// Used to retrieve a unique identifier that defines this shader factory.
        /// </summary>
        abstract internal Guid UniqueIdentifier { get; }
        /// <summary>
        /// Used to create a renderer for a node.  This function is made available
        /// for renderers that require a special implementation for a shader pass.
        /// </summary>
        /// <param name="renderer"></param>
        /// <returns></returns>
        internal Shader Create(Renderer.Renderer renderer)
        {
            return OnCreate(renderer);
        }
        #endregion
        #region Protected Virtual Interface

        /// <summary>
        /// Used to create a renderer for a node.  This function is made available
        /// for renderers that require a special implementation for a shader pass.
        /// </summary>
        /// <param name="renderer"></param>
        /// <returns></returns>
        protected virtual Shader OnCreate(Renderer.Renderer renderer) { return null; }
        #endregion
    }

    /// <summary>
    /// Private - being defined so that placeholder shader factories can exist.
    /// <para/>
    /// If you would like to define something like this private, please see the 
    /// 2.0 version of the Autodesk.Catalyst.Components.Display namespace.
    /// </summary>
    class Effect
    {
        public Effect()
        {
        }
    }
}
