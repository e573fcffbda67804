// Stand-in for the ribbon library: the shared base of the ribbon model (tabs, panels, panel sources, items): a property
// store that raises PropertyChanged.
using System.Collections.Generic;
using System.ComponentModel;

namespace Autodesk.Windows
{
    public abstract class RibbonObject : INotifyPropertyChanged
    {
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>(string name, T fallback = default(T))
        {
            object value;
            return m_values.TryGetValue(name, out value) ? (T)value : fallback;
        }

        protected void Set(string name, object value)
        {
            object old;
            if (m_values.TryGetValue(name, out old) && Equals(old, value))
                return;
            m_values[name] = value;
            NotifyPropertyChanged(name);
        }

        protected void CopyValuesFrom(RibbonObject source)
        {
            foreach (KeyValuePair<string, object> value in source.m_values)
                Set(value.Key, value.Value);
        }

        protected void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
