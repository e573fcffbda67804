// Stand-in for the usage telemetry library: a named event with its states.
using System.Collections.Generic;

namespace MC3DotNetWrapper
{
    public class mgMLWaypoint
    {
        private readonly string mName;
        private readonly List<mgMLState> mStates = new List<mgMLState>();

        public mgMLWaypoint(string name)
        {
            mName = name;
        }

        public void AddState(mgMLState state)
        {
            mStates.Add(state);
        }

        public override string ToString()
        {
            return mName + (mStates.Count == 0 ? "" : " " + string.Join(" ", mStates));
        }
    }
}
