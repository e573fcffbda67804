namespace Autodesk.Catalyst.Components.Body.Selections
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Body.Interfaces;
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Framework;
    using Autodesk.Catalyst.Components.Framework.Selections;

    public class EdgeSelectionMode : FilterSelectionMode
    {
        /// <summary>
        /// Shared instance, created when the type is initialised.
        /// </summary>
        public static EdgeSelectionMode Instance = new EdgeSelectionMode();

        /// <summary>
        /// Tests whether the path entry is an edge.
        /// </summary>
        /// <param name="pathEntry">The path entry to test.</param>
        /// <returns><c>true</c> if the path entry is an edge; otherwise, <c>false</c>.</returns>
        public override bool IsAllowed(Object pathEntry)
        {
            // The as-cast lets Edge and any subclass through, while null and every other type are
            // rejected.
            return (null != (pathEntry as Edge));
        }

        /// <summary>
        /// The filter argument is not used. A new list holding only Edge is returned on each call.
        /// </summary>
        public override List<Type> GetSupportedTypes(SelectionFilter contextSelFilter)
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(Edge));
            return types;
        }
    }
}
