// Stand-in for the modelling framework: the interactions of a document, the last one pushed being
// the active one (the select command's while none is), and the identifier of the command that ran last.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Interactors : IEnumerable<Interactor>
    {
        private readonly List<Interactor> mInteractors = new List<Interactor>();

        private Interactor mSelectInteractor;

        /// <summary>The active interaction; while no command runs, the running application's select command's
        /// (null where the application has none).</summary>
        public Interactor ActiveInteractor
        {
            get
            {
                Command select;
                if (mInteractors.Count == 0 && mSelectInteractor == null && Application.ApplicationInstance != null
                    && Application.ApplicationInstance.CommandManager.Commands.TryGetValue(Interfaces.Names.Commands.CommandSelect, out select))
                    mSelectInteractor = new Interactor(select);
                return mInteractors.Count == 0 ? mSelectInteractor : mInteractors[mInteractors.Count - 1];
            }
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
            if (mInteractors.Count > 0)
            {
                Interactor active = ActiveInteractor;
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
