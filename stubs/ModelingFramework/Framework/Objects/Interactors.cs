// Stand-in for the modelling framework: the interactions of a document, the last one pushed being
// the active one, and the identifier of the command that ran last.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Interactors : IEnumerable<Interactor>
    {
        private readonly List<Interactor> mInteractors = new List<Interactor>();

        /// <summary>The active interaction, or null.</summary>
        public Interactor ActiveInteractor
        {
            get { return mInteractors.Count == 0 ? null : mInteractors[mInteractors.Count - 1]; }
        }

        /// <summary>The command that ran last, or null.</summary>
        public string LastCommandIdentifier { get; set; }

        /// <summary>How many interactors are on the stack.</summary>
        public int Count
        {
            get { return mInteractors.Count; }
        }

        public void Push(Interactor interactor)
        {
            mInteractors.Add(interactor);
        }

        /// <summary>Ends the active interaction; its command is the last one run.</summary>
        public void Pop()
        {
            Interactor active = ActiveInteractor;
            if (active != null)
            {
                mInteractors.RemoveAt(mInteractors.Count - 1);
                if (active.Command != null)
                    LastCommandIdentifier = active.Command.UniqueIdentifier;
            }
        }

        public IEnumerator<Interactor> GetEnumerator()
        {
            return mInteractors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
