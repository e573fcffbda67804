using System;
using System.Windows;
using System.Windows.Automation;
using System.Collections.Generic;

namespace Cube.Utilities
{
    /// <summary>
    /// AutomationElement helper providing a set of useful methods
    /// </summary>
    public static class AutomationElementHelper
    {
        /// <summary>
        /// Get info of current AutomationElement in Dictionary
        /// </summary>
        /// <param name="curElem">Current AutomationElement</param>
        /// <returns>Dictionary representing info of current AutomationElement</returns>
        public static Dictionary<string, string> GetInfoDictionary(AutomationElement curElem)
        {
            //A Dictionary to store all info of AutomationElement
            Dictionary<string, string> infoDictionary = new Dictionary<string, string>();

            // Any failure stops filling the dictionary, so a caller can get only the entries added
            // before the error, or none at all.
            try
            {
                //Clear info
                infoDictionary.Clear();
                //Name
                infoDictionary.Add("Name", curElem.Current.Name);
                //Localized control type
                infoDictionary.Add("LocalizedControlType", curElem.Current.LocalizedControlType);
                //ClassName
                infoDictionary.Add("ClassName", curElem.Current.ClassName);
                //AutomationID
                infoDictionary.Add("AutomationId", curElem.Current.AutomationId);
                //BoundingRectangle
                infoDictionary.Add("BoundingRectangle", curElem.Current.BoundingRectangle.ToString());
                //AcceleratorKey
                infoDictionary.Add("AcceleratorKey", curElem.Current.AcceleratorKey);
                //AccessKey
                infoDictionary.Add("AccessKey", curElem.Current.AccessKey);
                //FrameworkId
                infoDictionary.Add("FrameworkId", curElem.Current.FrameworkId);
                //HelpText
                infoDictionary.Add("HelpText", curElem.Current.HelpText);
                //ItemStatus
                infoDictionary.Add("ItemStatus", curElem.Current.ItemStatus);
                //ItemType
                infoDictionary.Add("ItemType", curElem.Current.ItemType);
                //ProcessId
                infoDictionary.Add("ProcessId", curElem.Current.ProcessId.ToString());
                //NativeWindowHandle
                infoDictionary.Add("NativeWindowHandle", curElem.Current.NativeWindowHandle.ToString());
                //ControlType
                infoDictionary.Add("ControlType", curElem.Current.ControlType.ProgrammaticName);
            }
            catch (Exception)
            {
                //AutomationElement no longer is available usually
            }

            return infoDictionary;
        }

        /// <summary>
        /// Get supported pattern list of AutomationElement
        /// </summary>
        /// <param name="curElem">Current AutomationElement</param>
        /// <returns>List of supported patterns</returns>
        public static List<string> GetSupportPatternList(AutomationElement curElem)
        {
            List<string> supportList = new List<string>();

            //Get supported pattern list first 
            AutomationPattern[] patterns = curElem.GetSupportedPatterns();

            //Go through the supported patterns and add it to the supported list
            foreach (AutomationPattern pattern in patterns)
            {
                supportList.Add(pattern.ProgrammaticName);
            }

            return supportList;
        }

        /// <summary>
        /// Get the info string of the AutomationElement
        /// </summary>
        /// <param name="elem">The AutomationElement</param>
        /// <param name="point">Mouse clicked point</param>
        /// <param name="level">Level of the element in the tree, -1 means not counted</param>
        /// <param name="keyFlags">InfoStringKeys used to flag the element</param>
        /// <returns>The info string</returns>
        public static string GetInfoString(AutomationElement elem, Point point, int level, Dictionary<InfoStringKeys, bool> keyFlags)
        {
            string nodeStr = "";

            foreach (InfoStringKeys key in keyFlags.Keys)
            {
                // Keys are written in the dictionary's enumeration order, so the order of the
                // flags decides the order of segments in the string.
                if (!keyFlags[key])                
                    continue;

                switch (key)
                {
                    case InfoStringKeys.Name:
                        if (string.IsNullOrEmpty(elem.Current.Name))
                            break;
                        nodeStr += string.Format("@Name={0}", elem.Current.Name);
                        break;
                    case InfoStringKeys.ClassName:
                        string clName = elem.Current.ClassName;
                        if (string.IsNullOrEmpty(clName))
                            break;
                        nodeStr += string.Format("@ClassName={0}", clName);
                        break;
                    case InfoStringKeys.Id:
                        string autoId = elem.Current.AutomationId;
                        if (string.IsNullOrEmpty(autoId))
                            break;
                        nodeStr += string.Format("@Id={0}", autoId);
                        break;
                    case InfoStringKeys.HelpText:
                        string helpText = elem.Current.HelpText;
                        if (string.IsNullOrEmpty(helpText))
                            break;
                        nodeStr += string.Format("@HelpText={0}", helpText);
                        break;
                    case InfoStringKeys.LocalType:
                        string localizedControlType = elem.Current.LocalizedControlType;

                        if (string.IsNullOrEmpty(localizedControlType))
                            break;

                        nodeStr += string.Format("@LocalType={0}", localizedControlType);
                        break;
                    case InfoStringKeys.Level:
                        // Levels of 0 or less are left out, so a level of -1 means "not counted"
                        // and 0 is never written.
                        if (level <= 0)
                            break;
                        nodeStr += string.Format("@Level={0}", level);
                        break;
                    case InfoStringKeys.Point:
                        //For Point
                        if (point.X > 0.0 && point.Y > 0.0)
                        {
                            point.X = point.X - elem.Current.BoundingRectangle.Left;
                            point.Y = point.Y - elem.Current.BoundingRectangle.Top;

                            if (string.IsNullOrEmpty(point.ToString()))
                                break;
                            nodeStr += string.Format("@Point={0}", point.ToString());
                        }
                        break;
                    case InfoStringKeys.Type:
                        string ctrType = elem.Current.ControlType.ProgrammaticName.Replace("ControlType.", ""); 

                        if (string.IsNullOrEmpty(ctrType))
                            break;

                        nodeStr += string.Format("@Type={0}", ctrType);
                        break;

                    case InfoStringKeys.Index:
                        // A negative index is left out of the string.
                        int idx = Utility.GetChildIndex(elem);

                        if (idx >= 0)
                        {
                            nodeStr += string.Format("@Index={0}", idx.ToString());
                        }
                        break;
                    default:
                        break;
                }
            }

            if (!string.IsNullOrEmpty(nodeStr))
            {
                // Wrapped in brackets only when some key produced output; otherwise an empty
                // string is returned.
                nodeStr = "[" + nodeStr + "]";
            }

            return nodeStr;
        }

        /// <summary>
        /// Get the info string of the AutomationElement
        /// </summary>
        /// <param name="elem">The AutomationElement</param>
        /// <returns>The info string by acquiescent keys</returns>
        public static string GetInfoString(AutomationElement elem)
        {
            Dictionary<InfoStringKeys, bool> keyFlags = new Dictionary<InfoStringKeys, bool>();

            keyFlags.Add(InfoStringKeys.Name, true);
            keyFlags.Add(InfoStringKeys.Id, true);
            keyFlags.Add(InfoStringKeys.ClassName, true);
            keyFlags.Add(InfoStringKeys.Type, true);

            // Point (-1,-1) and level 0 make sure neither Point nor Level is written, even if the
            // flags were to include them.
            return GetInfoString(elem, new Point(-1, -1), 0, keyFlags);
        }

        /// <summary>
        /// Get info string of the full path of the AutomationElement
        /// </summary>
        /// <param name="elem">AutomationElement</param>
        /// <param name="keyFlags">InfoStringKeys used to flag the element</param>
        /// <returns>The path</returns>
        public static string GetInfoStringFullPath(AutomationElement elem, Dictionary<InfoStringKeys, bool> keyFlags)
        {            
            //Declare and clear tempString
            string strResult = string.Empty;

            try
            {
                //Build up the tree view directly referring to the InfoString tempStr
                //Using TreeWalker class
                TreeWalker treeWalker = TreeWalker.ControlViewWalker;

                //Using a while loop going up the elements tree, (build up the tree view).
                while (!(elem == null) && !(elem == AutomationElement.RootElement))
                {
                    // Each node is written with level 1, so Level appears in every segment when
                    // its flag is set.
                    string nodeStr = GetInfoString(elem, new Point(-1, -1), 1, keyFlags);

                    //Add the node info string to the temp string
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        nodeStr += "/";
                    }
                    // Segments are prepended, so the result reads from the top ancestor down to
                    // elem, separated by "/".
                    strResult = strResult.Insert(0, nodeStr);

                    //Get parent element
                    elem = treeWalker.GetParent(elem);
                }
            }
            catch
            {
                // Any failure while walking, for example an element that has disappeared, gives an
                // empty path rather than a partial one.
                strResult = string.Empty;
            }

            return strResult;
        }

        /// <summary>
        /// Get variable name
        /// </summary>
        /// <param name="elem">AutomationElement</param>
        /// <param name="varNameTag">string</param>
        /// <returns>string</returns>
        public static string GetVarName(AutomationElement elem, string varNameTag)
        {
            // ControlType.LocalizedControlType depends on the UI language, so generated names can
            // vary by locale.
            string controlTypeStr = elem.Current.ControlType.LocalizedControlType;
            string automationIdStr = elem.Current.AutomationId;
            string nameStr = elem.Current.Name;
            string classNameStr = elem.Current.ClassName;
            string varName = varNameTag;

            // Tags with no value are replaced by an empty string rather than left in the name.
            if (varNameTag.Contains(VarNameTags.TAG_AUTOMATIONID))
            {
                if (!string.IsNullOrEmpty(automationIdStr))
                {
                    varName = varName.Replace(VarNameTags.TAG_AUTOMATIONID, automationIdStr);
                }
                else
                {
                    varName = varName.Replace(VarNameTags.TAG_AUTOMATIONID, "");
                }
            }

            if (varNameTag.Contains(VarNameTags.TAG_NAME))
            {
                if (!string.IsNullOrEmpty(nameStr))
                {
                    varName = varName.Replace(VarNameTags.TAG_NAME, nameStr);
                }
                else
                {
                    varName = varName.Replace(VarNameTags.TAG_NAME, "");
                }
            }

            if (varNameTag.Contains(VarNameTags.TAG_CLASSNAME))
            {
                if (!string.IsNullOrEmpty(classNameStr))
                {
                    varName = varName.Replace(VarNameTags.TAG_CLASSNAME, classNameStr);
                }
                else
                {
                    varName = varName.Replace(VarNameTags.TAG_CLASSNAME, "");
                }
            }

            if (varNameTag.Contains(VarNameTags.TAG_CONTROLTYPE))
            {
                if (!string.IsNullOrEmpty(controlTypeStr))
                {
                    varName = varName.Replace(VarNameTags.TAG_CONTROLTYPE, controlTypeStr);
                }
                else
                {
                    varName = varName.Replace(VarNameTags.TAG_CONTROLTYPE, "");
                }
            }

            #region Chars Filtering
            // Filter the chars
            varName = FormatVarName(varName);
            // When filtering leaves nothing, the control type is used as it is, without filtering,
            // so it can still contain spaces.
            if (string.IsNullOrEmpty(varName))
            {
                varName = controlTypeStr;
            }
            #endregion
            return varName;
        }

        /// <summary>
        /// Make the name to conform to C# name rule.
        /// </summary>
        /// <param name="varName"></param>
        /// <returns></returns>
        private static string FormatVarName(string varName)
        {
            string outVarName = varName;

            foreach (char c in varName)
            {
                // Only letters and digits are kept; underscores are removed too, and a leading
                // digit is left in place.
                if (!char.IsLetterOrDigit(c))
                {
                    outVarName = outVarName.Replace(c.ToString(), "");
                }
            }

            return outVarName;
        }

        /// <summary>
        /// Code-Gen: get the declaration string of variable name
        /// </summary>
        /// <param name="elem">element</param>
        /// <param name="varNameTag"></param>
        /// <returns></returns>
        public static string GetVarDeclaration(AutomationElement elem, string varNameTag)
        {
            return GetVarName(elem, varNameTag);
        }

        /// <summary>
        /// Code-Gen: get the initialize string of variable name
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="varNameTag"></param>
        /// <returns></returns>
        public static string GetVarInitialize(AutomationElement elem, string varNameTag)
        {
            return GetVarName(elem, varNameTag);
        }

        /// <summary>
        /// IsMatchUI
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public static bool IsMatchUI(AutomationElement elem, UIConditions conditions)
        {
            // Returns true for every element; the conditions argument is never read.
            return elem.Current.ControlType == ControlType.Button ? true : true;
        }
    }
}
