/*
 * Helpers that connect IsdCodecAPI codecs to the Syvotro SdeBridge converter framework. GetCodec
 * loads a codec from an assembly, and CreateCodecBridge picks a bridge class by the codec's data
 * kind. The bridges and adapters then call the other helpers to translate data between the two
 * sides. Point attributes use one fixed six-slot layout, and EPSG codes cross over through
 * EPSGPrjConvertor, with -1 meaning no coordinate system in both directions.
 */
using System;
using System.Reflection;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster;
using PriveRo.Syvotro.Core.SdeBridge.StorageParameters;
using PriveRo.IsdCodecAPI.Common;
using PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.EPSGConvertor;

namespace PriveRo.IsdCodecAPI.Core
{
    static class IsdCodecApiHelper
    {
        /// <summary>
        /// Passes the MinCountPointsForGeneralization user setting, 10000 unless overridden, to
        /// GeneralizationNet.
        /// </summary>
        public static void SetGeneralizationParameters()
        {
            GeneralizationNet.SetMinCountVerticesForPointGeneralization(IsdCodecApiSettings.Default.MinCountPointsForGeneralization);
        }

        /// <summary>
        /// Loads the assembly at codecInfo.AssemblyName and returns an instance of the first
        /// exported type that implements ICodec and matches codecInfo's Name and FormatType, or
        /// null if none does. A failure to load the assembly or list its types is wrapped in
        /// IsdCodecApiException.
        /// </summary>
        public static ICodec GetCodec(this CodecInfo codecInfo)
        {
            try
            {
                var assembly = Assembly.LoadFrom(codecInfo.AssemblyName);
                ICodec codec = null;
                foreach (Type type in assembly.GetExportedTypes())
                {
                    // Errors from one type, such as a constructor that throws, are swallowed so
                    // the scan moves on to the next type.
                    try
                    {
                        if (Array.Exists(type.GetInterfaces(), i => i == typeof(ICodec)))
                        {
                            // CreateInstance is called with ignoreCase true and uses the public
                            // parameterless constructor; every ICodec type is instantiated before
                            // the check, so codecs that do not match are created and then
                            // discarded.
                            ICodec tempCodec = assembly.CreateInstance(type.FullName, true) as ICodec;
                            if (tempCodec.CheckCodecInfo(codecInfo))
                            {
                                codec = tempCodec;
                                // The first match wins, so if several types share the same Name
                                // and FormatType, the one earlier in GetExportedTypes order is
                                // used.
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                return codec;
            }
            catch (Exception e)
            {
                throw new IsdCodecApiException("Codec loading error", e);
            }
        }

        /// <summary>
        /// Matches on Name and FormatType only, so AssemblyName is not compared, unlike
        /// CodecInfoEquals; a null codec gives false.
        /// </summary>
        public static bool CheckCodecInfo(this ICodec codec, CodecInfo codecInfo)
        {
            return codec != null &&
                   codec.Name == codecInfo.Name &&
                   codec.FormatType == codecInfo.FormatType;
        }

        /// <summary>
        /// Two null infos are not equal, because either one being null gives false.
        /// </summary>
        public static bool CodecInfoEquals(CodecInfo info1, CodecInfo info2)
        {
            return info1 != null &&
                   info2 != null &&
                   info1.AssemblyName == info2.AssemblyName &&
                   info1.Name == info2.Name &&
                   info1.FormatType == info2.FormatType;
        }

        /// <summary>
        /// The checks run in this order, so a codec that implements IVectorCodec gets a vector
        /// bridge even if it is also a raster codec. Raster element types map as float to attribute
        /// float, byte to gray scale and int to RGBA; any other codec, or null, gives null.
        /// </summary>
        public static CodecBridge CreateCodecBridge(this ICodec codec)
        {
            CodecBridge bridge = null;
            if (codec != null)
            {
                if (codec is IVectorCodec)
                {
                    bridge = new VectorCodecBridge(codec as IVectorCodec);
                }
                else if (codec is IRasterCodec<float>)
                {
                    bridge = new RasterAttributeFloatCodecBridge(codec as IRasterCodec<float>);
                }
                else if (codec is IRasterCodec<byte>)
                {
                    bridge = new RasterImageGrayScaleCodecBridge(codec as IRasterCodec<byte>);
                }
                else if (codec is IRasterCodec<int>)
                {
                    bridge = new RasterImageRgbaCodecBridge(codec as IRasterCodec<int>);
                }
            }
            return bridge;
        }

        /// <summary>
        /// The order of these six attributes defines the attribute indices used by
        /// SetStorageParameters, ToPoint, ToSyvotroPoint and the indexing flags. Changing one means
        /// changing all of them.
        /// </summary>
        public static void AddAttributesDescription(this PointZAttrDataInfo dataInfo)
        {
            // A null dataInfo is ignored. The entries are appended to what AttributesInfo already
            // holds, so a second call adds six more.
            if (dataInfo != null)
            {
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("Intensity", SystemNet.TypesEnum.TDouble));
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("Classification", SystemNet.TypesEnum.TLong));
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("GPS Time", SystemNet.TypesEnum.TDouble));
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("Red", SystemNet.TypesEnum.TLong));
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("Green", SystemNet.TypesEnum.TLong));
                dataInfo.AttributesInfo.Add(new AttributeDescriptionInfo("Blue", SystemNet.TypesEnum.TLong));
            }
        }

        public static void SetStorageParameters(this PointZAttrImportParameters parameters)
        {
            // Does nothing for null. The attribute storage entries are appended in
            // AddAttributesDescription order, so the list must start empty for entry i to line up
            // with attribute i: Intensity (0, 1), Classification as principal value, GPS Time (0,
            // 0.0001), and Red, Green and Blue as principal values.
            if (parameters != null)
            {
                // XYStorageParameters
                parameters.XYStorageParameters = new XYIntegerStorageParameters(0.001, 0.001);

                // ZStorageParameters
                parameters.ZStorageParameters = new AttributeIntegerStorageParameters(0, 0.001);

                // AttributesStorageParameters
                parameters.AttributesStorageParameters.Add(new AttributeIntegerStorageParameters(0, 1));

                parameters.AttributesStorageParameters.Add(new AttributePrincipalValueStorageParameters());

                parameters.AttributesStorageParameters.Add(new AttributeIntegerStorageParameters(0, 0.0001));

                parameters.AttributesStorageParameters.Add(new AttributePrincipalValueStorageParameters());
                parameters.AttributesStorageParameters.Add(new AttributePrincipalValueStorageParameters());
                parameters.AttributesStorageParameters.Add(new AttributePrincipalValueStorageParameters());

                // PackerType
                parameters.PackerType = DataPackerType.Memory;
            }
        }

        /// <summary>
        /// An epsg of -1 returns both outputs as null without creating a convertor. Any other code
        /// is narrowed to ushort, and a failed conversion throws IsdCodecApiException.
        /// </summary>
        public static unsafe void GetSyvotroCoorSysProjection(int epsg, out CoorSys coorSys, out Projection projection)
        {
            coorSys = null;
            projection = null;

            if (epsg == -1)
            {
                return;
            }

            EPSGPrjConvertor convertor = new EPSGPrjConvertor();
            convertor.EPSGCode = (ushort)epsg;
            if (convertor.ConvertToSYVOTRO())
            {
                coorSys = ReprojectionNet.CoorSysToManaged(convertor.CoorSys);
                projection = ReprojectionNet.ProjectionToManaged(convertor.Projection);
            }
            else
            {
                throw new IsdCodecApiException("Convert EPSG code to SYVOTRO projection error");
            }
        }

        /// <summary>
        /// A projection takes priority and is converted with UseGeoCoorSys false; the coordinate
        /// system is used, with UseGeoCoorSys true, only when projection is null. If both are null
        /// the result is -1, and a failed conversion throws.
        /// </summary>
        public static void GetEPSGCode(CoorSys coorSys, Projection projection, out int epsg)
        {
            epsg = -1;

            if (projection == null && coorSys == null)
            {
                return;
            }

            EPSGPrjConvertor convertor = new EPSGPrjConvertor();

            if (projection != null)
            {
                convertor.UseGeoCoorSys = false;
                convertor.SYVOTROCode = (ushort)projection.SyvotroCode;
            }
            else
            {
                convertor.UseGeoCoorSys = true;
                convertor.SYVOTROCode = (ushort)coorSys.SyvotroCode;
            }
            if (convertor.ConvertFromSYVOTRO())
            {
                epsg = convertor.EPSGCode;
            }
            else
            {
                throw new IsdCodecApiException("Convert SYVOTRO projection to EPSG code error");
            }
        }

        /// <summary>
        /// Returns values[n] only when it is non-null and its runtime type is exactly T. A boxed
        /// float asked for as double, an index past the end, or a null list all give default(T),
        /// which is zero for the numeric types ToPoint uses.
        /// </summary>
        private static T GetValueFromList<T>(this System.Collections.Generic.List<object> values, int n)
        {
            T result = default(T);

            if (values != null && n < values.Count && values[n] != null && values[n].GetType() == typeof(T))
            {
                result = (T)values[n];
            }
            return result;
        }


        /// <summary>
        /// Reads attributes by index 0..5 in AddAttributesDescription order, each as the type declared
        /// there (TDouble as double, TLong as int), narrowed to the point's; missing or differently
        /// typed values become zero.
        /// </summary>
        public static Point ToPoint(this PointZAttr pointZAttr)
        {
            // A null input returns null rather than throwing.
            if (pointZAttr == null)
            {
                return null;
            }

            return new Point(pointZAttr.Location.x, pointZAttr.Location.y, pointZAttr.Location.z)
            {
                Intensity = (float)pointZAttr.Attributes.GetValueFromList<double>(0),
                Classification = (byte)pointZAttr.Attributes.GetValueFromList<int>(1),
                GPSTime = pointZAttr.Attributes.GetValueFromList<double>(2),
                Red = (byte)pointZAttr.Attributes.GetValueFromList<int>(3),
                Green = (byte)pointZAttr.Attributes.GetValueFromList<int>(4),
                Blue = (byte)pointZAttr.Attributes.GetValueFromList<int>(5)
            };
        }

        public static PointZAttr ToSyvotroPoint(this Point point)
        {
            if (point == null)
            {
                return null;
            }
            // The collection initializer appends to the Attributes list the new PointZAttr already
            // holds, at indices 0 to 5; each value is boxed with the Point property's own type.
            return new PointZAttr(point.X, point.Y, point.Z)
            {
                Attributes =
                {
                    point.Intensity,
                    point.Classification,
                    point.GPSTime,
                    point.Red,
                    point.Green,
                    point.Blue,
                }
            };
        }

        /// <summary>
        /// Copies DataStorage, RowOrientation and ColumnOrientation between the two types of the
        /// same name, with null mapping to null; ToSyvotroRasterDataOrganization is the reverse.
        /// </summary>
        public static PriveRo.IsdCodecAPI.Common.RasterDataOrganization ToRasterDataOrganization(this PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization dataOrganization)
        {
            if (dataOrganization == null)
            {
                return null;
            }
            return new PriveRo.IsdCodecAPI.Common.RasterDataOrganization
            {
                DataStorage = dataOrganization.DataStorage,
                RowOrientation = dataOrganization.RowOrientation,
                ColumnOrientation = dataOrganization.ColumnOrientation
            };
        }

        public static PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization ToSyvotroRasterDataOrganization(this PriveRo.IsdCodecAPI.Common.RasterDataOrganization dataOrganization)
        {
            if (dataOrganization == null)
            {
                return null;
            }
            return new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization()
            {
                DataStorage = dataOrganization.DataStorage,
                RowOrientation = dataOrganization.RowOrientation,
                ColumnOrientation = dataOrganization.ColumnOrientation
            };
        }

        /// <summary>
        /// Array.Copy unboxes each element into AttributeType, so an element of any other boxed
        /// type makes it throw. Null gives null, and an empty array gives an empty array.
        /// </summary>
        public static AttributeType[] ToRasterData<AttributeType>(object[] data) where AttributeType : struct
        {
            if (data == null)
            {
                return null;
            }
            AttributeType[] result = new AttributeType[data.Length];
            Array.Copy(data, result, data.Length);
            return result;
        }

        /// <summary>
        /// Boxes each element into a new object array of the same length; null gives null.
        /// </summary>
        public static object[] ToSyvotroRasterData<AttributeType>(AttributeType[] data) where AttributeType : struct
        {
            if (data == null)
            {
                return null;
            }
            object[] result = new object[data.Length];
            Array.Copy(data, result, data.Length);
            return result;
        }
    }
}
