// Stand-in for the usage telemetry library: a named event with its states.
using System.Collections.Generic;

namespace MC3DotNetWrapper
{
    public class mgMLWaypoint
    {
        private readonly List<mgMLState> mStates = new List<mgMLState>();

        public mgMLWaypoint(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddState(mgMLState state)
        {
            mStates.Add(state);
        }

        public override string ToString()
        {
            return Name + (mStates.Count == 0 ? "" : " " + string.Join(" ", mStates));
        }
    }
}
