// Stand-in for the modelling framework: a selection mode that lets through only some objects of a
// picked path.
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public abstract class FilterSelectionMode : SelectionMode
    {
        /// <summary>Whether an object of a picked path may be selected.</summary>
        public abstract bool IsAllowed(object pathEntry);

        /// <summary>The types this mode selects (none unless the mode names them).</summary>
        public virtual List<Type> GetSupportedTypes(SelectionFilter contextSelFilter)
        {
            return new List<Type>();
        }
    }
}
