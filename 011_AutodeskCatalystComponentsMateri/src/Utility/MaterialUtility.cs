/*
 * Static helpers for material XML: locating settings files and folders under the all-users and
 * current-user settings roots, and loading a root node only when its Version attribute matches.
 * They also choose a language-specific child node by the UI culture's LCID, read attributes by
 * name or as parallel name/value lists, and convert between 0–1 float strings and Color, and
 * between 0/1/true/false strings and bool. The LookUp...Value helpers read numeric properties with
 * the invariant culture. GetImageFullPath resolves texture and bump-map file names into full paths
 * under the Design Data folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Autodesk.Catalyst.Components.Core.Localization;
using static Autodesk.Catalyst.Components.Core.Utility.Configuration;
using System.Drawing;
using System.IO;
using System.Xml.XPath;

namespace Autodesk.Catalyst.Components.Materials.Utility
{
    /// <summary>
    /// All members are static, so the class serves only as a namespace for helpers.
    /// </summary>
    class MaterialUtility
    {
        //APIs
        #region Public Commonn API
        public static XmlNode LoadGlobalMaterials(string sFullPath, string keyNodeName, string sVersion)
        {
            // XmlDocument.Load throws on a missing file or malformed XML. The node selected by the
            // keyNodeName XPath is returned only if one of its attributes is named Version with a
            // value equal to sVersion; otherwise the result is null.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(sFullPath);
            if (xmlDoc == null)
            {
                return null;
            }

            // Get the default path... add node name...
            XmlNode keyNode = xmlDoc.SelectSingleNode(keyNodeName);
            if (keyNode == null)
            {
                return null;
            }

            //Find default: key and value !
            if (keyNode.Attributes.Count < 1)
            {
                return null;
            }

            // On a match, i is set to -1 so the check below can tell it apart from a finished
            // loop, which leaves i equal to the attribute count (at least 1). With two attributes
            // and no match, i ends at 2 and null is returned.
            int i = 0;
            while (i < keyNode.Attributes.Count)
            {
                XmlNode AttrNode = keyNode.Attributes.Item(i++);
                if (AttrNode.Name == "Version")
                {
                    if (AttrNode.Value == sVersion)
                    {
                        i = -1;
                        break;
                    }
                }
            }

            if (i > 0)
            {
                //No default data for global material...
                return null;
            }

            return keyNode;
        }

        /// <summary>
        /// Returns the path of an XML file in the all-users Design Data folder, joined with
        /// backslashes; the file is not checked for existence.
        /// </summary>
        public static string GetAllUserFloderPath()
        {
            string filepath = string.Empty;

            //All User's
            filepath = GlobalSettingsLocation.FullName;
            filepath += "\\Design Data\\C4AColors.xml";

            return filepath;
        }

        /// <summary>
        /// Folder paths from this helper and GetCurrentUserFolderPath end with a backslash, so a
        /// file name can be appended directly.
        /// </summary>
        public static string GetAllUserDesignDataFloderPath()
        {
            string sFolder = string.Empty;

            //All User's
            sFolder = GlobalSettingsLocation.FullName;
            sFolder += "\\Design Data\\";

            return sFolder;
        }

        public static string GetCurrentUserFolderPath()
        {
            string filepath = string.Empty;

            //Current User's
            filepath = UserSettingsLocation.FullName;
            filepath += "\\Design Data\\";

            return filepath;
        }

        // Get Assist Attribute innertext...
        public static XmlNode LookupLanguageId(XmlNode curNode, string sLocalId, string sNodeFlag, bool bUsedFirstAsDefault)
        { 
            // sNodeFlag is an XPath relative to curNode, such as a child element name. Nodes
            // lacking a Language attribute are never returned. The fallback is the last node with
            // a Language attribute, because defNode is overwritten for each one: Name nodes with
            // Language 1031 and 1036 and a local id of 1033 return the 1036 node when
            // bUsedFirstAsDefault is true, and null otherwise.
            XmlNodeList nodeList = curNode.SelectNodes(sNodeFlag);
            if (nodeList.Count < 1)
            {
                return null;
            }

            //Defualt...
            XmlNode defNode = null;
           
            //Look up langurage id;
            foreach (XmlNode node in nodeList)
            {
                XmlAttribute langAttr = MaterialUtility.FindXmlAttr(node, "Language");
                if (langAttr != null)
                {
                    defNode = node;
                    if (langAttr.Value == sLocalId)
                    {
                        return node;
                    }
                }
            }

            if (bUsedFirstAsDefault && defNode != null)
            {
                return defNode;
            }

            return null;
        }

        //Look up the Next level Node...
        public static XmlNode LookupChildNode(XmlNode curNode, string sSubNodeName)
        {
            // Null-safe wrapper, so chained lookups can pass along a missing parent without
            // checking it.
            if (curNode == null)
            {
                return null;
            }
            return curNode.SelectSingleNode(sSubNodeName);
        }

        public static string LookupAttributeValue(XmlNode curNode, string sNodeFlag)
        {
            XmlAttribute attr = MaterialUtility.FindXmlAttr(curNode, sNodeFlag);
            // Returns null when the attribute is missing. The LookUp... helpers below then fail
            // to parse inside their try blocks and return 0.
            return attr != null ? attr.Value : null;
        }

        /// <summary>
        /// The invariant culture makes "7.85" read as 7.85 under any UI culture. A returned 0
        /// cannot be told apart from a stored zero. The helpers that follow use the same pattern
        /// for other attribute names.
        /// </summary>
        public static double LookUpDensityValue(XmlNode curNode)
        {
            string sDesity = LookupAttributeValue(curNode, "Density");
            double result = 0;
            try
            {
                result = double.Parse(sDesity, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        /// <summary>
        /// Same pattern with int.Parse, so a fractional value such as "1.5" also yields 0.
        /// </summary>
        public static int LookUpEditFlagValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "EditFlag");
            int result = 0;
            try
            {
                result = int.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpYoungsModulusValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "YoungsModulus");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpPoissonsRatioValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "PoissonsRatio");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpYieldStrengthValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "YieldStrength");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpUltimateTensileStrengthValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "UltimateTensileStrength");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpThermalConductivityValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "ThermalConductivity");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpLinearExpansionValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "LinearExpansion");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        public static double LookUpSpecificHeatValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "SpecificHeat");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        /// <summary>
        /// WeldmentMaterial is parsed as a double like the physical properties.
        /// </summary>
        public static double LookUpWeldmentMaterialValue(XmlNode curNode)
        {
            string sEditFlag = LookupAttributeValue(curNode, "WeldmentMaterial");
            double result = 0.0;
            try
            {
                result = double.Parse(sEditFlag, CultureInfo.InvariantCulture);
            }
            catch
            { }
            return result;
        }

        //Get Locale iD...
        public static string GetAppLocalID()
        {
            // Gives the LCID as a decimal string, such as "1033" for en-US, which LookupLanguageId
            // compares with the Language attribute text.
            return LocalizationUtils.CurrentUICulture.LCID.ToString();
        }
        #endregion

        #region Common Protect API
        //Common Protect API
        public static XmlAttribute FindXmlAttr(XmlNode curNode, string sFlagAttribute)
        {
            // Returns null for a null node, a node without attributes, or a missing name;
            // GetNamedItem matches the name exactly, including case.
            if (curNode == null)
            {
                return null;
            }

            XmlAttributeCollection attrNodeColl = curNode.Attributes;
            if (attrNodeColl == null || attrNodeColl.Count < 1)
            {
                return null;
            }
            var attrNodes = attrNodeColl.GetNamedItem(sFlagAttribute);
            var result = (XmlAttribute)attrNodes;
            return result;
        }

        public static int ParseXMLAttrs(XmlNode curNode, ref List<string> lstAttributeNames, ref List<string> lstValues)
        {
            if (curNode == null)
            {
                return 0;
            }

            // Appends rather than clears, so entries already in the lists stay and the returned
            // count covers only this node's attributes; the two lists keep matching indices.
            XmlAttributeCollection attrNodeColl = curNode.Attributes;
            if (attrNodeColl == null || attrNodeColl.Count < 1)
            {
                return 0;
            }
            var attrNodes = attrNodeColl.GetEnumerator();
            int nAttrs = 0;
            while (attrNodes.MoveNext())
            {
                var attr = (XmlAttribute)attrNodes.Current;
                lstAttributeNames.Add(attr.Name);
                lstValues.Add(attr.Value);
                nAttrs++;
            }
            return nAttrs;
        }

        public static string Color2String(Color clr)
        {
            // Writes each channel divided by 255 in R G B A order with invariant formatting, so
            // opaque red gives "1 0 0 1", the format StringToColor reads.
            string sClrValue = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
                (float)clr.R / (float)255,
                (float)clr.G / (float)255,
                (float)clr.B / (float)255,
                (float)clr.A / (float)255);

            return sClrValue;
        }

        public static Color StringToColor(string sClr)
        {
            if (sClr.Length < 1) 
            {
                throw new Exception("wrong color format string!");
            }
            // Splits on single spaces, so doubled spaces create extra empty parts and fail the
            // count check.
            string[] sColorValue = sClr.Split(' ');

            //Should get format: R G B A
            if (sColorValue.Length != 4)
            {
                throw new Exception("Color string Length is not 4: [R G B A]");
            }
            //parse...0-1 values to RGB

            //Try toget something out....
            var numberInfo = new NumberFormatInfo();
            numberInfo.NumberDecimalSeparator = ".";
            
            int r, g, b, a;
            // Each 0–1 value is scaled by 255 and truncated: "0.5 0.25 1 1" gives R 127, G 63, B
            // 255, A 255. Values outside 0–1 give components outside 0–255, which Color.FromArgb
            // rejects with an ArgumentException.
            r = (int)(float.Parse(sColorValue[0], numberInfo) * 255);
            g = (int)(float.Parse(sColorValue[1], numberInfo) * 255);
            b = (int)(float.Parse(sColorValue[2], numberInfo) * 255);
            a = (int)(float.Parse(sColorValue[3], numberInfo) * 255);
            //Return the result...
            //of the form : A,R,G,B
            var clrResult = Color.FromArgb(a, r, g, b);
            return clrResult;
        }

        public static bool StringToBoolen(string str)
        {
            // Surrounding whitespace is ignored; "0", "1", and "true" or "false" in any case are
            // accepted, and anything else throws.
            string tmp = str.Trim();
            if (tmp.Length == 1)
            {
                if (tmp == "0") 
                {
                    return false;
                }
                else if (tmp == "1")
                {
                    return true;
                }
                else
                {
                    throw new Exception("wrong boolean format string!");
                }
            }else if (tmp.ToUpper() == "TRUE"){
                return true;
            }
            else if (tmp.ToUpper() == "FALSE")
            {
                return false;
            }
            else
            {
                throw new Exception("wrong boolean format string!");
            }
        }

        public enum ImagePath { kTexturePath, kBumpMapImagePath};
        public static string GetImageFullPath(string sFile, string sPath, ImagePath ePath)
        {
            // 0 means sFile is already a full path, 1 means a name under the all-users Design Data
            // folder, and any other integer gives an empty string; a non-numeric sPath makes
            // int.Parse throw.
            switch (int.Parse(sPath))
            {
                case 0:
                    return sFile;
                case 1:
                    string sFolder = string.Empty;

                    //All User's
                    sFolder = GlobalSettingsLocation.FullName;
                    if (ePath == MaterialUtility.ImagePath.kTexturePath)
                    {
                        string sOlderFullPath = sFolder + "\\Design Data\\Texture Image\\" + sFile;
                        // Textures use the Texture Image folder when the file exists there and
                        // otherwise fall back to surfaces without checking; wood.png missing from
                        // Texture Image resolves to ...\Design Data\surfaces\wood.png.
                        sFolder += File.Exists(sOlderFullPath) ? "\\Design Data\\Texture Image\\" : "\\Design Data\\surfaces\\";
                    }
                    else if (ePath == MaterialUtility.ImagePath.kBumpMapImagePath)
                    {
                        sFolder += "\\Design Data\\Bumpmaps\\";
                    }
                    return sFolder + sFile;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Like the other path helpers, this only builds the string under the all-users settings
        /// folder and does not check that the file exists.
        /// </summary>
        public static string GetInventorMaterialFileName()
        {
            string filepath = string.Empty;

            //All User's
            filepath = GlobalSettingsLocation.FullName;
            filepath += "\\Design Data\\InventorMaterials.xml";

            return filepath;
        }

        public static string GetProteinMappingMaterialFileName()
        {
            string filepath = string.Empty;

            //All User's
            filepath = GlobalSettingsLocation.FullName;
            filepath += "\\Design Data\\ProteinMapping.xml";

            return filepath;
        }
        #endregion
    }
}
