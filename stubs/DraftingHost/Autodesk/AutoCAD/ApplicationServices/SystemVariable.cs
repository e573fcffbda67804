// Stand-in for the drafting host's bindable system variable: tells when its value is set.
using System.ComponentModel;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class SystemVariable : INotifyPropertyChanged
    {
        internal SystemVariable(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public object Value
        {
            get { return Core.Application.GetSystemVariable(Name); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnChanged()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }
    }
}
