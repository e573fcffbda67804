// Stand-in for the host modeller's interop: the controls of a command bar, found by internal name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> _items = new List<CommandBarControl>();

        // Like the host, an unknown name is an error.
        public CommandBarControl this[string InternalName]
        {
            get
            {
                CommandBarControl control = _items.Find(c => c.InternalName == InternalName);
                if (control == null)
                {
                    throw new ArgumentException("No control named " + InternalName);
                }
                return control;
            }
        }

        public CommandBarControl AddButton(ButtonDefinition ButtonDefinition, int Before = 0)
        {
            return Insert(new CommandBarControl(ButtonDefinition.InternalName, null), Before);
        }

        public CommandBarControl AddPopup(CommandBar CommandBar, int Before = 0)
        {
            return Insert(new CommandBarControl(CommandBar.InternalName, CommandBar), Before);
        }

        // Before is the position the control takes: 0 puts it first, past the end appends.
        private CommandBarControl Insert(CommandBarControl control, int before)
        {
            _items.Insert(Math.Min(Math.Max(before, 0), _items.Count), control);
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
