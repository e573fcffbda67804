/*
 * Declares the contracts for format codecs. Each codec exposes a name, a format type and an
 * importer and exporter pair. Raster codecs are generic over a struct cell type, while vector
 * codecs work with points. Converters open a path, close, and are disposable. Exporters take
 * metadata and then cell arrays or single points, and importers return metadata and read data
 * through a first call followed by next calls.
 */
using System;

namespace PriveRo.IsdCodecAPI.Common
{
    public interface ICodec
    {
        string Name { get; }

        string FormatType { get; }
    }

    public interface IConverter : IDisposable
    {
        bool Open(string path);
        void Close();
    }

    public interface IExporter : IConverter
    {
        bool SetDataInfo(DataInfo dataInfo);
    }

    public interface IImporter : IConverter
    {
        DataInfo GetDataInfo();
    }

    public interface IRasterCodec<AttributeType> : ICodec
        where AttributeType: struct
    {
        IRasterImporter<AttributeType> Importer { get; }
        IRasterExporter<AttributeType> Exporter { get; }
    }

    public interface IRasterExporter<AttributeType> : IExporter
        where AttributeType : struct
    {
        /// <summary>
        /// Returns the cell layout for this exporter, given as a storage order and a direction for
        /// each axis.
        /// </summary>
        RasterDataOrganization GetDataOrganization();
        bool AddData(AttributeType[] data);
    }

    public interface IRasterImporter<AttributeType> : IImporter
        where AttributeType: struct
    {
        AttributeType[] GetFirstData();
        AttributeType[] GetNextdata();  
    }

    public interface IVectorCodec : ICodec
    {
        IVectorImporter Importer { get; }
        IVectorExporter Exporter { get; }
    }

    public interface IVectorExporter : IExporter
    {
        bool AddPoint(Point point);
    }

    public interface IVectorImporter : IImporter
    {
        Point GetFirstPoint();
        Point GetNextPoint();
    }
}
