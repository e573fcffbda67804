using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Display.Shaders.Grayscale
{
    /// <summary>
    /// Factory for Grayscale
    /// </summary>
    public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
    {

        #region Static Methods

        // Make sure this Guid remains unique!
        /// <summary>
        /// unique id
        /// </summary>
        public static Guid kUniqueIdentifier = new Guid("{0657EB0B-6B7E-4eb9-9E9C-5BCCCE7293A0}");

        #endregion Static Methods

        internal override Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        /// <summary>
        /// Do not create ShaderFactory instance in external of this class
        /// </summary>
        internal ShaderFactory()
        {
        }
    }
}
