/*
 * Turns the GeoTIFF keys of a raster into a native geographic coordinate system and, when the
 * model is projected, a native projection with its parameters. A derived class supplies the key
 * directory, the double parameters and the ASCII parameters through three abstract pointer
 * getters. ConvertToSYVOTRO stores those pointers, opens the EPSG CSV tables once, then reads the
 * model, system and method keys. An EPSG-coded projected system is resolved through the pcs and
 * projop_wparm tables, and a user-defined one is read from keys held in the double parameters.
 * Both paths fill the same private parameter fields, which SetProjectionParameters then appends to
 * the native projection in an order set by its type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.BaseTiffConvertor;

public abstract unsafe class BaseTiffPrjConvertor : BasePrjConvertor
{
    #region Variables

    private NumberFormatInfo format;
    /// <summary>
    /// Guards LoadTables. It is an instance field, so each convertor object opens the tables once,
    /// and later conversions on the same object reuse them.
    /// </summary>
    private bool initialized;

    private CSVReader datum;
    private CSVReader ellipsoid;
    private CSVReader gcs;
    private CSVReader pcs;
    private CSVReader prime_meridian;
    private CSVReader projop_wparm;
    private CSVReader unit_of_measure;

    //Standard

    private double natOriginLat;
    /// <summary>
    /// Natural-origin values and the false easting and northing, filled by ReadOperationParameters
    /// or ReadProjectionKeys. Both readers give lengths in metres; angles are in degrees when they
    /// come from the tables and as written when they come from keys.
    /// </summary>
    private double natOriginLong;
    private double natOriginScaleFactor;
    private double falseEasting;
    private double falseNorthing;

    //Oblique Mercator

    private double projCenterLat;
    /// <summary>
    /// Projection-centre group. The centre longitude and latitude feed Gnomonic, Orthographic and
    /// PolarStereographic, and azimuth feeds ObliqueMercator.
    /// </summary>
    private double projCenterLong;
    private double azimuth;
    private double angleRectifiedToSkewedGrid;
    private double initialLineScaleFactor;
    private double projCenterEasting;
    private double projCenterNorthing;

    //Lambert Conic Conformal (2 SP)

    private double falseOriginLat;
    /// <summary>
    /// False-origin group, appended only for LambertConformalConic. The two standard parallels also
    /// feed Albers and EquidistantConic, and stdParallel1Lat alone feeds EquidistantCylindrical,
    /// Equirectangular and Mercator.
    /// </summary>
    private double falseOriginLong;
    private double stdParallel1Lat;
    private double stdParallel2Lat;
    private double falseOriginEasting;
    private double falseOriginNorthing;

    //Hotine Oblique Mercator Variant B

    private double sphericalOriginLat;
    /// <summary>
    /// Written only by ReadOperationParameters, from EPSG operation parameter codes.
    /// </summary>
    private double sphericalOriginLong;
    private double initialLongitude;
    private double zoneWidth;
    private double pseudoStdParallelLat;
    private double pseudoStdParallelScaleFactor;

    /// <summary>
    /// Pointers handed out by the abstract getters during a conversion. gKeyDir must be set before
    /// GetShortKey or ReadProjectionKeys reads it. gDouble and asciiDataTag are null when their
    /// getter returned false.
    /// </summary>
    private ushort* gKeyDir;
    private double* gDouble;
    private sbyte* asciiDataTag;

    #endregion

    #region Members

    #region NET_Native Interface

    /// <summary>
    /// Retrieves data for a TIFF file with the given file.
    /// </summary>
    /// <param name="size">Pointer to size.</param>
    /// <param name="values">Pointer</param>
    /// <returns>Success Status</returns>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected abstract bool GetGeoKeyDirectories(ushort* size, ushort** values);

    /// <summary>
    /// Retrieves data for a TIFF file with the given file.
    /// </summary>
    /// <param name="size">Pointer to size.</param>
    /// <param name="values">Pointer</param>
    /// <returns>Success Status</returns>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected abstract bool GetGeoDoubleParams(ushort* size, double** values);

    /// <summary>
    /// Retrieves data for a TIFF file with the given file.
    /// </summary>
    /// <param name="size">Pointer to size.</param>
    /// <param name="values">Pointer</param>
    /// <returns>Success Status</returns>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected abstract bool GetGeoAsciiParams(ushort* size, sbyte** values);

    #endregion

    /// <summary>
    /// SYVOTRO projection type ids
    /// </summary>
    private static class PrjType
    {
        /// <summary>
        /// Ids that the native projection reports through GetProjType, which
        /// SetProjectionParameters switches on and the two method mappers return. No constant is
        /// defined for 12 or 13.
        /// </summary>
        public const int TransverseMercator = 0;
        public const int Albers = 1;
        public const int AzimuthalEquidistant = 2;
        public const int EckertIV = 3;
        public const int EckertVI = 4;
        public const int EquidistantCylindrical = 5;
        public const int EquidistantConic = 6;
        public const int Equirectangular = 7;
        public const int GallStereographic = 8;
        public const int Gnomonic = 9;
        public const int VanDerGrinten = 10;
        public const int HammerAitoff = 11;
        public const int LambertAzimuthalEqualArea = 14;
        public const int LambertConformalConic = 15;
        public const int Mercator = 16;
        public const int MillerCylindrical = 17;
        public const int Mollweide = 18;
        public const int ObliqueMercator = 19;
        public const int Orthographic = 20;
        public const int PolarStereographic = 21;
        public const int Polyconic = 22;
        public const int Robinson = 23;
        public const int Sinusoidal = 24;
        public const int Stereographic = 25;
        public const int WinkelI = 26;
        public const int WinkelTripel = 27;
    }

    /// <summary>
    /// Appends the stored parameter fields to prjCoorSys in the order its projection type expects.
    /// AddProjParameter takes values by position, so reordering the lines of a case changes what
    /// the projection reads. The type is read back from prjCoorSys, so it must already hold the
    /// projection, and a type with no case gets no parameters. For example, TransverseMercator gets
    /// five values: origin longitude, origin latitude, scale, false easting and false northing.
    /// </summary>
    private void SetProjectionParameters()
    {
        //Add parameters according to proj type

        switch (prjCoorSys->GetProjType())
        {
            #region Transverse Mercator

            case PrjType.TransverseMercator:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(natOriginScaleFactor);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Albers

            case PrjType.Albers:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(stdParallel2Lat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Azimuthal Equidistant

            case PrjType.AzimuthalEquidistant:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region EckertIV

            case PrjType.EckertIV:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);
                break;

            #endregion

            #region EckertVI

            case PrjType.EckertVI:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Equidistant Cylindrical

            case PrjType.EquidistantCylindrical:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Equidistant Conic

            case PrjType.EquidistantConic:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(stdParallel2Lat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Equirectangular

            case PrjType.Equirectangular:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Gall Stereographic

            case PrjType.GallStereographic:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Gnomonic

            case PrjType.Gnomonic:

                // Gnomonic, like Orthographic and PolarStereographic, takes the projection-centre
                // longitude and latitude rather than the natural origin. The EPSG path fills these
                // from codes 8812 and 8811, and the key path from keys 3088 and 3089.
                prjCoorSys->AddProjParameter(projCenterLong);
                prjCoorSys->AddProjParameter(projCenterLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region VanDerGrinten

            case PrjType.VanDerGrinten:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Hammer Aitoff

            case PrjType.HammerAitoff:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Lambert Azimuthal Equal Area

            case PrjType.LambertAzimuthalEqualArea:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Lambert Conformal Conic

            case PrjType.LambertConformalConic:

                // Lambert conformal conic uses the false-origin group, including its own easting
                // and northing, not falseEasting and falseNorthing. EPSG codes 8821 to 8827 and
                // keys 3084 to 3087 fill this group.
                prjCoorSys->AddProjParameter(falseOriginLong);
                prjCoorSys->AddProjParameter(falseOriginLat);
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(stdParallel2Lat);
                prjCoorSys->AddProjParameter(falseOriginEasting);
                prjCoorSys->AddProjParameter(falseOriginNorthing);

                break;

            #endregion

            #region Mercator

            case PrjType.Mercator:

                prjCoorSys->AddProjParameter(natOriginLong);
                // Mercator takes stdParallel1Lat as its second value, in the slot where other
                // types put the origin latitude.
                prjCoorSys->AddProjParameter(stdParallel1Lat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Miller Cylindrical

            case PrjType.MillerCylindrical:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Mollweide

            case PrjType.Mollweide:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Oblique Mercator

            case PrjType.ObliqueMercator:

                // Oblique Mercator reuses the natural-origin longitude, latitude and scale, with
                // azimuth (EPSG 8813 or key 3094) third.
                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(azimuth);
                prjCoorSys->AddProjParameter(natOriginScaleFactor);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Orthographic

            case PrjType.Orthographic:

                prjCoorSys->AddProjParameter(projCenterLong);
                prjCoorSys->AddProjParameter(projCenterLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Polar Stereographic

            case PrjType.PolarStereographic:

                prjCoorSys->AddProjParameter(projCenterLong);
                prjCoorSys->AddProjParameter(projCenterLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Polyconic

            case PrjType.Polyconic:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Robinson

            case PrjType.Robinson:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Sinusoidal

            case PrjType.Sinusoidal:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region Stereographic

            case PrjType.Stereographic:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(natOriginLat);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region WinkelI

            case PrjType.WinkelI:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion

            #region WinkelTripel

            case PrjType.WinkelTripel:

                prjCoorSys->AddProjParameter(natOriginLong);
                prjCoorSys->AddProjParameter(falseEasting);
                prjCoorSys->AddProjParameter(falseNorthing);

                break;

            #endregion
        }
    }

    /// <summary>
    /// Return the SYVOTRO ProjType Id given the CT Proj Method Id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private int CTProjMethodToSYVOTROProjType(int id)
    {
        // Maps a ProjCoordTransGeoKey value to a projection type. A value with no case, for
        // example 2 or 16, returns -1, and ConvertToSYVOTRO then returns false.
        switch (id)
        {
            case 1:
                return PrjType.TransverseMercator;
            case 3:
                return PrjType.ObliqueMercator;
            case 7:
                return PrjType.Mercator;
            case 8:
                return PrjType.LambertConformalConic;
            case 10:
                return PrjType.LambertAzimuthalEqualArea;
            case 11:
                return PrjType.Albers;
            case 12:
                return PrjType.AzimuthalEquidistant;
            case 13:
                return PrjType.EquidistantConic;
            case 14:
                return PrjType.Stereographic;
            case 15:
                return PrjType.PolarStereographic;
            case 17:
                return PrjType.Equirectangular;
            case 19:
                return PrjType.Gnomonic;
            case 20:
                return PrjType.MillerCylindrical;
            case 21:
                return PrjType.Orthographic;
            case 22:
                return PrjType.Polyconic;
            case 23:
                return PrjType.Robinson;
            case 24:
                return PrjType.Sinusoidal;
            case 25:
                return PrjType.VanDerGrinten;
        }
        return -1;
    }

    /// <summary>
    /// Return the SYVOTRO ProjType Id given the EPSG Proj Method Id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private int EPSGProjMethodToSYVOTROProjType(int id)
    {
        // Maps an EPSG operation method code to a projection type, with paired codes sharing one
        // type. For example, 9805 gives Mercator, while 9801 has no case and gives -1, which fails
        // the conversion.
        switch (id)
        {
            case 9802: // 9802 - Lambert_Conformal_Conic_2SP
            case 9803: // 9803 - Lambert_Conformal_Conic_2SP
                return PrjType.LambertConformalConic;
            case 9804: // 9804 - Mercator_Var_A
            case 9805: // 9805 - Mercator_Var_B
                return PrjType.Mercator;
            case 9807:
                return PrjType.TransverseMercator;
            case 9810: // 9810 - Polar_Stereographic
                return PrjType.PolarStereographic;
            case 9812:
            case 9815:
                return PrjType.ObliqueMercator;
        }
        return -1;
    }

    #region Conversion

    /// <summary>
    /// Reads the file's keys and makes the native SYVOTRO coordinate system and, for a projected
    /// model, the projection with its parameters. An EPSG-coded system is looked up in the EPSG
    /// tables; a user-defined projection is read from its keys. False when the keys are missing or
    /// name a system or method that the tables or SYVOTRO don't know.
    /// </summary>
    public override bool ConvertToSYVOTRO()
    {
        ushort keysSize = 0;
        ushort doublesSize = 0;
        ushort asciiSize = 0;
        ushort* keys = null;
        double* doubles = null;
        sbyte* ascii = null;

        // Nothing can be read without the key directory, so the conversion stops here. The double
        // and ASCII parameters are optional.
        if (!GetGeoKeyDirectories(&keysSize, &keys))
            return false;
        gKeyDir = keys;
        // A failed getter leaves gDouble null, and ReadProjectionKeys then skips every key.
        gDouble = GetGeoDoubleParams(&doublesSize, &doubles) ? doubles : null;
        asciiDataTag = GetGeoAsciiParams(&asciiSize, &ascii) ? ascii : null;
        // The tables must be open before the first lookup below, including the pcs lookups and
        // GetCoorSys.
        LoadTables();

        // Each code is -1 when its key is absent or is not held in the directory itself.
        int gcsCode = GetShortKey(2048);    // GeographicTypeGeoKey
        int pcsCode = GetShortKey(3072);    // ProjectedCSTypeGeoKey
        Projection projection = null;

        // Only model type 1 builds a projection. Any other value, or a missing key (-1), leaves
        // projection null, and only the geographic system is produced.
        if (GetShortKey(1024) == 1)         // GTModelTypeGeoKey: projected
        {
            int projType;
            projection = new Projection();
            // A real EPSG code is resolved from the tables. A missing code (-1) or the
            // user-defined value 32767 takes the key path instead.
            if (pcsCode != -1 && pcsCode != UserDefined)
            {
                int operation = ToInt(pcs.GetValue(pcsCode, "COORD_OP_CODE"));
                // A pcs row without an operation code gives -1 here, and the conversion fails.
                if (operation == -1)
                    return false;

                projection.Name = pcs.GetValue(pcsCode, "COORD_REF_SYS_NAME");
                SetUnit(projection, ToInt(pcs.GetValue(pcsCode, "UOM_CODE")));
                // When the file names no usable geographic system, the projected row's source
                // geographic system supplies it.
                if (gcsCode == -1 || gcsCode == UserDefined)
                    gcsCode = ToInt(pcs.GetValue(pcsCode, "SOURCE_GEOGCRS_CODE"));
                projType = EPSGProjMethodToSYVOTROProjType(ToInt(projop_wparm.GetValue(operation, "COORD_OP_METHOD_CODE")));
                // Fills the parameter fields from the operation row, converting each value by its
                // own unit.
                ReadOperationParameters(operation);
            }
            else
            {
                int linearUnit = GetShortKey(3076);     // ProjLinearUnitsGeoKey, metres when absent
                SetUnit(projection, linearUnit == -1 ? 9001 : linearUnit);
                projType = CTProjMethodToSYVOTROProjType(GetShortKey(3075));    // ProjCoordTransGeoKey
                // projection.Unit was just set by SetUnit in metres per unit, so false offsets
                // written in the file's unit come out in metres.
                ReadProjectionKeys(projection.Unit);
            }
            // Either mapper returns -1 for a method it doesn't know, so both paths fail the same
            // way.
            if (projType == -1)
                return false;
            projection.Type = projType;
        }

        // For a geographic model this is the only system built. If the gcs table yields no datum
        // code for gcsCode, GetCoorSys returns null and the conversion fails here.
        CoorSys coorSys = GetCoorSys(gcsCode);
        if (coorSys == null)
            return false;

        // The managed description becomes the native system kept in geoCoorSys.
        geoCoorSys = (GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
        if (projection != null)
        {
            // prjCoorSys must be set before SetProjectionParameters, which reads the type back
            // from it and appends to it.
            prjCoorSys = (PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
            SetProjectionParameters();
        }
        return true;
    }

    /// <summary>
    /// The keys are only read here: no keys are made for a SYVOTRO system.
    /// </summary>
    public override bool ConvertFromSYVOTRO()
    {
        return false;
    }

    /// <summary>
    /// Key value of a system the file defines itself rather than by an EPSG code.
    /// </summary>
    private const int UserDefined = 32767;

    /// <summary>
    /// Opens the EPSG tables, which lie beside this assembly, once.
    /// </summary>
    private void LoadTables()
    {
        // On repeat calls the tables and format are already set, so nothing is reopened.
        if (initialized)
            return;

        format = CultureInfo.InvariantCulture.NumberFormat;
        // The table files are taken from the folder of the assembly holding this class, not from
        // the working directory.
        string folder = Path.GetDirectoryName(typeof(BaseTiffPrjConvertor).Assembly.Location);
        datum = new CSVReader(Path.Combine(folder, "datum.csv"));
        ellipsoid = new CSVReader(Path.Combine(folder, "ellipsoid.csv"));
        gcs = new CSVReader(Path.Combine(folder, "gcs.csv"));
        pcs = new CSVReader(Path.Combine(folder, "pcs.csv"));
        prime_meridian = new CSVReader(Path.Combine(folder, "prime_meridian.csv"));
        projop_wparm = new CSVReader(Path.Combine(folder, "projop_wparm.csv"));
        unit_of_measure = new CSVReader(Path.Combine(folder, "unit_of_measure.csv"));
        initialized = true;
    }

    private int ToInt(string text)
    {
        // A null (missing) value maps to -1, the marker callers test for. Text that isn't a whole
        // number makes Int32.Parse throw.
        return text == null ? -1 : Int32.Parse(text, format);
    }

    private double ToDouble(string text)
    {
        // A missing value gives NaN, which carries through later arithmetic instead of throwing.
        return text == null ? Double.NaN : Double.Parse(text, format);
    }

    /// <summary>
    /// Size of one unit in the base unit of its kind: radians for an angle, metres for a length.
    /// </summary>
    private double UnitFactor(int uom)
    {
        // Divides FACTOR_B by FACTOR_C. For example, B = 0.3048 and C = 1 give 0.3048 metres per
        // unit. A missing factor makes the result NaN.
        return ToDouble(unit_of_measure.GetValue(uom, "FACTOR_B")) / ToDouble(unit_of_measure.GetValue(uom, "FACTOR_C"));
    }

    /// <summary>
    /// A value in the given unit as the parameters take it: angles in degrees, lengths in metres,
    /// scales as they are.
    /// </summary>
    private double ToParameterUnit(double value, int uom)
    {
        // An angle is converted to radians and then to degrees. For a unit whose factor is π/180,
        // 30 becomes 30·π/180·180/π = 30 degrees. Any other unit, scale included, is only
        // multiplied by its factor, so a scale unit with factor 1 leaves 0.9996 unchanged.
        if (unit_of_measure.GetValue(uom, "UNIT_OF_MEAS_TYPE") == "angle")
            return value * UnitFactor(uom) * 180.0 / Math.PI;
        return value * UnitFactor(uom);
    }

    private void SetUnit(Projection projection, int uom)
    {
        // Unit holds metres per unit, the UnitFactor result. ReadProjectionKeys later multiplies
        // user-defined false offsets by it.
        projection.UnitName = unit_of_measure.GetValue(uom, "UNIT_OF_MEAS_NAME");
        projection.Unit = UnitFactor(uom);
    }

    /// <summary>
    /// The geographic system of an EPSG code, with its datum, ellipsoid, prime meridian and angular
    /// unit; null for a code the tables don't hold.
    /// </summary>
    private CoorSys GetCoorSys(int gcsCode)
    {
        // The datum code is the only check made. A gcs code whose row gives no datum returns null,
        // and every later lookup is skipped.
        int datumCode = ToInt(gcs.GetValue(gcsCode, "DATUM_CODE"));
        if (datumCode == -1)
            return null;

        // The ellipsoid is found through the datum, while the prime meridian and the angular unit
        // come from the gcs row directly.
        int ellipsoidCode = ToInt(datum.GetValue(datumCode, "ELLIPSOID_CODE"));
        int meridianCode = ToInt(gcs.GetValue(gcsCode, "PRIME_MERIDIAN_CODE"));
        int angleUnit = ToInt(gcs.GetValue(gcsCode, "UOM_CODE"));

        CoorSys coorSys = new CoorSys();
        coorSys.Name = gcs.GetValue(gcsCode, "COORD_REF_SYS_NAME");
        coorSys.DatumName = datum.GetValue(datumCode, "DATUM_NAME");
        coorSys.SpheroidName = ellipsoid.GetValue(ellipsoidCode, "ELLIPSOID_NAME");
        // The semi-major axis is converted by its own unit into metres. The inverse flattening on
        // the next line is taken unconverted.
        coorSys.EquatorialRadius = ToParameterUnit(ToDouble(ellipsoid.GetValue(ellipsoidCode, "SEMI_MAJOR_AXIS")), ToInt(ellipsoid.GetValue(ellipsoidCode, "UOM_CODE")));
        coorSys.ReverseFlattening = ToDouble(ellipsoid.GetValue(ellipsoidCode, "INV_FLATTENING"));
        coorSys.PrimeMeridianName = prime_meridian.GetValue(meridianCode, "PRIME_MERIDIAN_NAME");
        // The prime meridian longitude is turned into degrees by its own unit, the same conversion
        // the projection angles get.
        coorSys.PrimeMeridian = ToParameterUnit(ToDouble(prime_meridian.GetValue(meridianCode, "GREENWICH_LONGITUDE")), ToInt(prime_meridian.GetValue(meridianCode, "UOM_CODE")));
        coorSys.UnitAngleName = unit_of_measure.GetValue(angleUnit, "UNIT_OF_MEAS_NAME");
        coorSys.UnitAngle = UnitFactor(angleUnit);
        return coorSys;
    }

    /// <summary>
    /// Value of a key held in the key directory itself; -1 when the directory lacks it. The
    /// directory starts with four shorts, the last of them the number of keys, followed by four
    /// shorts a key: its id, where its value lies (0: in the fourth short), the value count and
    /// the value or its offset.
    /// </summary>
    private int GetShortKey(ushort id)
    {
        // i starts at 1 to skip the header, so entry i spans gKeyDir[4i] to gKeyDir[4i+3]. Only
        // location 0 counts, so a key stored in the double or ASCII parameters returns -1. For
        // example, header 1,1,0,2 followed by 1024,0,1,1 gives GetShortKey(1024) = 1 at i = 1.
        for (int i = 1; i <= gKeyDir[3]; i++)
        {
            ushort* key = gKeyDir + 4 * i;
            if (key[0] == id && key[1] == 0)
                return key[3];
        }
        return -1;
    }

    /// <summary>
    /// Reads the parameters of a user-defined projection from the keys held in the double
    /// parameters; lengths come in the projection's unit, given in metres per unit.
    /// </summary>
    private void ReadProjectionKeys(double unit)
    {
        // Without double parameters no key below can be read, and the fields are left unchanged.
        if (gDouble == null)
            return;

        for (int i = 1; i <= gKeyDir[3]; i++)
        {
            ushort* key = gKeyDir + 4 * i;
            // Only keys whose location is the double-parameter tag are read; for them the fourth
            // short is an index into gDouble.
            if (key[1] != 34736)    // GeoDoubleParamsTag
                continue;

            // Only the value at index key[3] is taken; the count in key[2] is not consulted.
            double value = gDouble[key[3]];
            switch (key[0])
            {
                case 3078: stdParallel1Lat = value; break;                // ProjStdParallel1GeoKey
                case 3079: stdParallel2Lat = value; break;                // ProjStdParallel2GeoKey
                case 3080: natOriginLong = value; break;                  // ProjNatOriginLongGeoKey
                case 3081: natOriginLat = value; break;                   // ProjNatOriginLatGeoKey
                // Lengths are scaled by metres per unit, so 1000 in a unit of 0.3048 becomes 304.8
                // m. Angles and scales are kept as written.
                case 3082: falseEasting = value * unit; break;            // ProjFalseEastingGeoKey
                case 3083: falseNorthing = value * unit; break;           // ProjFalseNorthingGeoKey
                case 3084: falseOriginLong = value; break;                // ProjFalseOriginLongGeoKey
                case 3085: falseOriginLat = value; break;                 // ProjFalseOriginLatGeoKey
                case 3086: falseOriginEasting = value * unit; break;      // ProjFalseOriginEastingGeoKey
                case 3087: falseOriginNorthing = value * unit; break;     // ProjFalseOriginNorthingGeoKey
                case 3088: projCenterLong = value; break;                 // ProjCenterLongGeoKey
                case 3089: projCenterLat = value; break;                  // ProjCenterLatGeoKey
                case 3090: projCenterEasting = value * unit; break;       // ProjCenterEastingGeoKey
                case 3091: projCenterNorthing = value * unit; break;      // ProjCenterNorthingGeoKey
                case 3092: natOriginScaleFactor = value; break;           // ProjScaleAtNatOriginGeoKey
                case 3093: initialLineScaleFactor = value; break;         // ProjScaleAtCenterGeoKey
                case 3094: azimuth = value; break;                        // ProjAzimuthAngleGeoKey
            }
        }
    }

    /// <summary>
    /// Reads the parameters of an EPSG projection operation (up to seven a row) from projop_wparm.
    /// </summary>
    private void ReadOperationParameters(int operation)
    {
        // Parameter columns are numbered 1 to 7. An empty slot gives code -1 and is skipped, so
        // rows with fewer parameters work unchanged.
        for (int i = 1; i <= 7; i++)
        {
            int code = ToInt(projop_wparm.GetValue(operation, "PARAMETER_CODE_" + i));
            if (code == -1)
                continue;

            // Each value is converted by its own unit, so lengths end up in metres and angles in
            // degrees, the units SetProjectionParameters passes on.
            double value = ToParameterUnit(ToDouble(projop_wparm.GetValue(operation, "PARAMETER_VALUE_" + i)),
                ToInt(projop_wparm.GetValue(operation, "PARAMETER_UOM_" + i)));
            // Codes with no case are ignored, leaving the fields as they were.
            switch (code)
            {
                case 8801: natOriginLat = value; break;                   // Latitude of natural origin
                case 8802: natOriginLong = value; break;                  // Longitude of natural origin
                case 8805: natOriginScaleFactor = value; break;           // Scale factor at natural origin
                case 8806: falseEasting = value; break;
                case 8807: falseNorthing = value; break;
                case 8811: projCenterLat = value; break;                  // Latitude of projection centre
                case 8812: projCenterLong = value; break;                 // Longitude of projection centre
                case 8813: azimuth = value; break;                        // Azimuth of initial line
                case 8814: angleRectifiedToSkewedGrid = value; break;
                case 8815: initialLineScaleFactor = value; break;         // Scale factor on initial line
                case 8816: projCenterEasting = value; break;
                case 8817: projCenterNorthing = value; break;
                case 8818: pseudoStdParallelLat = value; break;           // Latitude of pseudo standard parallel
                case 8819: pseudoStdParallelScaleFactor = value; break;
                case 8821: falseOriginLat = value; break;                 // Latitude of false origin
                case 8822: falseOriginLong = value; break;                // Longitude of false origin
                case 8823: stdParallel1Lat = value; break;                // Latitude of 1st standard parallel
                case 8824: stdParallel2Lat = value; break;                // Latitude of 2nd standard parallel
                case 8826: falseOriginEasting = value; break;             // Easting at false origin
                case 8827: falseOriginNorthing = value; break;            // Northing at false origin
                case 8828: sphericalOriginLat = value; break;             // Spherical latitude of origin
                case 8829: sphericalOriginLong = value; break;            // Spherical longitude of origin
                case 8830: initialLongitude = value; break;
                case 8831: zoneWidth = value; break;
            }
        }
    }

    #endregion

    /// <summary>
    /// Gets the GKeyDir data.
    /// </summary>
    /// <returns></returns>
    public void* GetGKeyDir()
    {
        // Null until a conversion has stored the key directory.
        return (void*)gKeyDir;
    }

    /// <summary>
    /// Gets the GDouble data.
    /// </summary>
    /// <returns></returns>
    public void* GetGDouble()
    {
        // Null until a conversion has stored it, and also after a conversion whose double getter
        // returned false.
        return (void*)gDouble;
    }

    /// <summary>
    /// Gets the Ascii data.
    /// </summary>
    /// <returns></returns>
    public void* GetAscii()
    {
        // Null until a conversion has stored it, and also after a conversion whose ASCII getter
        // returned false.
        return (void*)asciiDataTag;
    }

    #endregion Members
}
