using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// Module1 is internal: its SDTS readers are called through reflection on a cell module (ISO 8211) the test writes.
public class SdtsReadTests
{
    static readonly Type Module1 = Type.GetType("Module1, ImportSDTS", true);

    // One ISO 8211 record: leader, directory (tag 4, length 3, position 4 characters), field area.
    static byte[] Record(bool descriptive, params KeyValuePair<string, byte[]>[] fields)
    {
        StringBuilder directory = new StringBuilder();
        List<byte> area = new List<byte>();
        foreach (KeyValuePair<string, byte[]> field in fields)
        {
            directory.AppendFormat("{0}{1:D3}{2:D4}", field.Key, field.Value.Length, area.Count);
            area.AddRange(field.Value);
        }
        directory.Append('\u001e');
        int fieldArea = 24 + directory.Length;
        string leader = string.Format("{0:D5}{1}{2:D5}{3}3404", fieldArea + area.Count, descriptive ? "3LE1 06" : " D     ", fieldArea, descriptive ? " ! " : "   ");
        List<byte> record = new List<byte>(Encoding.ASCII.GetBytes(leader + directory));
        record.AddRange(area);
        return record.ToArray();
    }

    static KeyValuePair<string, byte[]> Field(string tag, string text, params short[] values)
    {
        List<byte> data = new List<byte>(Encoding.ASCII.GetBytes(text));
        foreach (short value in values)
        {
            data.Add((byte)(value >> 8));
            data.Add((byte)value);
        }
        data.Add(0x1e);
        return new KeyValuePair<string, byte[]>(tag, data.ToArray());
    }

    static short[] Read(string pathAndBase, string reader, params object[] rows)
    {
        IntPtr path = Marshal.StringToHGlobalUni(pathAndBase);
        IntPtr voids = Marshal.AllocHGlobal(4), grid = Marshal.AllocHGlobal(12);
        try
        {
            Marshal.Copy(new short[] { -32767, -32766, 0, 0, 0, 0 }, 0, voids, 2);
            Marshal.Copy(new short[6], 0, grid, 6);
            List<object> args = new List<object> { path, voids, grid, (short)-9999 };
            args.AddRange(rows);
            Module1.GetMethod(reader, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args.ToArray());
            short[] cells = new short[6];
            Marshal.Copy(grid, cells, 0, 6);
            return cells;
        }
        finally
        {
            Marshal.FreeHGlobal(path);
            Marshal.FreeHGlobal(voids);
            Marshal.FreeHGlobal(grid);
        }
    }

    [Fact]
    public void CellModuleIsReadIntoTheGrid()
    {
        // Two rows of three 16-bit cells; one void cell.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string pathAndBase = Path.Combine(folder, "7193");
        List<byte> module = new List<byte>(Record(true,
            Field("0001", "0000;&   DDF RECORD IDENTIFIER\u001f\u001f(I(5))"),
            Field("CELL", "1600;&   CELL\u001fROWI!COLI!*ELEVATION\u001f(2I(6),(B(16)))")));
        module.AddRange(Record(false, Field("0001", "    1"), Field("CELL", "     1     1", 10, 20, 30)));
        module.AddRange(Record(false, Field("0001", "    2"), Field("CELL", "     2     1", 40, -32767, 60)));
        File.WriteAllBytes(pathAndBase + "CEL0.DDF", module.ToArray());

        Assert.Equal(new short[] { 10, 20, 30, 40, -9999, 60 }, Read(pathAndBase, "ReadShortIntDataFromSDTS"));
        Assert.Equal(new short[] { 40, -9999, 60, 0, 0, 0 }, Read(pathAndBase, "ReadRowFromSDTS_short_int", 2, 2));
        // A base with no cell module leaves the grid as it is.
        Assert.Equal(new short[6], Read(Path.Combine(folder, "none"), "ReadShortIntDataFromSDTS"));
    }
}
