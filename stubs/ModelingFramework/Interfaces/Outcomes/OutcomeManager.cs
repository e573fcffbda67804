// Stand-in for the modelling framework: collects the outcomes of the current operation; the caller reads and
// clears them.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class OutcomeManager
    {
        private static readonly OutcomeManager sInstance = new OutcomeManager();
        private readonly List<Outcome> mOutcomes = new List<Outcome>();

        public static OutcomeManager Instance
        {
            get { return sInstance; }
        }

        public IList<Outcome> Outcomes
        {
            get { return mOutcomes; }
        }

        public IList<Outcome> GetOutcomes()
        {
            return mOutcomes;
        }

        /// <summary>Reports an exception the operation ran into, as an error outcome.</summary>
        public void AddExceptioin(System.Exception exception)
        {
            mOutcomes.Add(new ExceptionOutcome(exception));
        }

        public void AddOutcome(Outcome outcome)
        {
            mOutcomes.Add(outcome);
        }

        /// <summary>Puts the outcome first, ahead of those already reported.</summary>
        public void PushOutcome(Outcome outcome)
        {
            mOutcomes.Insert(0, outcome);
        }

        public bool HasErrorOutcomes()
        {
            return mOutcomes.Exists(o => o.IsError);
        }

        public void Clear()
        {
            mOutcomes.Clear();
        }

        /// <summary>The outcome reported last, or null.</summary>
        public Outcome GetLastOutcome()
        {
            return mOutcomes.Count > 0 ? mOutcomes[mOutcomes.Count - 1] : null;
        }

        public void ClearOutcomes()
        {
            Clear();
        }
    }
}
