using System.Globalization;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.GISCore;

public abstract unsafe class BaseTiffPrjConvertor : BasePrjConvertor
{
    #region Variables

    /// <summary>
    /// Number format used when parsing numeric text; parsing with a fixed format keeps the result
    /// independent of the current culture.
    /// </summary>
    private NumberFormatInfo format;
    private bool initialized;

    /// <summary>
    /// Readers for the EPSG-style lookup tables used to resolve datum, ellipsoid, coordinate
    /// system, prime meridian, projection operation parameter and unit codes found in the file
    /// keys.
    /// </summary>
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
    /// Standard projection parameters shared by most projection types; a type that needs fewer of
    /// them simply skips the rest.
    /// </summary>
    private double natOriginLong;
    private double natOriginScaleFactor;
    private double falseEasting;
    private double falseNorthing;

    //Oblique Mercator

    private double projCenterLat;
    /// <summary>
    /// Values kept for the Oblique Mercator keys. Only azimuth is passed to the coordinate system;
    /// the rest are never read in SetProjectionParameters.
    /// </summary>
    private double projCenterLong;
    private double azimuth;
    private double angleRectifiedToSkewedGrid;
    private double initialLineScaleFactor;
    private double projCenterEasting;
    private double projCenterNorthing;

    //Lambert Conic Conformal (2 SP)

    private double falseOriginLat;
    private double falseOriginLong;
    private double stdParallel1Lat;
    private double stdParallel2Lat;
    private double falseOriginEasting;
    private double falseOriginNorthing;

    //Hotine Oblique Mercator Variant B

    private double sphericalOriginLat;
    private double sphericalOriginLong;
    private double initialLongitude;
    private double zoneWidth;
    private double pseudoStdParallelLat;
    private double pseudoStdParallelScaleFactor;

    /// <summary>
    /// Raw pointers to the key directory, double parameter and ASCII parameter arrays, set through
    /// the abstract getters below. They are returned as-is by the public accessors, so the memory
    /// they point to is not owned or copied by this class.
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
        /// These ids are the program's own numbering and are not contiguous: 12 and 13 are unused.
        /// They are compared against the value the coordinate system returns from GetProjType, so
        /// they must stay in step with it.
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

                // Gnomonic, Orthographic and Polar Stereographic take the projection center
                // instead of the natural origin, so the reader must fill those fields for these
                // types.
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

            // Lambert Conformal Conic is the only type fed from the false origin fields rather
            // than the natural origin and false easting and northing, so a file whose keys fill
            // only the natural origin leaves these at their default of zero.
            case PrjType.LambertConformalConic:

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

            // Oblique Mercator reuses the natural origin fields and the standard scale factor, not
            // the projection center, initial line scale factor or projection center easting and
            // northing fields declared for it.
            case PrjType.ObliqueMercator:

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
        // Maps a GeoTIFF coordinate transformation code to a projection type id. Codes with no
        // case here, for example 2, 9 or 16, fall through to -1, which matches no case in
        // SetProjectionParameters.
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
        // -1 is the value for an unknown method; it is not a valid PrjType id.
        return -1;
    }

    /// <summary>
    /// Return the SYVOTRO ProjType Id given the EPSG Proj Method Id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private int EPSGProjMethodToSYVOTROProjType(int id)
    {
        // Maps an EPSG method code to a projection type id. Several codes share one type: 9802 and
        // 9803 both give Lambert Conformal Conic, 9804 and 9805 both give Mercator, and 9812 and
        // 9815 both give Oblique Mercator, so the variant difference is lost after this mapping.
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
        // Any EPSG code not listed, such as 9801, gives -1.
        return -1;
    }

    /// <summary>
    /// Gets the GKeyDir data.
    /// </summary>
    /// <returns></returns>
    public void* GetGKeyDir()
    {
        // Returns the stored pointer unchanged; the caller gets the same memory, not a copy.
        return (void*)gKeyDir;
    }

    /// <summary>
    /// Gets the GDouble data.
    /// </summary>
    /// <returns></returns>
    public void* GetGDouble()
    {
        return (void*)gDouble;
    }

    /// <summary>
    /// Gets the Ascii data.
    /// </summary>
    /// <returns></returns>
    public void* GetAscii()
    {
        return (void*)asciiDataTag;
    }

    #endregion Members
}
