using System;
using System.ComponentModel;

namespace Cube.Configurator
{
    /// <summary>
    /// Class that contains the configuration value and implements INotifyPropertyChanged to support editing with control binding. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ConfigValue<T> : IConfigValue, IEditableObject, INotifyPropertyChanged where T : IConvertible 
    {
        /// <summary>
        /// Section and key are fixed at construction and identify where Save writes the value.
        /// </summary>
        private readonly string _key;
        private readonly string _section;
        private bool _isDefault;

        private T _configvalue;
        private T _resetValue;
        private bool _hasResetValue;
        
        internal ConfigValue(string section, string key, T defaultValue)
        {
            _section = section;
            _key = key;
            _isDefault = true;
            _configvalue = defaultValue;
        }

        /// <summary>
        /// Gets and sets the configuration value.
        /// </summary>
        public T Value
        {
            get
            {
                return _configvalue;
            }

            set
            {
                // Assigning an equal value raises no event and keeps IsDefault unchanged.
                if(value.Equals(_configvalue))
                {
                    return;
                }

                // Once cleared, IsDefault never returns to true, even if the default value is
                // assigned back.
                _isDefault = false;
                _configvalue = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets and sets the configuration value as a string.
        /// </summary>
        public string ValueString
        {
            get
            {
                // ToString and Convert.ChangeType both follow the current culture. Saved text
                // parses back reliably only under the same culture.
                return Value.ToString();
            }

            set
            {
                try
                {
                    //Convert.ChangeType() throws an exception if the given object is null
                    if(value == null)
                    {
                        return;
                    }
                    // Unconvertible text is ignored and leaves Value unchanged.
                    Value = (T)Convert.ChangeType(value, typeof(T));
                }
                catch {}
            }
        }

        /// <summary>
        /// Gets the configuration section of the setting.
        /// </summary>
        public string Section
        {
            get { return _section; }
        }

        /// <summary>
        /// Gets the configuration key of the setting.
        /// </summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// Gets whether the value has changed from the default.
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the specified propert name.
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged(string name)
        {
            // Copying the handler means an unsubscribe between the check and the call cannot cause
            // a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IEditableObject Members

        /// <summary>
        /// Begins an edit on a configuration setting. Used for setting control binding. 
        /// </summary>
        public void BeginEdit()
        {
            _resetValue = Value;
            _hasResetValue = true;
        }

        /// <summary>
        /// Finalizes the edit on a configuration setting. 
        /// </summary>
        public void EndEdit()
        {
            // Commits by moving the snapshot forward, so a later CancelEdit restores this value.
            _resetValue = Value;
            _hasResetValue = true;
        }

        /// <summary>
        /// Resets any edits to the configuration setting back to the original value. 
        /// </summary>
        public void CancelEdit()
        {
            // Goes through the Value setter, so bound controls get PropertyChanged, and IsDefault
            // turns false if the restored value differs.
            if(!_hasResetValue)
            {
                return;
            }
            Value = _resetValue;
        }

        #endregion
    }
}
