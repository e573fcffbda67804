using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class ThemeNet
    {
        /// <summary>
        /// A theme made in managed code: no native theme, empty lists, and -1 for the map
        /// directory and the thematic field.
        /// </summary>
        public unsafe ThemeNet()
        {
            themeUnmanaged = null;
            ThemeType = (int)ThematicMappingNet.ThemeTypesNet.Undefined;
            ThemeFileUrl = string.Empty;
            ThemeName = string.Empty;
            MapDirectoryId = -1;
            ThematicField = -1;
            ThemeInflections = new List<InflectionNet>();
            StylesNet = new List<BaseStyleNet>();
            Styles = new List<IntPtr>();
        }

        /// <summary>
        /// Wraps a native theme: its type, map directory and field are read from it, and its styles
        /// are kept as native pointers until TranslateToNet.
        /// </summary>
        public unsafe ThemeNet(Theme* theme)
            : this()
        {
            themeUnmanaged = theme;
            ThemeType = theme->GetThemeType();
            MapDirectoryId = theme->GetMapDirectoryId();
            ThematicField = theme->GetThematicField();
            for (int i = 0; i < theme->GetStylesCount(); i++)
            {
                Styles.Add(new IntPtr(theme->GetStyle(i)));
            }
        }

        public int GetThemeType()
        {
            return ThemeType;
        }

        /// <summary>
        /// Nothing to reload for a plain theme; the grid and multi themes override it.
        /// </summary>
        public virtual void ReLoadThemeStyles()
        {
        }

        /// <summary>
        /// Drops the inflections and the native style pointers; the native theme releases its own
        /// copies.
        /// </summary>
        public virtual unsafe void ReleaseThemeInflectionsAndStyles()
        {
            if (themeUnmanaged != null)
            {
                themeUnmanaged->ReleaseInflectionsAndStyles();
            }
            if (ThemeInflections != null)
            {
                ThemeInflections.Clear();
            }
            if (Styles != null)
            {
                Styles.Clear();
            }
        }

        /// <summary>
        /// The inverse of TranslateToNet: each managed style gets a native copy again, in the same
        /// positions. A null style gives a zero pointer.
        /// </summary>
        public virtual void RestoreUnmanaged()
        {
            if (null == StylesNet)
            {
                return;
            }
            Styles = new List<IntPtr>();
            for (int i = 0; i < StylesNet.Count; i++)
            {
                Styles.Add(null == StylesNet[i] ? IntPtr.Zero : StylesNet[i].GetUnmanagedStylePtr());
            }
        }
    }
}
