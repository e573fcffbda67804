/*
 * Contract for a named, checkable action that also refreshes the UI states bound to it.
 */
using System;
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common
{
    public interface ICommand : ICloneable
    {
        String Name { get; }

        void Do();

        bool CanDo();

        void UpdateUIState();

        ICollection<IUIState> UIStates { get; }
    }
}
