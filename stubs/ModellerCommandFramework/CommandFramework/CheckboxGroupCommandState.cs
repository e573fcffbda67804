// Stand-in for the modeller's command layer: a group of check boxes on the command's context page;
// each item is known by its text and group.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class CheckboxGroupCommandState : FreewayCommandState
    {
        private readonly Dictionary<string, bool> mItems = new Dictionary<string, bool>();

        public CheckboxGroupCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Adds an item, unchecked; the index orders it in its group.</summary>
        public void AddCheckboxItem(string text, string group, int index)
        {
            mItems[group + "\n" + text] = false;
        }

        public bool IsItemChecked(string text, string group)
        {
            bool value;
            return mItems.TryGetValue(group + "\n" + text, out value) && value;
        }

        public void SetItemChecked(string text, string group, bool check)
        {
            if (mItems.ContainsKey(group + "\n" + text))
                mItems[group + "\n" + text] = check;
        }
    }
}
