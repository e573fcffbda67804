// Stand-in for the modelling framework: the manipulators (drag handles) a document shows.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Manipulators
    {
        private readonly List<object> mManipulators = new List<object>();

        /// <summary>Removes every manipulator from the document and ends it.</summary>
        public void ClearManipulators()
        {
            object[] manipulators = mManipulators.ToArray();
            mManipulators.Clear();
            foreach (object manipulator in manipulators)
                (manipulator as Manipulator)?.OnEnd();
        }

        /// <summary>Shows the manipulator in the document and begins it.</summary>
        public void AddManipulator(object manipulator)
        {
            mManipulators.Add(manipulator);
            (manipulator as Manipulator)?.OnBegin();
        }

        /// <summary>Takes the manipulator away and ends it.</summary>
        public void RemoveManipulator(object manipulator)
        {
            if (mManipulators.Remove(manipulator))
                (manipulator as Manipulator)?.OnEnd();
        }
    }
}
