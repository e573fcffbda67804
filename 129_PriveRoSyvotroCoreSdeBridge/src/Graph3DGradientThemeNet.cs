/*
 * Turns a numeric value into a single brush colour blended between two brush styles of a 3D graph
 * theme. InterpolateStyleColor writes the blend into a native ACBrush in Styles. ParseValue blends
 * the managed BrushNet styles from StylesNet for the band of inflection starts that holds the
 * value, and returns the shared private workingStyle, or null outside the inflections. The
 * constructor sets the external-table fields to -1 or empty and the other-arcs colour to black.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Core.GISCore;
using System.Drawing;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Graph3DGradientThemeNet :ThemeNet
    {
        /// <summary>
        /// Scratch brush that ParseValue fills and returns. It is not a data member, so it is null
        /// after deserialization, and AddWorkingStyle recreates it.
        /// </summary>
        private BrushNet workingStyle;

        [DataMember]
        public int ExternalTable;
        [DataMember]
        public int ExternalTableFieldId;
        [DataMember]
        public int ExternalTableFieldValue;
        [DataMember]
        public string ExternalTableFileName;
        [DataMember]
        public byte OtherArcsDepictionMethod;
        [DataMember]
        public System.Drawing.Color OtherArcsColor;

        private void AddWorkingStyle()
        {
            workingStyle = new BrushNet();
        }

        public Graph3DGradientThemeNet()
        {
            // -1 marks the table and field settings as unassigned.
            ExternalTable = -1;
            ExternalTableFieldId = -1;
            ExternalTableFieldValue = -1;
            this.ExternalTableFileName = string.Empty;
            this.OtherArcsDepictionMethod = 0;
            System.Drawing.Color colorBlack = System.Drawing.Color.Black;
            this.OtherArcsColor = colorBlack;

            this.AddWorkingStyle();
        }

        /// <summary>
        /// Works like the gradient symbol blend, but for a brush with a single colour packed with
        /// red in the low byte. The target brush's colour is overwritten and the two source brushes
        /// are only read. minValue and maxValue must differ for a finite coefficient.
        /// </summary>
        public unsafe void InterpolateStyleColor(int targetStyleInd, int minStyleInd,
            int maxStyleInd, double value, double minValue, double maxValue)
        {
            ACBrush* srcStyle;
            ACBrush* targStyle;
            ACBrush* minStyle;
            double valueRange;
            double coefficient;
            byte red, green, blue;
            IntPtr style;

            byte tempRed, tempGreen, tempBlue;
            tempRed = (byte)0; tempGreen = (byte)0; tempBlue = (byte)0;

            style = Styles[targetStyleInd];
            targStyle = (ACBrush*)style.ToPointer();
            style = Styles[maxStyleInd];
            srcStyle = (ACBrush*)style.ToPointer();
            style = Styles[minStyleInd];
            minStyle = (ACBrush*)style.ToPointer();

            valueRange = System.Math.Abs(maxValue - minValue);
            red = 0; green = 0; blue = 0;
            coefficient = (value - minValue) / valueRange;
            tempRed = (byte)(minStyle->get_color() & (uint)0xFF);
            red = (byte)(tempRed + ((uint)(int)(((byte)(srcStyle->get_color() & (uint)0xFF) - tempRed) * coefficient) & 0xFF));
            tempGreen = (byte)(((minStyle->get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF);
            green = (byte)(tempGreen + ((uint)(int)(((byte)(((srcStyle->get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF) - tempGreen) * coefficient) & 0xFF));
            tempBlue = (byte)(((minStyle->get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF);
            blue = (byte)(tempBlue + ((uint)(int)(((byte)(((srcStyle->get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF) - tempBlue) * coefficient) & 0xFF));

            targStyle->set_color(red | ((uint)green << 8) | ((uint)blue << 16));
        }

        /// <summary>
        /// Returns null when there are no inflections or when value lies outside (last start, first
        /// start]; inflections are read from the highest start at index 0 downward. Inside that
        /// range it blends the foreground colours of the band's two styles and returns the one
        /// scratch brush, so a later call overwrites colours a caller still holds.
        /// </summary>
        public BaseStyleNet ParseValue(double value, BrushNet nativeStyle)
        {
            int i;
            BrushNet minInflectionStyle = null;
            double k;

            BrushNet maxInflectionStyle = null;
            byte maxRed, maxGreen, maxBlue;
            BaseStyleNet bs;

            int inflectionsQty = base.ThemeInflections.Count;
            minInflectionStyle = null;
            maxInflectionStyle = null;

            maxRed = 0;
            maxBlue = 0;
            maxGreen = 0;
            k = 0.0;

            if (inflectionsQty == 0)
            {
                bs = null;
            }
            else
            {
                if (value <= this.ThemeInflections[ThemeInflections.Count - 1].InflectionStart)
                {
                    bs = null;
                }
                else
                {
                    if (value > base.ThemeInflections[0].InflectionStart)
                    {
                        bs = null;
                    }
                    else
                    {

                        if (null == workingStyle)
                        {
                            this.AddWorkingStyle();
                        }
                        // Background mode and pen width follow the caller's native style when one
                        // is given; otherwise the values left by the previous call stay.
                        if (nativeStyle != null)
                        {
                            this.workingStyle.BkMode = nativeStyle.BkMode;
                            this.workingStyle.PenWidth = nativeStyle.PenWidth;
                        }

                        for (i = inflectionsQty - 1; i >= 1; i--)
                        {
                            if (base.ThemeInflections[i].InflectionStart < value && value <= base.ThemeInflections[i - 1].InflectionStart)
                            {
                                k = Math.Abs(base.ThemeInflections[i - 1].InflectionStart - base.ThemeInflections[i].InflectionStart);
                                // With starts 100 and 300 and value 250, k is 0.75.
                                k = (value - base.ThemeInflections[i].InflectionStart) / k;
                                minInflectionStyle = (BrushNet)base.StylesNet[base.ThemeInflections[i].StyleIndex];
                                maxInflectionStyle = (BrushNet)base.StylesNet[base.ThemeInflections[i - 1].StyleIndex];

                                // The signed difference times k is truncated, wrapped to a byte by
                                // the mask, and added to the lower channel, so byte overflow gives
                                // the right sum: min red 50, max red 10 and k 0.25 give -10,
                                // masked to 246, and (50 + 246) as a byte is 40.
                                maxRed = (byte)(minInflectionStyle.ForeGroundColor.R + ((uint)(int)((maxInflectionStyle.ForeGroundColor.R -
                                    minInflectionStyle.ForeGroundColor.R) * k) & 0xFF));
                                maxGreen = (byte)(minInflectionStyle.ForeGroundColor.G + ((uint)(int)((maxInflectionStyle.ForeGroundColor.G -
                                    minInflectionStyle.ForeGroundColor.G) * k) & 0xFF));
                                maxBlue = (byte)(minInflectionStyle.ForeGroundColor.B + ((uint)(int)((maxInflectionStyle.ForeGroundColor.B -
                                    minInflectionStyle.ForeGroundColor.B) * k) & 0xFF));
                                Color fg = Color.FromArgb(maxRed, maxGreen, maxBlue);
                                workingStyle.ForeGroundColor = fg;

                                // Background and pen take the same blended colour, so the brush is
                                // one solid colour.
                                workingStyle.BackGroundColor = workingStyle.ForeGroundColor;
                                workingStyle.PenColor = workingStyle.ForeGroundColor;

                                bs = workingStyle;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        bs = workingStyle;
                    }
                }
            }
            return bs;
        }
    }
}
