/*
 * Supplies a shared edge line factory that adds nothing to LineGraphicsFactory apart from its own
 * lazily created instance.
 */
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
    class EdgeGraphicsFactory : LineGraphicsFactory
    {
        #region Instance methods

        private static EdgeGraphicsFactory mInstance = null;
        /// <summary>
        /// The 'new' modifier hides the base Instance, so code that names this type gets this
        /// object, created on the first get. The public constructor still allows separate
        /// instances.
        /// </summary>
        public static new EdgeGraphicsFactory Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new EdgeGraphicsFactory();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public EdgeGraphicsFactory()
        {
        }

        #endregion
    }
}
