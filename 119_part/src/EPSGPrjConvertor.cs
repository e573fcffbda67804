using System.Xml.XPath;
using System.Resources;
using Microsoft.Practices.Unity;
using PriveRo.Syvotro.Common.Configuration;
using PriveRo.Syvotro.Core.SdeBridge;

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
}
