using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Xml.XPath;

namespace PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.EPSGConvertor;

// EPSG object is a combination of many object types, such as prime mediem, axis unit, etc,
// This class is to build EPSG code to SYVOTRO code mapping for this object types
// Currently we use XML to store this mapping, designed for expedient maintenance
public class EpsgObjectConvertor
{
    #region Singleton

    private static EpsgObjectConvertor instance;

    /// <summary>
    /// Created on first access and kept for the process, so all callers share the same tables.
    /// </summary>
    public static EpsgObjectConvertor Instance => instance ?? (instance = new EpsgObjectConvertor());

    #endregion Singleton

    #region ObjectType

    public enum ObjectType
    {
        AngleUnit = 0,
        LinearUnit,
        PrimeMeridian,
        Datum,
        GeoCoorSys,
        PrjCoorSys
    }

    #endregion ObjectType

    #region Fields

    private string epsgCodesFileName;

    private string epsgAttribute;
    private string syvotroCodeAttribute;
    private Dictionary<ObjectType, string> objectTypeToElementNameMap;
    private Dictionary<ObjectType, Dictionary<int, int>> syvotroCodetoEpsgCodeMap;
    private Dictionary<ObjectType, Dictionary<int, int>> epsgCodeToSyvotroCodeMap;

    #endregion Fields

    #region Constructor

    /// <summary>
    /// Reads the mapping from EpsgCodes.xml beside this assembly: under its root, one element per
    /// pair, named after the object type, with the EPSG code and the SYVOTRO code as attributes,
    /// e.g. &lt;PrjCoorSys epsg="32631" syvotro="3"/&gt;.
    /// </summary>
    private EpsgObjectConvertor()
    {
        epsgCodesFileName = Path.Combine(Path.GetDirectoryName(typeof(EpsgObjectConvertor).Assembly.Location), "EpsgCodes.xml");
        epsgAttribute = "epsg";
        syvotroCodeAttribute = "syvotro";
        objectTypeToElementNameMap = new Dictionary<ObjectType, string>();
        syvotroCodetoEpsgCodeMap = new Dictionary<ObjectType, Dictionary<int, int>>();
        epsgCodeToSyvotroCodeMap = new Dictionary<ObjectType, Dictionary<int, int>>();

        XPathNavigator root = new XPathDocument(epsgCodesFileName).CreateNavigator();
        foreach (ObjectType objectType in Enum.GetValues(typeof(ObjectType)))
        {
            objectTypeToElementNameMap[objectType] = objectType.ToString();
            Dictionary<int, int> syvotroToEpsg = new Dictionary<int, int>();
            Dictionary<int, int> epsgToSyvotro = new Dictionary<int, int>();
            foreach (XPathNavigator node in root.Select("/*/" + objectTypeToElementNameMap[objectType]))
            {
                int epsgCode = int.Parse(node.GetAttribute(epsgAttribute, String.Empty), CultureInfo.InvariantCulture);
                int syvotroCode = int.Parse(node.GetAttribute(syvotroCodeAttribute, String.Empty), CultureInfo.InvariantCulture);
                epsgToSyvotro[epsgCode] = syvotroCode;
                syvotroToEpsg[syvotroCode] = epsgCode;
            }
            syvotroCodetoEpsgCodeMap[objectType] = syvotroToEpsg;
            epsgCodeToSyvotroCodeMap[objectType] = epsgToSyvotro;
        }
    }

    #endregion Constructor

    public bool ConvertFromSyvotroToEpsg(ObjectType objectType, int syvotroCode, ref int epsgCode)
    {
        bool isSuccess = false;

        // If the object type is missing, epsgCode is left untouched; if only the code is missing,
        // TryGetValue resets it to 0. Check the return value, not epsgCode.
        if (syvotroCodetoEpsgCodeMap.TryGetValue(objectType, out var syvotroCodetoEpsgCodeMapforObj) &&
            syvotroCodetoEpsgCodeMapforObj.TryGetValue(syvotroCode, out epsgCode))
        {
            // Found existed EPSG based code for input SYVOTRO based code                                
            isSuccess = true;
        }

        return isSuccess;
    }

    public bool ConvertFromEpsgToSyvotro(ObjectType objectType, int epsgCode, ref int syvotroCode)
    {
        bool isSuccess = false;

        // Same rule as the reverse lookup: a missing code resets syvotroCode to 0, while a missing
        // type leaves it unchanged.
        if (epsgCodeToSyvotroCodeMap.TryGetValue(objectType, out var epsgCodeToFileTypeFromMapforObj) &&
            epsgCodeToFileTypeFromMapforObj.TryGetValue(epsgCode, out syvotroCode))
        {                
            // Found existed SYVOTRO based code for input EPSG based code                                
            isSuccess = true;
        }

        return isSuccess;
    }
}
