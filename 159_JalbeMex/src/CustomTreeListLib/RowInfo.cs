using System;

namespace CustomTreeListLib
{
    /// <summary>A screen rectangle handed to the host.</summary>
    public struct Rect
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }

    /// <summary>One cell of a row the host adds with AddNodeEx; a negative picture or colour means none.</summary>
    public struct _CellInfo
    {
        public object value;
        public int nPic;
        public int ForeColor;
        public int BackColor;
        public string DisplayText;
    }

    /// <summary>A row the host adds with AddNodeEx: its cells, row font and the host's tag.</summary>
    public struct _RowInfo
    {
        public _CellInfo[] CellinfoArray;
        public string RowFont;
        public float RowFontSize;
        public IntPtr iNodeTag;
    }
}
