/*
 * Selection filter that admits only Face objects: IsAllowed accepts a path entry only when it is a
 * Face, and GetSupportedTypes reports Face as the single type.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Components.Body.Selections
{
    public	class FaceSelectionMode : Autodesk.Catalyst.Components.Framework.Selections.FilterSelectionMode
    {
        public FaceSelectionMode()
        {
        }

        public static FaceSelectionMode Instance = new FaceSelectionMode();

        public override bool IsAllowed(object pathEntry)
        {
			Face face = pathEntry as Face;

			// A null entry or a non-Face entry gives false; a subclass of Face passes, because the
			// cast with as succeeds for it.
			return !(null == face);
        }

        public override List<Type> GetSupportedTypes(SelectionFilter contextSelFilter)
        {
            // A new list is built on each call, and contextSelFilter is not read.
            List<Type> types = new List<Type>();
            types.Add(typeof(Face));
            return types;
        }

    }
}
