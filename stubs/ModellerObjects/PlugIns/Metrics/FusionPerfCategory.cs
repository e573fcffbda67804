// Stand-in for the modeller's performance metrics: a timer per category (reset, start, end; the time
// recorded is kept).
using System.Collections.Generic;
using System.Diagnostics;

namespace Autodesk.Catalyst.Freeway.PlugIns.Metrics
{
    public static class FusionPerfCategory
    {
        private static readonly Dictionary<FusionDocOpenPerfCategory, Stopwatch> sTimers = new Dictionary<FusionDocOpenPerfCategory, Stopwatch>();

        private static Stopwatch Timer(FusionDocOpenPerfCategory category)
        {
            Stopwatch timer;
            if (!sTimers.TryGetValue(category, out timer))
                sTimers[category] = timer = new Stopwatch();
            return timer;
        }

        public static void Reset(FusionDocOpenPerfCategory category)
        {
            Timer(category).Reset();
        }

        /// <summary>Starts timing (outermost: the timing of the whole job starts here).</summary>
        public static void StartRecordingTime(FusionDocOpenPerfCategory category, bool outermost)
        {
            Timer(category).Start();
        }

        public static void EndRecordingTime(FusionDocOpenPerfCategory category)
        {
            Timer(category).Stop();
        }
    }
}
