using System.Collections.Generic;
using System.Resources;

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
