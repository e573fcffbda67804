// Stand-in for the ribbon library: the quick access toolbar: its items, among them the standard commands it brings, and
// the items the user may show or hide from its menu.
using System;
using System.Linq;

namespace Autodesk.Windows.ToolBars
{
    public class QuickAccessToolBarSource : ToolBarSource
    {
        readonly RibbonItemCollection m_standardCommands = new RibbonItemCollection();
        readonly RibbonItemCollection m_customizeVisibilityItems = new RibbonItemCollection();

        /// <summary>
        /// A new toolbar shows every standard command.
        /// </summary>
        public QuickAccessToolBarSource()
        {
            foreach (QuickAccessStandardCommands command in Enum.GetValues(typeof(QuickAccessStandardCommands)))
            {
                RibbonItem item = command == QuickAccessStandardCommands.Undo || command == QuickAccessStandardCommands.Redo ? new ToolBarHistoryButton() : new RibbonButton();
                item.Id = StandardCommandId(command);
                item.Text = command.ToString();
                AddStandardItem(item);
                DefaultCommands |= command;
            }
            MultipleUndo = true;
            MultipleRedo = true;
            IsShowMenuBarCommandVisible = true;
        }

        public RibbonItemCollection StandardCommands { get { return m_standardCommands; } }
        public RibbonItemCollection CustomizeVisibilityItems { get { return m_customizeVisibilityItems; } }
        public QuickAccessStandardCommands DefaultCommands { get; set; }
        public bool MultipleUndo { get; set; }
        public bool MultipleRedo { get; set; }
        public bool IsShowMenuBarCommandVisible { get; set; }

        /// <summary>
        /// The id of a standard command's item, "ID_" and the command's name.
        /// </summary>
        public static string StandardCommandId(QuickAccessStandardCommands command)
        {
            return "ID_" + command;
        }

        public RibbonItem FindStandardCommand(QuickAccessStandardCommands command)
        {
            string id = StandardCommandId(command);
            return m_standardCommands.FirstOrDefault(item => item.Id == id);
        }

        public void AddStandardItem(RibbonItem item)
        {
            m_standardCommands.Add(item);
            Items.Add(item);
        }

        public void RemoveStandardItem(RibbonItem item)
        {
            m_standardCommands.Remove(item);
            Items.Remove(item);
        }

        /// <summary>
        /// Puts the replacement where the command's item stood, in the standard commands and on the
        /// toolbar.
        /// </summary>
        public void ReplaceStandardItem(QuickAccessStandardCommands command, RibbonItem replacement)
        {
            RibbonItem old = FindStandardCommand(command);
            if (old == null || replacement == null)
                return;
            m_standardCommands[m_standardCommands.IndexOf(old)] = replacement;
            int index = Items.IndexOf(old);
            if (index >= 0)
                Items[index] = replacement;
        }

        public void AddSeparatorBeforeItem(RibbonItem item)
        {
            int index = Items.IndexOf(item);
            Items.Insert(index < 0 ? Items.Count : index, new RibbonSeparator());
        }

        /// <summary>
        /// Takes the other toolbar's items and settings; the items themselves are shared.
        /// </summary>
        public void CopyFrom(QuickAccessToolBarSource source)
        {
            Copy(source.Items, Items);
            Copy(source.m_standardCommands, m_standardCommands);
            Copy(source.m_customizeVisibilityItems, m_customizeVisibilityItems);
            DefaultCommands = source.DefaultCommands;
            MultipleUndo = source.MultipleUndo;
            MultipleRedo = source.MultipleRedo;
            IsShowMenuBarCommandVisible = source.IsShowMenuBarCommandVisible;
            PersistenceOverride = source.PersistenceOverride;
        }

        public QuickAccessToolBarSource Clone()
        {
            QuickAccessToolBarSource clone = new QuickAccessToolBarSource();
            clone.CopyFrom(this);
            return clone;
        }

        static void Copy(RibbonItemCollection from, RibbonItemCollection to)
        {
            RibbonItem[] items = from.ToArray();
            to.Clear();
            foreach (RibbonItem item in items)
                to.Add(item);
        }
    }
}
