/*
 * Holds the Display component's user settings as typed properties with defaults, and exposes one
 * shared instance loaded from the stored user settings under the display settings identifier.
 * Through the IFrameworkSettings indexer, callers can also read and write any of these properties
 * by name using reflection, so the strings they pass must match the property names exactly.
 */
using ctfw = Autodesk.Catalyst.Components.Interfaces.Framework;
using names = Autodesk.Catalyst.Components.Interfaces.Names;
using _core = Autodesk.Catalyst.Components.Core;
using System;

namespace Autodesk.Catalyst.Components.Display.PlugIn
{
    /// <summary>
    /// A persisted structure to hold any settings related to the Display component.
    /// </summary>
    public class Settings : ctfw.IFrameworkSettings
    {
        /// <summary>
        /// Defaults for a newly constructed instance, which Instance falls back to when loading
        /// yields nothing.
        /// </summary>
        float _fRenderingQuality = 1.0f;
        uint _iMaxDXLevel = 99;
        bool _bDisableSelectionGlow = false;
        bool _bAdaptivePerformance = true;
        bool _bNoRetained = false;
        bool _bTryWithSoftware = false;
        bool _bHideRetained = false;

        static Settings _kInstance = null;
        /// <summary>
        /// Built on first access by trying to deserialize the stored settings. Any exception thrown
        /// while loading is swallowed, so a missing or unreadable store leaves the field null. The
        /// second null check then supplies a default-constructed instance, so callers never get
        /// null. Later accesses return the same object without reloading.
        /// </summary>
        internal static Settings Instance
        {
            get
            {
                if (_kInstance == null)
                {
                    try
                    {
                        _kInstance = _core.Utility.Settings.DeserializeUserSettings<Settings>(names.Settings.DisplaySettings.UniqueIdentifier);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_kInstance == null)
                {
                    _kInstance = new Settings();
                }
                return _kInstance;
            }
        }

        public bool DisableSelectionGlow
        {
            get
            {
                return _bDisableSelectionGlow;
            }
            set
            {
                _bDisableSelectionGlow = value;
            }
        }
        public float RenderingQuality
        {
            get
            {
                return _fRenderingQuality;
            }
            set
            {
                _fRenderingQuality = value;
            }
        }
        public uint MaxDXLevel
        {
            get
            {
                return _iMaxDXLevel;
            }
            set
            {
                _iMaxDXLevel = value;
            }
        }
        public bool DisableRetainedRenders
        {
            get
            {
                return _bNoRetained;
            }
            set
            {
                _bNoRetained = value;
            }
        }

        public bool  TryWithSoftware
        {
            get
            {
                return _bTryWithSoftware;
            }
            set
            {
              _bTryWithSoftware = value;
            }
        }

        public bool HideRetainedRenders
        {
            get
            {
                return _bHideRetained;
            }
            set
            {
                _bHideRetained = value;
            }
        }

        public bool AdaptivePerformance
        {
            get
            {
                return _bAdaptivePerformance;
            }
            set
            {
                _bAdaptivePerformance = value;
            }
        }

        #region IFrameworkSettings Implmentation

        /// <summary>
        /// Returns the same identifier that Instance passes to the deserializer, which ties this
        /// object to that stored entry.
        /// </summary>
        string ctfw.IFrameworkSettings.UniqueIdentifier
        {
            get { return names.Settings.DisplaySettings.UniqueIdentifier; }
        }

        /// <summary>
        /// GetField with a bare name searches only public fields, and every field here is private.
        /// In practice the name therefore resolves to one of the public properties above. An
        /// unknown name makes the getter return null and is silently ignored by the setter.
        /// </summary>
        public object this[string settingName]
        {
            get
            {
                object result = null;
                Type type = this.GetType();
                System.Reflection.FieldInfo field = type.GetField(settingName);
                if (null != field)
                {
                    result = field.GetValue(this);
                }
                else
                {
                    System.Reflection.PropertyInfo property = type.GetProperty(settingName);
                    if (null != property)
                    {
                        result = property.GetValue(this, null);
                    }
                }
                return result;
            }

            // SetValue needs a value of the property's own type. For example, assigning a boxed
            // int to RenderingQuality, which is a float, makes reflection throw instead of
            // converting the value. Properties without a setter are skipped.
            set
            {
                Type type = this.GetType();
                System.Reflection.FieldInfo field = type.GetField(settingName);
                if (null != field)
                {
                    field.SetValue(this, value);
                }
                else
                {
                    System.Reflection.PropertyInfo property = type.GetProperty(settingName);
                    if (null != property && property.CanWrite)
                    {
                        property.SetValue(this, value, null);
                    }
                }
            }
        }
        #endregion //IFrameworkSettings Implmentation
    }
}
