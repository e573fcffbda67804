// Stand-in for the file server client's common library: the prompts of one category.
using System.Collections.Generic;

namespace Connectivity.Common
{
    public class PromptManager
    {
        private readonly GlobalPreferences m_preferences;

        public PromptManager(string category, GlobalPreferences preferences)
        {
            Category = category;
            m_preferences = preferences;
            Items = new Dictionary<string, PromptItem>();
        }

        public string Category { get; private set; }
        public Dictionary<string, PromptItem> Items { get; private set; }

        public void RegisterPromptItem(PromptItem item)
        {
            Items[item.Id] = item;
        }

        public void UnregisterPromptItem(string id)
        {
            Items.Remove(id);
        }

        public void SavePromptItems()
        {
            foreach (PromptItem item in Items.Values)
                m_preferences.Set(Category, item.Id, item.Instruction);
        }
    }
}
