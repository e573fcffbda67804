/*
 * Declares the enums and marshalled structs used to exchange DWG file types, plot settings and
 * text overlay settings with unmanaged code.
 */
using System.Runtime.InteropServices;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    /// <summary>
    /// Unknown is 0, so a zero-initialized value reads as Unknown; the other members follow as 1 to
    /// 6.
    /// </summary>
    public enum DwgFileType
    {
        Unknown = 0,
        Acad,
        Ace,
        Inventor,
        Acm,     
        Mdt,
        Civil3d
    }

    /// <summary>
    /// Sequential layout keeps the two doubles in their declared order for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PlotSize
    {
        public double width;
        public double height;
    }

    /// <summary>
    /// This struct has no StructLayout attribute, but C# structs default to sequential layout, so
    /// the four ints keep their declared order inside DBTextSettings.
    /// </summary>
    public struct ColorParameters
    {
        public int colorRed;
        public int colorGreen;
        public int colorBlue;
        public int colorAlpha;
    }

    public enum DBTextLocation
    {
        BottomLeft,
        BottomRight,
        TopLeft,
        TopRight
    }

    /// <summary>
    /// Strings marshal as pointers to UTF-16 text and each bool as one byte, so the field order and
    /// these types must match the unmanaged definition.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DBTextSettings
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string text;
        [MarshalAs(UnmanagedType.LPWStr)]        
        public string font;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string textStyleName;
        public ColorParameters color;
        public double textSize;
        public DBTextLocation location;
        [MarshalAs(UnmanagedType.I1)]
        public bool enabled;
        [MarshalAs(UnmanagedType.I1)]
        public bool isCenter;
        [MarshalAs(UnmanagedType.I1)]
        public bool isDiagonal;
        [MarshalAs(UnmanagedType.I1)]
        public bool isHorizontal;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DwgPlotSettings
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string name;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string plotConfigurationName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentStyleSheet;
        /// <summary>
        /// Scale type, rotation and unit are plain ints here, not enums.
        /// </summary>
        public int stdScaleType;
        public int plotRotation;
        public int unit;
        public PlotSize paperSize;
        public double stdScale;
    }

    /// <summary>
    /// Xref starts at 1, so Image through Dgn are 2 to 5 and the value 0 names no member.
    /// </summary>
    public enum FileExtType
    {
        Xref = 1,
        Image,
        Dwf,
        Dwfx,
        Dgn
    }
}
