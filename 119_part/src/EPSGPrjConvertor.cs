using System.Xml.XPath;
using System.Resources;
using PriveRo.Syvotro.Common.Configuration;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.EPSGConvertor;

// EPSG Convertor to convert coordinate system id between EPSG-based and SYVOTRO-based code
public class EPSGPrjConvertor : BasePrjConvertor
{
    private EpsgObjectConvertor objectConvertor;

    protected bool useGeoCoorSys;
    protected int epsgCode;
    protected int syvotroCode;

    public ushort EPSGCode
    {
        get { return (ushort)this.epsgCode; }
        set { this.epsgCode = value; }
    }

    public ushort SYVOTROCode
    {
        get { return (ushort)this.syvotroCode; }
        set { this.syvotroCode = value; }
    }

    public bool UseGeoCoorSys
    {
        get { return this.useGeoCoorSys; }
        set { this.useGeoCoorSys = value; }
    }

    #region Constructor and destructor

    public EPSGPrjConvertor()
    {
        // All convertors share the one mapping object, so its tables are built only once.
        this.objectConvertor = EpsgObjectConvertor.Instance;

        // -1 marks an unset code; the ushort properties then return 65535 in an unchecked context.
        this.epsgCode = -1;
        this.syvotroCode = -1;
        this.useGeoCoorSys = false;            
    }

    #endregion

    #region Conversion

    /// <summary>
    /// Finds the SYVOTRO code of EPSGCode, a projected system's first, then a geographic one's, and
    /// makes the native system of that code. What the system holds besides its code is the native
    /// engine's.
    /// </summary>
    public override unsafe bool ConvertToSYVOTRO()
    {
        int code = -1;
        if (this.objectConvertor.ConvertFromEpsgToSyvotro(EpsgObjectConvertor.ObjectType.PrjCoorSys, this.epsgCode, ref code))
        {
            this.useGeoCoorSys = false;
            this.syvotroCode = code;
            this.prjCoorSys = (PrjCoorSys*)ReprojectionNet.ProjectionToU(new Projection { SyvotroCode = code }).ToPointer();
            return this.prjCoorSys != null;
        }
        if (this.objectConvertor.ConvertFromEpsgToSyvotro(EpsgObjectConvertor.ObjectType.GeoCoorSys, this.epsgCode, ref code))
        {
            this.useGeoCoorSys = true;
            this.syvotroCode = code;
            this.geoCoorSys = (GeoCoorSys*)ReprojectionNet.CoorSysToU(new CoorSys { SyvotroCode = code }).ToPointer();
            return this.geoCoorSys != null;
        }
        return false;
    }

    /// <summary>
    /// Finds the EPSG code of SYVOTROCode, taken as a geographic system's code when UseGeoCoorSys is
    /// set, else as a projected system's.
    /// </summary>
    public override bool ConvertFromSYVOTRO()
    {
        int code = -1;
        EpsgObjectConvertor.ObjectType objectType = this.useGeoCoorSys ? EpsgObjectConvertor.ObjectType.GeoCoorSys : EpsgObjectConvertor.ObjectType.PrjCoorSys;
        if (!this.objectConvertor.ConvertFromSyvotroToEpsg(objectType, this.syvotroCode, ref code))
        {
            return false;
        }
        this.epsgCode = code;
        return true;
    }

    #endregion
}
