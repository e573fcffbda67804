/*
 * Turns delimited text into opaque colors and Vector3f values. Each parser splits its string on a
 * separator constant and parses the first three fields with the invariant culture, so '.' is the
 * decimal point. The color parsers then map each float through ToColorComponent.
 */
using System;
using System.Drawing;
using System.Globalization;
using Autodesk.Catalyst.Components.Core.Math;

internal partial class Module1
{
    internal static int ToColorComponent(float value)
    {
        // Scales 0–1 up to 0–255 and clamps: 0.5 gives 127.75, which rounds to 128; 1.0 gives
        // 255.5, which rounds to even 256 and is clamped to 255; negatives become 0.
        int scaled = (int)Math.Round(value * 255.5);
        return Math.Max(0, Math.Min(255, scaled));
    }

    internal static Color ParseColor(string strColor)
    {
        // Fewer than three fields throws IndexOutOfRangeException, and extra fields are ignored.
        string[] parts = strColor.Split(new char[] { ColorSeparator });
        float red = float.Parse(parts[0], CultureInfo.InvariantCulture);
        float green = float.Parse(parts[1], CultureInfo.InvariantCulture);
        float blue = float.Parse(parts[2], CultureInfo.InvariantCulture);
        return Color.FromArgb(255, ToColorComponent(red), ToColorComponent(green), ToColorComponent(blue));
    }

    internal static Color ParseColor(string strColor, string strGain)
    {
        string[] parts = strColor.Split(new char[] { GainedColorSeparator });
        float gain = float.Parse(strGain, CultureInfo.InvariantCulture);
        // The gain scales each channel before clamping, so "0.5" with gain "2" yields 255.
        float red = (float)((double)float.Parse(parts[0], CultureInfo.InvariantCulture) * (double)gain);
        float green = (float)((double)float.Parse(parts[1], CultureInfo.InvariantCulture) * (double)gain);
        float blue = (float)((double)float.Parse(parts[2], CultureInfo.InvariantCulture) * (double)gain);
        return Color.FromArgb(255, ToColorComponent(red), ToColorComponent(green), ToColorComponent(blue));
    }

    internal static Vector3f ParseVector(string strVec)
    {
        string[] parts = strVec.Split(new char[] { VectorSeparator });
        float x = float.Parse(parts[0], CultureInfo.InvariantCulture);
        float y = float.Parse(parts[1], CultureInfo.InvariantCulture);
        float z = float.Parse(parts[2], CultureInfo.InvariantCulture);
        return new Vector3f(x, y, z);
    }
}
