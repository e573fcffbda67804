using System;
using System.IO;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;

public partial class ACImportLAStoPointCore
{
    private ConversionParameters managedParameters;

    private int groupSize;

    private bool pyramide;

    /// <summary>
    /// The progress and the stop flag live in blocks of their own, so that a running import and the caller polling
    /// it share them.
    /// </summary>
    public unsafe ACImportLAStoPointCore()
    {
        progress = (double*)Marshal.AllocHGlobal(sizeof(double)).ToPointer();
        *progress = 0.0;
        terminate = (bool*)Marshal.AllocHGlobal(sizeof(bool)).ToPointer();
        *terminate = false;
    }

    /// <summary>
    /// Takes the storage layout of the imported points (null is refused). Lays out the point record: X and Y, then Z, then each stored attribute in the order of the LAS
    /// point record; an attribute that is not stored has the offset -1. Offsets are counted from attrDataOffset.
    /// </summary>
    public void SetConversionParameters(ConversionParameters param)
    {
        if (param == null)
            throw new ArgumentException("No LAS conversion parameters.", "param");
        managedParameters = param;
        uint coordinates = param.CoordinateStorageParameters.Type == CoordinateStorageParametersNet.StorageType.Double ? 16u : 8u;
        attrDataOffset = coordinates + StoredSize(param.ZAttributeStorageParameters, 4);
        uint offset = 0;
        intensityDataOffest = NextOffset(param.IntensityAttributeStorageParameters, 2, ref offset);
        returnNumberDataOffset = NextOffset(param.ReturnNumberStorageParameters, 1, ref offset);
        numberOfReturnsDataOffset = NextOffset(param.NumberOfReturnsStorageParameters, 1, ref offset);
        scanDirectionFlagDataOffset = NextOffset(param.ScanDirectionFlagStorageParameters, 1, ref offset);
        edgeOfFlightLineDataOffset = NextOffset(param.EdgeOfFlightLineStorageParameters, 1, ref offset);
        classificationDataOffest = NextOffset(param.ClassificationStorageParameters, 1, ref offset);
        scanAngleRankDataOffset = NextOffset(param.ScanAngleRankStorageParameters, 1, ref offset);
        userDataDataOffset = NextOffset(param.UserDataStorageParameters, 1, ref offset);
        pointSourceIDDataOffest = NextOffset(param.PointSourceIdStorageParameters, 2, ref offset);
        GPSTimeDataOffest = NextOffset(param.GpsTimeStorageParameters, 8, ref offset);
        R_G_BDataOffest = NextOffset(param.RgbStorageParameters, 6, ref offset);
        pointZAttrSize = attrDataOffset + offset;
    }

    /// <summary>
    /// True for a LAS file of version 1.x with a point format of 0 to 3 (the ones the conversion parameters cover)
    /// and at least one point. With geographic control and a geographic system without projection, its extent
    /// must be longitude and latitude.
    /// </summary>
    public bool CanImportFile(string sourceFileName, ImportLASParams importParams)
    {
        LasHeader header = ReadHeader(sourceFileName);
        if (header == null || header.VersionMajor != 1 || header.PointFormat > 3 || header.PointCount == 0)
            return false;
        if (importParams.geographicControl && importParams.coorSys != null && importParams.projection == null)
            return Math.Abs(header.MinX) <= 180.0 && Math.Abs(header.MaxX) <= 180.0 && Math.Abs(header.MinY) <= 90.0 && Math.Abs(header.MaxY) <= 90.0;
        return true;
    }

    /// <summary>
    /// size receives what the imported points take (the header's point count times the record size that
    /// SetConversionParameters laid out); true when the destination's drive has that much free.
    /// </summary>
    public bool CheckImportFileSize(string sourceFileName, string destFileName, ImportLASParams importParams, ref ulong size)
    {
        CheckConversionParameters();
        LasHeader header = ReadHeader(sourceFileName);
        if (header == null)
            throw new ACIncorrectFileFormatException(sourceFileName);
        size = header.PointCount * pointZAttrSize;
        DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
        return (ulong)drive.AvailableFreeSpace >= size;
    }

    /// <summary>
    /// Lays a grid of point blocks of about groupSize points over the header's extent (one block without a group
    /// size) and hands the file, the grid and the conversion parameters to the native reader, which fills the
    /// blocks, the histograms and the new layer.
    /// </summary>
    public unsafe bool ImportData(string sourceFileName, string destFileName, ImportLASParams importParams)
    {
        CheckConversionParameters();
        LasHeader header = ReadHeader(sourceFileName);
        if (header == null)
            throw new ACIncorrectFileFormatException(sourceFileName);
        sourceName = sourceFileName;
        coorSys = importParams.coorSys;
        projection = importParams.projection;
        pyramide = importParams.pyramide;
        groupSize = importParams.groupSize;
        indexing = importParams.indexing;
        indexingZ = importParams.indexingZ;
        indexingZIntensity = importParams.indexingZIntensity;
        indexingClass = importParams.indexingClass;
        *terminate = false;
        *progress = 0.0;

        double blocks = groupSize > 0 ? Math.Max(1.0, Math.Ceiling((double)header.PointCount / groupSize)) : 1.0;
        double cell = Math.Sqrt(Math.Max((header.MaxX - header.MinX) * (header.MaxY - header.MinY), 1e-12) / blocks);
        startCol = header.MinX;
        startRow = header.MinY;
        cellCol = cellRow = cell;
        nCols = Math.Max(1, (int)Math.Ceiling((header.MaxX - header.MinX) / cell));
        nRows = Math.Max(1, (int)Math.Ceiling((header.MaxY - header.MinY) / cell));

        free_all(true);
        if (conversionParameters == null)
            conversionParameters = NewConversionParameters(managedParameters);
        if (taskDescription == null)
            taskDescription = NativeModule.NewTaskDescription();
        lcp = NativeModule.NewLasCoorParamsBlock(nCols * nRows);
        str = NativeModule.NewMpStringBlock(nCols * nRows);
        attrMinMax = NativeModule.NewAttrMinMaxBlock(nCols * nRows);
        GeoCoorSys* geoCoorSys = (GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
        PrjCoorSys* prjCoorSys = (PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
        bool result;
        fixed (char* source = sourceFileName)
        fixed (char* dest = destFileName)
        fixed (CacheBlock** cachePtr = &cache)
        fixed (TimeBlock** timePtr = &time)
        fixed (Histogram** zPtr = &histogramZ)
        fixed (Histogram** intensityPtr = &histogramIntensity)
        {
            result = NativeModule.ImportLasPoints(source, dest, geoCoorSys, prjCoorSys, conversionParameters, nCols, nRows, startCol, startRow, cellCol, cellRow,
                pyramide, indexing, indexingZ, indexingZIntensity, indexingClass, lcp, str, attrMinMax, cachePtr, timePtr, zPtr, intensityPtr, progress, terminate, taskDescription);
        }
        free_all(false);
        if (*terminate)
            throw new ProcessTerminatedException();
        return result;
    }

    /// <summary>
    /// The coordinate system and projection the file's header records; false when it records none. The file must be
    /// a LAS file (ACIncorrectFileFormatException).
    /// </summary>
    public static unsafe bool GetProjectionFromFile(string sourceFileName, ref Projection projection, ref CoorSys coorSys)
    {
        if (ReadHeader(sourceFileName) == null)
            throw new ACIncorrectFileFormatException(sourceFileName);
        GeoCoorSys* geoCoorSys = null;
        PrjCoorSys* prjCoorSys = null;
        bool found;
        fixed (char* source = sourceFileName)
        {
            found = NativeModule.GetLasProjection(source, &geoCoorSys, &prjCoorSys);
        }
        if (found)
        {
            coorSys = ReprojectionNet.CoorSysToManaged(geoCoorSys);
            projection = ReprojectionNet.ProjectionToManaged(prjCoorSys);
        }
        return found;
    }

    private void CheckConversionParameters()
    {
        if (managedParameters == null)
            throw new InvalidOperationException("SetConversionParameters was not called.");
    }

    /// <summary>
    /// Bytes a value takes in the point record: none when not stored, 2 as a short, 4 as a float or integer, 8 as a
    /// double; the original, dictionary, bitset and principal-value kinds count at the LAS size (their packing is
    /// the native engine's).
    /// </summary>
    private static uint StoredSize(AttributeStorageParametersNet storage, uint lasSize)
    {
        if (storage == null)
            return 0;
        switch (storage.Type)
        {
            case AttributeStorageParametersNet.StorageType.NotStored: return 0;
            case AttributeStorageParametersNet.StorageType.Short: return 2;
            case AttributeStorageParametersNet.StorageType.Float:
            case AttributeStorageParametersNet.StorageType.Integer: return 4;
            case AttributeStorageParametersNet.StorageType.Double: return 8;
            default: return lasSize;
        }
    }

    private static int NextOffset(AttributeStorageParametersNet storage, uint lasSize, ref uint offset)
    {
        uint size = StoredSize(storage, lasSize);
        if (size == 0)
            return -1;
        int result = (int)offset;
        offset += size;
        return result;
    }

    private static unsafe PointLAS2PointZAttrParameters* NewConversionParameters(ConversionParameters param)
    {
        AttributeStorageParametersNet[] attributes =
        {
            param.ZAttributeStorageParameters, param.IntensityAttributeStorageParameters, param.ClassificationStorageParameters,
            param.GpsTimeStorageParameters, param.RgbStorageParameters, param.PointSourceIdStorageParameters,
            param.ReturnNumberStorageParameters, param.NumberOfReturnsStorageParameters, param.ScanDirectionFlagStorageParameters,
            param.EdgeOfFlightLineStorageParameters, param.ScanAngleRankStorageParameters, param.UserDataStorageParameters
        };
        int* types = stackalloc int[attributes.Length];
        double* precisions = stackalloc double[attributes.Length];
        for (int i = 0; i < attributes.Length; i++)
        {
            types[i] = attributes[i] == null ? (int)AttributeStorageParametersNet.StorageType.NotStored : (int)attributes[i].Type;
            precisions[i] = attributes[i] == null ? 0.0 : attributes[i].Precision;
        }
        CoordinateStorageParametersNet coordinates = param.CoordinateStorageParameters;
        return NativeModule.NewConversionParameters((int)coordinates.Type, coordinates.XPrecision, coordinates.YPrecision, types, precisions, attributes.Length, (int)param.PackingParameters.Packer);
    }

    /// <summary>
    /// Frees the native blocks and histograms, the conversion parameters, the task text and the shared progress and
    /// stop flag; each pointer is nulled, so nothing is freed twice.
    /// </summary>
    ~ACImportLAStoPointCore()
    {
        free_all(true);
        unsafe
        {
            if (conversionParameters != null)
                NativeModule.DestroyConversionParameters(conversionParameters, 1u);
            conversionParameters = null;
            if (taskDescription != null)
                NativeModule.DestroyTaskDescription(taskDescription, 1u);
            taskDescription = null;
            if (progress != null)
                Marshal.FreeHGlobal(new IntPtr(progress));
            progress = null;
            if (terminate != null)
                Marshal.FreeHGlobal(new IntPtr(terminate));
            terminate = null;
        }
    }

    /// <summary>
    /// The public header block of a LAS file (versions 1.0 to 1.4): what the importer reads of it.
    /// </summary>
    private class LasHeader
    {
        public byte VersionMajor;
        public byte VersionMinor;
        public byte PointFormat;
        public ulong PointCount;
        public double MinX, MaxX, MinY, MaxY, MinZ, MaxZ;
    }

    /// <summary>
    /// Null when the file does not start with a LAS header ("LASF", at least the 227 bytes of version 1.0).
    /// </summary>
    private static LasHeader ReadHeader(string sourceFileName)
    {
        if (!File.Exists(sourceFileName))
            throw new ACFileNotFoundException(sourceFileName);
        byte[] data = new byte[375];
        int length;
        try
        {
            using (FileStream stream = File.OpenRead(sourceFileName))
            {
                length = 0;
                int read;
                while (length < data.Length && (read = stream.Read(data, length, data.Length - length)) > 0)
                    length += read;
            }
        }
        catch (IOException e)
        {
            throw new ACOpenFileException(sourceFileName, e.Message, e);
        }
        catch (UnauthorizedAccessException e)
        {
            throw new ACOpenFileException(sourceFileName, e.Message, e);
        }
        if (length < 227 || data[0] != 'L' || data[1] != 'A' || data[2] != 'S' || data[3] != 'F')
            return null;
        ushort headerSize = BitConverter.ToUInt16(data, 94);
        LasHeader header = new LasHeader();
        header.VersionMajor = data[24];
        header.VersionMinor = data[25];
        header.PointFormat = data[104];
        header.PointCount = BitConverter.ToUInt32(data, 107);
        // Version 1.4 keeps a 64-bit count after the extended records' fields; the legacy count is 0 above 2^32.
        if (header.VersionMinor >= 4 && headerSize >= 255 && length >= 255)
            header.PointCount = BitConverter.ToUInt64(data, 247);
        header.MaxX = BitConverter.ToDouble(data, 179);
        header.MinX = BitConverter.ToDouble(data, 187);
        header.MaxY = BitConverter.ToDouble(data, 195);
        header.MinY = BitConverter.ToDouble(data, 203);
        header.MaxZ = BitConverter.ToDouble(data, 211);
        header.MinZ = BitConverter.ToDouble(data, 219);
        return header;
    }
}
