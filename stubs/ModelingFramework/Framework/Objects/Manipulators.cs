// Stand-in for the modelling framework: the manipulators (drag handles) a document shows.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Manipulators
    {
        private readonly List<object> mManipulators = new List<object>();

        /// <summary>Removes every manipulator from the document.</summary>
        public void ClearManipulators()
        {
            mManipulators.Clear();
        }

        /// <summary>Shows the manipulator in the document and begins it.</summary>
        public void AddManipulator(object manipulator)
        {
            mManipulators.Add(manipulator);
            (manipulator as Manipulator)?.OnBegin();
        }

        /// <summary>Takes the manipulator away.</summary>
        public void RemoveManipulator(object manipulator)
        {
            mManipulators.Remove(manipulator);
        }
    }
}
