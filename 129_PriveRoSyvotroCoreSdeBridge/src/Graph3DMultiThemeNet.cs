/*
 * Selects one of several sub-themes by map scale. SubThemes and ScaleInflections are parallel
 * lists in which entry i of each belongs together. ScaleInflections therefore needs at least as
 * many entries as SubThemes for the lookups to stay in range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Graph3DMultiThemeNet : ThemeNet
    {
        [DataMember]
        protected List<ThemeNet> SubThemes;
        [DataMember]
        protected List<ScaleInflectionNet> ScaleInflections;

        public Graph3DMultiThemeNet()
        {
            SubThemes = new List<ThemeNet>();
            ScaleInflections = new List<ScaleInflectionNet>();
        }

        public int GetSubThemesCount()
        {
            int nSubThemes = this.SubThemes.Count;
            return nSubThemes;
        }

        /// <summary>
        /// Bands are half-open, (start, end]. When there are no sub-themes the lookup returns null.
        /// </summary>
        public ThemeNet GetSubThemeNet(double scale)
        {
            ThemeNet themeNet;
            int i;
            // Bands are tested in list order, and the first band that holds the scale wins.
            for (i = 0; i < this.SubThemes.Count; i++)
            {
                if (this.ScaleInflections[i].InflectionStart < scale && scale <= this.ScaleInflections[i].InflectionEnd)
                {
                    themeNet = this.SubThemes[i];
                    return themeNet;
                }
            }
            // A scale past every band but above the last band's start falls back to the last
            // sub-theme: with bands (0,1000] and (1000,5000], scale 7000 takes the second
            // sub-theme and scale 0 gives null.
            if (this.SubThemes.Count > 0 && scale > this.ScaleInflections[this.SubThemes.Count - 1].InflectionStart)
            {
                themeNet = this.SubThemes[this.SubThemes.Count - 1];
            }
            else
            {
                themeNet = null;
            }
            return themeNet;
        }

        public ThemeNet GetSubThemeNet(int themeIndex)
        {
            ThemeNet themeNet;
            // An index outside the list gives null instead of throwing.
            if (themeIndex < 0 || themeIndex >= this.SubThemes.Count)
            {
                themeNet = null;
            }
            else
            {
                themeNet = this.SubThemes[themeIndex];
            }
            return themeNet;
        }

        public override void ReLoadThemeStyles()
        {
        }
    }
}
