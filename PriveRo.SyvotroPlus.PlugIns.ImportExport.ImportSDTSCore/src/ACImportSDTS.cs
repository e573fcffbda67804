// The SDTS raster (DEM) importer that 072 (ImportSDTS) creates; no part held it. It reads the transfer's ISO 8211 modules
// itself and hands the grid layer to the storage engine (src/NativeModule.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACImportSDTS
    {
        /// <summary>
        /// Reprojection target: with reproject set, the file is brought into coorSys/projection (either may be null).
        /// </summary>
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;

        private double m_progress;
        private bool m_terminate;
        private string m_taskDescription = string.Empty;

        public double GetProgress()
        {
            return m_progress;
        }

        public string GetTaskDescription()
        {
            return m_taskDescription;
        }

        public void TerminateCalculation()
        {
            m_terminate = true;
        }

        /// <summary>
        /// Nothing native is held between calls: the target systems and the layer are made and freed within each call.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// True when the file is an SDTS catalog (CATD) naming the modules of a raster: IREF, LDEF, RSDF and a cell
        /// module.
        /// </summary>
        public bool CanImportFile(string sourceFileName)
        {
            CheckSourceFile(sourceFileName);
            return ReadRaster(sourceFileName, false) != null;
        }

        /// <summary>
        /// size receives the size of the grid layer the raster gives (four bytes a cell); true when the destination's
        /// drive has that much free. False when the file is no SDTS raster catalog.
        /// </summary>
        public bool CheckImportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            Raster raster = ReadRaster(sourceFileName, false);
            if (raster == null)
                return false;
            size = (ulong)raster.Cols * (ulong)raster.Rows * 4;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the raster's cells (the cell module's rows, each row's values CVLS) into a grid layer at
        /// destFileName, placed by RSDF's spatial address of the first cell and IREF's resolution.
        /// </summary>
        public unsafe bool ImportData(string sourceFileName, string destFileName)
        {
            CheckSourceFile(sourceFileName);
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            Raster raster = ReadRaster(sourceFileName, true);
            if (raster == null)
                throw new ACWrongDataFormatException(sourceFileName);
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            IntPtr grid = IntPtr.Zero;
            try
            {
                fixed (char* dest = destFileName)
                {
                    grid = NativeModule.CreateGridLayerFile(dest, raster.Cols, raster.Rows, raster.Left, raster.Top - raster.Rows * raster.CellY,
                        raster.CellX, NoData, geo, prj);
                }
                if (grid == IntPtr.Zero)
                    throw new ACCreateFileException(destFileName);
                fixed (float* cells = raster.Values)
                {
                    for (int r = 0; r < raster.Rows; r++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        NativeModule.WriteGridLayerBlock(grid, 0, r, raster.Cols, 1, cells + (long)r * raster.Cols, raster.Cols);
                        m_progress = 100.0 * (r + 1) / raster.Rows;
                    }
                }
                return true;
            }
            finally
            {
                if (grid != IntPtr.Zero)
                    NativeModule.CloseLayerFile(grid);
                ReleaseTargetSystems(geo, prj);
            }
        }

        private const float NoData = -32767f;

        private class Raster
        {
            public int Cols, Rows;
            public double Left, Top, CellX, CellY;
            public float[] Values;
        }

        /// <summary>
        /// The raster of the catalog's transfer (its cells only when withCells); null when a module is missing or not
        /// ISO 8211. The cell at the spatial address is the upper-left one, its address its centre ("CE") or corner.
        /// </summary>
        private static Raster ReadRaster(string catalogFileName, bool withCells)
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            List<Dictionary<string, object>> catalog = ReadModule(catalogFileName);
            if (catalog == null)
                return null;
            foreach (Dictionary<string, object> entry in catalog)
            {
                if (entry.ContainsKey("NAME") && entry.ContainsKey("FILE"))
                    files[((string)entry["NAME"]).Trim().ToUpperInvariant()] = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(catalogFileName)), ((string)entry["FILE"]).Trim());
            }
            string cellModule = null;
            foreach (string name in files.Keys)
                if (name.StartsWith("CEL"))
                    cellModule = name;
            if (cellModule == null || !files.ContainsKey("IREF") || !files.ContainsKey("LDEF") || !files.ContainsKey("RSDF"))
                return null;
            List<Dictionary<string, object>> iref = ReadModule(files["IREF"]), ldef = ReadModule(files["LDEF"]), rsdf = ReadModule(files["RSDF"]);
            if (iref == null || ldef == null || rsdf == null || iref.Count == 0 || ldef.Count == 0 || rsdf.Count == 0)
                return null;
            Raster raster = new Raster();
            raster.Rows = (int)Number(ldef[0], "NROW");
            raster.Cols = (int)Number(ldef[0], "NCOL");
            raster.CellX = Number(iref[0], "XHRS");
            raster.CellY = Number(iref[0], "YHRS");
            raster.Left = Number(iref[0], "SFAX") * Number(rsdf[0], "X") + Number(iref[0], "XORG");
            raster.Top = Number(iref[0], "SFAY") * Number(rsdf[0], "Y") + Number(iref[0], "YORG");
            if (rsdf[0].ContainsKey("INTR") && ((string)rsdf[0]["INTR"]).Trim() == "CE")
            {
                raster.Left -= raster.CellX / 2;
                raster.Top += raster.CellY / 2;
            }
            if (raster.Rows <= 0 || raster.Cols <= 0 || raster.CellX <= 0 || raster.CellY <= 0)
                return null;
            if (!withCells)
                return raster;
            List<Dictionary<string, object>> cells = ReadModule(files[cellModule]);
            if (cells == null)
                return null;
            raster.Values = new float[(long)raster.Cols * raster.Rows];
            for (long i = 0; i < raster.Values.LongLength; i++)
                raster.Values[i] = NoData;
            foreach (Dictionary<string, object> record in cells)
            {
                if (!record.ContainsKey("ROWI") || !record.ContainsKey("CVLS"))
                    continue;
                int row = (int)Number(record, "ROWI") - 1, col = record.ContainsKey("COLI") ? (int)Number(record, "COLI") - 1 : 0;
                List<double> values = (List<double>)record["CVLS"];
                for (int c = 0; row >= 0 && row < raster.Rows && c < values.Count && col + c < raster.Cols; c++)
                    raster.Values[(long)row * raster.Cols + col + c] = (float)values[c];
            }
            return raster;
        }

        private static double Number(Dictionary<string, object> record, string label)
        {
            object value;
            if (!record.TryGetValue(label, out value))
                return 0.0;
            return value is double ? (double)value : double.Parse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The data records of an ISO 8211 file, each as its subfields by label: text subfields (A, I, R) as strings,
        /// binary ones (B: big-endian signed integers of the bits given) as numbers, and the values of a repeating
        /// field (labels starting with '*') as one list of numbers under its field's tag. Null when the file is not
        /// ISO 8211.
        /// </summary>
        private static List<Dictionary<string, object>> ReadModule(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            byte[] data = File.ReadAllBytes(fileName);
            Dictionary<string, string[]> labels = new Dictionary<string, string[]>();
            Dictionary<string, List<string>> formats = new Dictionary<string, List<string>>();
            List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
            int at = 0, reuse = -1;
            try
            {
                // a data record with the leader "R" lends its leader and directory to the records after it, which
                // hold only their field area
                while (at < data.Length && (reuse >= 0 || at + 24 <= data.Length))
                {
                    int header = reuse >= 0 ? reuse : at;
                    string leader = Encoding.ASCII.GetString(data, header, 24);
                    int length = int.Parse(leader.Substring(0, 5)), fieldArea = int.Parse(leader.Substring(12, 5));
                    int sizeLength = leader[20] - '0', sizePosition = leader[21] - '0', sizeTag = leader[23] - '0';
                    int area = reuse >= 0 ? at : at + fieldArea;
                    bool description = at == 0, controls = description;
                    Dictionary<string, object> record = new Dictionary<string, object>();
                    for (int entry = header + 24; data[entry] != 0x1e; entry += sizeTag + sizeLength + sizePosition)
                    {
                        string tag = Encoding.ASCII.GetString(data, entry, sizeTag);
                        int fieldLength = int.Parse(Encoding.ASCII.GetString(data, entry + sizeTag, sizeLength));
                        int position = int.Parse(Encoding.ASCII.GetString(data, entry + sizeTag + sizeLength, sizePosition));
                        int start = area + position, end = start + fieldLength - 1;
                        if (description)
                        {
                            int controlLength = controls ? int.Parse(leader.Substring(10, 2)) : 0;
                            string[] parts = Encoding.ASCII.GetString(data, start + controlLength, end - start - controlLength).Split('\x1f');
                            if (parts.Length >= 3)
                            {
                                labels[tag] = parts[1].Split('!');
                                formats[tag] = Formats(parts[2]);
                            }
                        }
                        else if (labels.ContainsKey(tag))
                            ReadField(data, start, end, tag, labels[tag], formats[tag], record);
                    }
                    if (!description)
                        records.Add(record);
                    at += reuse >= 0 ? length - fieldArea : length;
                    if (!description && reuse < 0 && leader[6] == 'R')
                        reuse = header;
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            return records;
        }

        /// <summary>
        /// A field's format controls, e.g. "(A(4),I(6),2R,3B(16))", as one entry a subfield ("A4", "I6", "R", "R",
        /// "B16", ...); a width-less text subfield ends at the unit terminator.
        /// </summary>
        private static List<string> Formats(string controls)
        {
            List<string> result = new List<string>();
            foreach (string item in controls.Trim().TrimStart('(').TrimEnd(')').Split(','))
            {
                int digits = 0;
                while (digits < item.Length && char.IsDigit(item[digits]))
                    digits++;
                int repeat = digits > 0 ? int.Parse(item.Substring(0, digits)) : 1;
                string format = item.Substring(digits).Replace("(", "").Replace(")", "");
                for (int i = 0; i < repeat; i++)
                    result.Add(format);
            }
            return result;
        }

        private static void ReadField(byte[] data, int start, int end, string tag, string[] labels, List<string> formats, Dictionary<string, object> record)
        {
            bool repeating = labels.Length > 0 && labels[0].StartsWith("*");
            List<double> values = new List<double>();
            int at = start;
            do
            {
                for (int i = 0; i < labels.Length && at < end; i++)
                {
                    string format = formats[Math.Min(i, formats.Count - 1)];
                    int width = format.Length > 1 ? int.Parse(format.Substring(1)) : 0;
                    if (format[0] == 'B')
                    {
                        long value = 0;
                        for (int b = 0; b < width / 8; b++)
                            value = (value << 8) | data[at + b];
                        int shift = 64 - width;
                        values.Add((value << shift) >> shift);
                        record[labels[i].TrimStart('*')] = (double)((value << shift) >> shift);
                        at += width / 8;
                        continue;
                    }
                    int stop = width > 0 ? at + width : Array.IndexOf(data, (byte)0x1f, at, end - at);
                    if (stop < 0)
                        stop = end;
                    string text = Encoding.ASCII.GetString(data, at, stop - at);
                    record[labels[i].TrimStart('*')] = text;
                    double number;
                    if (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        values.Add(number);
                    at = width > 0 ? stop : stop + 1;
                }
            }
            while (repeating && at < end);
            if (repeating)
                record[tag] = values;
        }

        private static void CheckSourceFile(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
        }

        /// <summary>
        /// The native systems of the reprojection target, through 129; zero where none is asked for.
        /// </summary>
        private void MakeTargetSystems(out IntPtr geo, out IntPtr prj)
        {
            geo = IntPtr.Zero;
            prj = IntPtr.Zero;
            if (!reproject)
                return;
            if (coorSys != null)
                geo = ReprojectionNet.CoorSysToU(coorSys);
            if (projection != null)
                prj = ReprojectionNet.ProjectionToU(projection);
        }

        private static void ReleaseTargetSystems(IntPtr geo, IntPtr prj)
        {
            if (geo != IntPtr.Zero)
                ReprojectionNet.ReleaseGeoCoorSys(geo);
            if (prj != IntPtr.Zero)
                ReprojectionNet.ReleasePrjCoorSys(prj);
        }
    }
}
