// Stand-in for the modeller's command layer: the selection pill of a running command (the row of
// its selection states in the heads-up display); items can be enabled or disabled per state.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class SelectionPill
    {
        private readonly Dictionary<FreewayCommandState, bool> mEnabled = new Dictionary<FreewayCommandState, bool>();

        public void EnableItems(FreewayCommandState state, bool enable)
        {
            if (state != null)
                mEnabled[state] = enable;
        }

        /// <summary>Whether the state's item is enabled (items are enabled until told otherwise).</summary>
        public bool IsEnabled(FreewayCommandState state)
        {
            bool enabled;
            return state == null || !mEnabled.TryGetValue(state, out enabled) || enabled;
        }
    }
}
