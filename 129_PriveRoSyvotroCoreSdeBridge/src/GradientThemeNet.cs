/*
 * Maps a numeric value to a colour blended between two symbol styles of a theme.
 * InterpolateStyleColor reads native ACSymbolB styles from Styles and writes blended background,
 * foreground and pen colours and a style code into a native target style. ParseValue works on the
 * managed StylesNet and ThemeInflections. It finds the pair of inflection starts around the value
 * and fills the private workingStyle with blended colours, or returns an inflection's own style
 * for values past either end.
 */
using System;
using System.Xml.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.GISCore;
using System.Drawing;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class GradientThemeNet : ThemeNet
    {
        /// <summary>
        /// Scratch style that ParseValue fills and returns. It is not a data member, so it is null
        /// after deserialization, and ParseValue recreates it in that case.
        /// </summary>
        private SymbolBNet workingStyle;

        /// <summary>
        /// Passes the native theme to the base as a plain Theme pointer.
        /// </summary>
        public unsafe GradientThemeNet(GradientTheme* theme)
            : base((Theme*) theme)
        {
            workingStyle = new SymbolBNet();
        }

        public GradientThemeNet()
        {
            workingStyle = new SymbolBNet();
        }

        /// <summary>
        /// Blends the styles at minStyleInd and maxStyleInd according to where value sits between
        /// minValue and maxValue, and overwrites the style at targetStyleInd. Each index must name
        /// a native ACSymbolB in Styles.
        /// </summary>
        public unsafe void InterpolateStyleColor(int targetStyleInd, int minStyleInd,
            int maxStyleInd, double value, double minValue, double maxValue)
        {
            ACSymbolB* srcStyle;
            ACSymbolB* targStyle;
            ACSymbolB* minStyle;
            int iStyle = (int)0;
            double valueRange;
            double coefficient;
            byte red, green, blue;
            IntPtr style;

            byte tempRed, tempGreen, tempBlue;
            tempRed = (byte)0; tempGreen = (byte)0; tempBlue = (byte)0;

            style = Styles[targetStyleInd];
            targStyle = (ACSymbolB*)style.ToPointer();
            style = Styles[maxStyleInd];
            srcStyle = (ACSymbolB*)style.ToPointer();
            style = Styles[minStyleInd];
            minStyle = (ACSymbolB*)style.ToPointer();
            // The range is an absolute difference, so with min 100, max 200 and value 125 the
            // coefficient is 0.25, and values below minValue give a negative one. Equal bounds
            // make the divisor zero, so minValue and maxValue must differ.
            valueRange = System.Math.Abs(maxValue - minValue);
            red = 0; green = 0; blue = 0;
            // The half-range test compares the value with the midpoint of the range. With min 100
            // and max 200, values below 150 take the min style's style code.
            if (value < (minValue + maxValue) / 2) iStyle = minStyle->get_style();
            else iStyle = srcStyle->get_style();

            coefficient = (value - minValue) / valueRange;

            targStyle->set_style((ushort)iStyle);
            // Colours are packed uints with red in the low byte, green in the next byte and blue
            // in the third. The background brush is blended first, channel by channel.
            tempRed = (byte)(minStyle->get_bcBrush().get_color() & (uint)0xFF);
            // The channel difference is a signed int, and the product is cast to int, then uint, and masked
            // to the low byte. With min red 200, max red 100 and coefficient 0.5, the difference
            // is -100, the product -50, the masked value 206, and the byte sum (200+206)&0xFF
            // gives 150.
            red = (byte)(tempRed + ((uint)(int)(((byte)(srcStyle->get_bcBrush().get_color() & (uint)0xFF) - tempRed) * coefficient) & 0xFF));
            // Masking to 16 bits and shifting by 8 isolates green; blue is isolated by masking to
            // 24 bits and shifting by 16.
            tempGreen = (byte)(((minStyle->get_bcBrush().get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF);
            green = (byte)(tempGreen + ((uint)(int)(((byte)(((srcStyle->get_bcBrush().get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF) - tempGreen) * coefficient) & 0xFF));
            tempBlue = (byte)(((minStyle->get_bcBrush().get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF);
            blue = (byte)(tempBlue + ((uint)(int)(((byte)(((srcStyle->get_bcBrush().get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF) - tempBlue) * coefficient) & 0xFF));

            // Repacking leaves the top byte of the target colour zero.
            targStyle->get_bcBrush().set_color(red | ((uint)green << 8) | ((uint)blue << 16));
            // The same blend is repeated for the foreground brush and then for the pen colour,
            // which is a plain uint on the style rather than a brush.
            tempRed = (byte)(minStyle->get_brshFore().get_color() & (uint)0xFF);
            red = (byte)(tempRed + ((uint)(int)(((byte)(srcStyle->get_brshFore().get_color() & (uint)0xFF) - tempRed) * coefficient) & 0xFF));
            tempGreen = (byte)(((minStyle->get_brshFore().get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF);
            green = (byte)(tempGreen + ((uint)(int)(((byte)(((srcStyle->get_brshFore().get_color() & (uint)0xFFFF) >> 8) & (uint)0xFF) - tempGreen) * coefficient) & 0xFF));
            tempBlue = (byte)(((minStyle->get_brshFore().get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF);
            blue = (byte)(tempBlue + ((uint)(int)(((byte)(((srcStyle->get_brshFore().get_color() & (uint)0xFFFFFF) >> 16) & (uint)0xFF) - tempBlue) * coefficient) & 0xFF));

            targStyle->get_brshFore().set_color(red | ((uint)green << 8) | ((uint)blue << 16));
            tempRed = (byte)(minStyle->get_clrPen() & (uint)0xFF);
            red = (byte)(tempRed + ((uint)(int)(((byte)(srcStyle->get_clrPen() & (uint)0xFF) - tempRed) * coefficient) & 0xFF));
            tempGreen = (byte)(((minStyle->get_clrPen() & (uint)0xFFFF) >> 8) & (uint)0xFF);
            green = (byte)(tempGreen + ((uint)(int)(((byte)(((srcStyle->get_clrPen() & (uint)0xFFFF) >> 8) & (uint)0xFF) - tempGreen) * coefficient) & 0xFF));
            tempBlue = (byte)(((minStyle->get_clrPen() & (uint)0xFFFFFF) >> 16) & (uint)0xFF);
            blue = (byte)(tempBlue + ((uint)(int)(((byte)(((srcStyle->get_clrPen() & (uint)0xFFFFFF) >> 16) & (uint)0xFF) - tempBlue) * coefficient) & 0xFF));

            targStyle->set_clrPen(red | ((uint)green << 8) | ((uint)blue << 16));
        }

        /// <summary>
        /// Returns the style for value, reading ThemeInflections from the highest start at index 0
        /// down to the lowest. The result is either an entry of StylesNet itself or the scratch
        /// workingStyle, so changing it changes that shared object.
        /// </summary>
        public BaseStyleNet ParseValue(double value)
        {
            SymbolBNet minInflectionStyle = null;
            int i;
            double k;

            SymbolBNet maxInflectionStyle = null;
            byte maxRed, maxGreen, maxBlue;
            BaseStyleNet bs;

            int inflectionsQty = base.ThemeInflections.Count;
            minInflectionStyle = null;
            maxInflectionStyle = null;

            maxRed = 0;
            maxBlue = 0;
            maxGreen = 0;
            k = 0.0;
            double halfPresentation = 0.0;
            if (workingStyle == null) workingStyle = new SymbolBNet();
            // With no inflections or no styles, the scratch style is returned as it stands; right
            // after construction it is a blank SymbolBNet.
            if (inflectionsQty == 0 || base.StylesNet.Count == 0)
            {
                bs = workingStyle;
            }
            else
            {
                //default для меньшего масштаба
                workingStyle = (SymbolBNet)base.StylesNet[0].GetClone();
                // Values above the first inflection's end, or below the last inflection's start,
                // get the first or the last inflection's style object itself, not a copy.
                if (value > base.ThemeInflections[0].InflectionEnd)
                {
                    bs = base.StylesNet[base.ThemeInflections[0].StyleIndex];
                }
                else
                    if (value < base.ThemeInflections[inflectionsQty - 1].InflectionStart)
                    {
                        bs = base.StylesNet[base.ThemeInflections[inflectionsQty - 1].StyleIndex];
                    }
                    else
                    {
                        // Band i spans (Start[i], Start[i-1]]. The loop walks upward from the
                        // lowest band and blends the first band that holds the value. With a
                        // single inflection the loop has nothing to test.
                        for (i = inflectionsQty - 1; i >= 1; i--)
                        {
                            if (base.ThemeInflections[i].InflectionStart < value && value <= base.ThemeInflections[i - 1].InflectionStart)
                            {
                                halfPresentation = (base.ThemeInflections[i - 1].InflectionStart - base.ThemeInflections[i].InflectionStart) / 2;
                                k = Math.Abs(base.ThemeInflections[i - 1].InflectionStart - base.ThemeInflections[i].InflectionStart);
                                // With starts 10 and 30 and value 15, the band width is 20 and k
                                // is 0.25.
                                k = (value - base.ThemeInflections[i].InflectionStart) / k;
                                minInflectionStyle = (SymbolBNet)base.StylesNet[base.ThemeInflections[i].StyleIndex];
                                maxInflectionStyle = (SymbolBNet)base.StylesNet[base.ThemeInflections[i - 1].StyleIndex];
                            }
                            else
                            {
                                continue;
                            }

                            // halfPresentation is half the band width, so the letter switches at
                            // the band's midpoint.
                            if (value < base.ThemeInflections[i].InflectionStart + halfPresentation)
                            {
                                workingStyle.Letter = minInflectionStyle.Letter;
                            }
                            else
                            {
                                workingStyle.Letter = maxInflectionStyle.Letter;
                            }

                            // Here k runs from 0 at the lower start to 1 at the upper start.
                            maxRed = (byte)(minInflectionStyle.BackGroundColor.R + (int)((maxInflectionStyle.BackGroundColor.R -
                                minInflectionStyle.BackGroundColor.R) * k));
                            maxGreen = (byte)(minInflectionStyle.BackGroundColor.G + (int)((maxInflectionStyle.BackGroundColor.G -
                                minInflectionStyle.BackGroundColor.G) * k));
                            maxBlue = (byte)(minInflectionStyle.BackGroundColor.B + (int)((maxInflectionStyle.BackGroundColor.B -
                                minInflectionStyle.BackGroundColor.B) * k));
                            // Since k lies in (0, 1], each channel stays between the two source
                            // channels and fits in a byte: min red 200, max red 100 and k 0.25
                            // give 200 + (int)(-25.0) = 175. FromArgb with three channels makes
                            // the colour opaque.
                            Color bg = Color.FromArgb(maxRed, maxGreen, maxBlue);
                            workingStyle.BackGroundColor = bg;

                            maxRed = (byte)(minInflectionStyle.ForeGroundColor.R + (int)((maxInflectionStyle.ForeGroundColor.R -
                                minInflectionStyle.ForeGroundColor.R) * k));
                            maxGreen = (byte)(minInflectionStyle.ForeGroundColor.G + (int)((maxInflectionStyle.ForeGroundColor.G -
                                minInflectionStyle.ForeGroundColor.G) * k));
                            maxBlue = (byte)(minInflectionStyle.ForeGroundColor.B + (int)((maxInflectionStyle.ForeGroundColor.B -
                                minInflectionStyle.ForeGroundColor.B) * k));
                            Color fg = Color.FromArgb(maxRed, maxGreen, maxBlue);
                            workingStyle.ForeGroundColor = fg;

                            maxRed = (byte)(minInflectionStyle.PenColor.R + (int)((maxInflectionStyle.PenColor.R -
                                minInflectionStyle.PenColor.R) * k));
                            maxGreen = (byte)(minInflectionStyle.PenColor.G + (int)((maxInflectionStyle.PenColor.G -
                                minInflectionStyle.PenColor.G) * k));
                            maxBlue = (byte)(minInflectionStyle.PenColor.B + (int)((maxInflectionStyle.PenColor.B -
                                minInflectionStyle.PenColor.B) * k));
                            Color pc = Color.FromArgb(maxRed, maxGreen, maxBlue);
                            workingStyle.PenColor = pc;

                            bs = workingStyle;
                            break;
                        }
                        // Without a match, the result is the clone of the first style made above,
                        // for example when the value lies between the first inflection's start and
                        // end, or equals the last start. Each such call builds a new clone, so a
                        // style returned earlier is not altered.
                        bs = workingStyle;
                    }
            }
            return bs;
        }
    }
}
