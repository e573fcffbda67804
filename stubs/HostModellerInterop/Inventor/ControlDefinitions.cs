// Stand-in for the host modeller's interop: every command the host knows, by unique internal name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class ControlDefinitions : IEnumerable
    {
        private readonly Application _application;
        private readonly List<ButtonDefinition> _items = new List<ButtonDefinition>();

        internal ControlDefinitions(Application application)
        {
            _application = application;
        }

        public ButtonDefinition AddButtonDefinition(string DisplayName, string InternalName, CommandTypesEnum Classification, string ClientId = null, string DescriptionText = "", string ToolTipText = "", object StandardIcon = null, object LargeIcon = null, ButtonDisplayEnum ButtonDisplay = ButtonDisplayEnum.kDisplayTextInLearningMode)
        {
            if (_items.Exists(d => d.InternalName == InternalName))
            {
                throw new ArgumentException("A command named " + InternalName + " exists already.");
            }
            ButtonDefinition definition = new ButtonDefinition(_application, this, DisplayName, InternalName);
            _items.Add(definition);
            return definition;
        }

        internal void Remove(ButtonDefinition definition)
        {
            _items.Remove(definition);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
