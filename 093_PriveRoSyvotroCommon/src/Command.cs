/*
 * Abstract base for commands: subclasses supply Do, CanDo and how to refresh one UI state, while
 * the base keeps the attached UI states and refreshes each of them in turn. The default name is
 * the runtime type's simple name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PriveRo.Syvotro.Common
{
    public abstract class Command : ICommand
    {
        Collection<IUIState> uiStates = new Collection<IUIState>();

        public abstract void Do();

        public abstract bool CanDo();

        protected abstract void UpdateUIState(IUIState uiState);

        public static string GetDefaultCommandName<T>()
        {
            return GetDefaultCommandName(typeof(T));
        }

        public static string GetDefaultCommandName(Type type)
        {
            return type.Name;
        }

        public virtual string Name
        {
            get { return Command.GetDefaultCommandName(this.GetType()); }
        }

        public ICollection<IUIState> UIStates
        {
            get { return this.uiStates; }
        }


        /// <summary>
        /// Cloning is refused through the interface, so any ICloneable caller of a command gets
        /// NotSupportedException.
        /// </summary>
        object ICloneable.Clone()
        {
            throw new NotSupportedException();
        }


        public void UpdateUIState()
        {
            foreach (IUIState uiState in this.uiStates)
            {
                UpdateUIState(uiState);
            }
        }
    }
}
