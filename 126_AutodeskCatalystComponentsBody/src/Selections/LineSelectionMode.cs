/*
 * Selection filter that accepts only path entries that are Line objects and reports Line as its
 * one supported type, with a shared static Instance beside the public constructor.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Body.Selections
{
    public class LineSelectionMode : FilterSelectionMode
    {
        #region STATIC INSTANCE

        public static LineSelectionMode Instance = new LineSelectionMode();

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        public LineSelectionMode()
        { }

        #endregion

        #region FilterSelectionMode Class Overrides

        /// <see cref="FilterSelectionMode.IsAllowed(object)"/>
        public override bool IsAllowed(object pathEntry)
        {
            Line line = pathEntry as Line;

            // Any entry that is not a Line, including null, gives false because the as-cast yields
            // null.
            return (null != line);
        }

        /// <see cref="FilterSelectionMode.GetSupportedTypes(SelectionFilter)"/>
        public override System.Collections.Generic.List<Type> GetSupportedTypes(SelectionFilter contextSelFilter)
        {
            // A new list is built on every call, so a caller that changes it does not affect later
            // results.
            List<Type> supportedTypes = new List<Type>();

            supportedTypes.Add(typeof(Line));

            return supportedTypes;
        }

        #endregion
    }
}
