/*
 * Keeps the lookup tables that tie material internal names to library names, physical properties,
 * protein material ids and replacement UI names, filled one XML node at a time. AddInvProtein
 * fills the color-style-to-protein map, and AddPhysicalProp(XmlNode) reads that map when it builds
 * each PhysicalProperty, so protein entries must be added first for properties to get a
 * ProteinName. AddPhysicalPropDuplication records pairs of identical properties:
 * GetUniquePhysicalProperties drops the duplicate side, and GetPhysicalPropertyInternalName
 * redirects it to the source side. GetPhysicalPropertyUIName chains that redirection with the
 * new-name map filled by AddPhysicalPropNewUIName.
 */
namespace Autodesk.Catalyst.Components.Materials.Objects
{
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Materials.Utility;
    using System;
    using System.Collections.Generic;
    using System.Xml;


/// <summary>
    ///the data model of material internal name corresponding to material library name with color id and path name
    /// </summary>
    public class MaterialDictionary
    {
        private Dictionary<string, string> mInvMatFusionMatDictionary; //key:internal material name value:FusionExInvenIndex + backslash + matname
        private Dictionary<string, PhysicalProperty> mInvPhysicalPropDictionary;
        /// <summary>
        /// Values are the ProteinMaterialId attributes added by AddInvProtein, keyed by the
        /// ColorStyleId, both with trailing spaces trimmed.
        /// </summary>
        private Dictionary<string, string> mInvProteinMapDictionary; //key:color id value:
        /// <summary>
        /// Maps a property's internal name (the Source attribute) to the NewName read in
        /// AddPhysicalPropNewUIName; GetPhysicalPropertyUIName prefers this name over DisplayName.
        /// </summary>
        private Dictionary<string, string> mFusionNewDisplayName;
        /// <summary>
        /// Each pair holds the Source internal name as Key and, as Value, the internal name of a
        /// property identical to it; one Source can appear in many pairs.
        /// </summary>
        private List<KeyValuePair<string, string>> mIdenticalPhysicalProperties; //found duplicates
        /// <summary>
        /// Maps a display name to an internal name; the first internal name added for a display
        /// name is kept.
        /// </summary>
        private Dictionary<string, string> mInvPhysicalPropDisplayNameToInternalName = null;

        public MaterialDictionary()
        {
            mInvMatFusionMatDictionary = new Dictionary<string, string>();
            mInvPhysicalPropDictionary = new Dictionary<string, PhysicalProperty>();
            mInvProteinMapDictionary = new Dictionary<string, string>();
            mFusionNewDisplayName = new Dictionary<string, string>();
            mIdenticalPhysicalProperties = new List<KeyValuePair<string, string>>();
            mInvPhysicalPropDisplayNameToInternalName = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the inverse physical property dictionary.
        /// </summary>
        public Dictionary<string, PhysicalProperty> PhysicalPropDictionary
        {
            // Returns the live dictionary, so changes made through it affect every lookup here.
            get { return mInvPhysicalPropDictionary; }
        }

        /// <summary>
        /// Gets the unique physical properties. (with duplicates being removed)
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, PhysicalProperty> GetUniquePhysicalProperties() {
            // With no duplicates recorded, the result is a plain copy, so callers can change it
            // without touching the stored map.
            if (mIdenticalPhysicalProperties.Count == 0)
            {
                return new Dictionary<string, PhysicalProperty>(mInvPhysicalPropDictionary);
            }

            Dictionary<string, PhysicalProperty> retDict = new Dictionary<string, PhysicalProperty>();
            foreach (KeyValuePair<string, PhysicalProperty> entry in mInvPhysicalPropDictionary) {
                bool isDuplicate = false;
                // An entry is dropped when its key is the Value of any pair, while the Key side
                // stays. Example: with pair (A, B) recorded, B is left out and A is returned.
                foreach (KeyValuePair<string, string> duplicate in mIdenticalPhysicalProperties)
                {
                    if (duplicate.Value == entry.Key)
                    {
                        isDuplicate = true;
                        break;
                    }
                }
                if (!isDuplicate)
                {
                    retDict.Add(entry.Key, entry.Value);
                }
            }
            return retDict;
        }

        /// <summary>
        /// Gets the inverse protein dictionary.
        /// </summary>
        public Dictionary<string, string> InvProteinDictionary
        {
            get { return mInvProteinMapDictionary;  }
        }

        /// <summary>
        ///add one item to material dictionary 
        /// </summary>
        public void Add(string key1, string map)
        {
            // Assigning by indexer replaces any earlier value for the same key instead of
            // throwing.
            this.mInvMatFusionMatDictionary[key1] = map;
        }

        public void AddPhysicalProp(string key1, PhysicalProperty map)
        {
            // Same overwrite rule as Add: a repeated key replaces the stored property.
            this.mInvPhysicalPropDictionary[key1] = map;
        }

        public void AddPhysicalPropNameMap(string displayName, string internalName)
        {
            // Duplicate display names are ignored rather than replacing the first mapping.
            if (!mInvPhysicalPropDisplayNameToInternalName.ContainsKey(displayName))
            {
                mInvPhysicalPropDisplayNameToInternalName.Add(displayName, internalName);
            }
        }

        public PhysicalProperty GetPhysicalPropByDisplayName(string displayName)
        {
            string internalName = null;
            // Resolves in two steps, display name to internal name and then internal name to
            // property; a miss at either step gives null.
            if (mInvPhysicalPropDisplayNameToInternalName.TryGetValue(displayName, out internalName))
            {
                PhysicalProperty prop = null;
                if (mInvPhysicalPropDictionary.TryGetValue(internalName, out prop))
                {
                    return prop;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the new UI name of the physical property
        /// </summary>
        /// <param name="node">The node.</param>
        public void AddPhysicalPropNewUIName(XmlNode node)
        {
            // The Source attribute names the property that the new UI name applies to.
            XmlAttribute PropInternalName = MaterialUtility.FindXmlAttr(node, "Source");
            String internalName = PropInternalName.Value;
            XmlNode nameNode = MaterialUtility.LookupLanguageId(node, MaterialUtility.GetAppLocalID(), "Name", true);
            if (nameNode != null)
            {
                XmlAttribute newName = MaterialUtility.FindXmlAttr(nameNode, "NewName");
                if(newName != null)
                {
                    // Dictionary.Add throws if the same Source internal name gets a second new
                    // name.
                    this.mFusionNewDisplayName.Add(internalName, newName.Value);
                }
            }
        }

        public void AddPhysicalPropDuplication(XmlNode node)
        {
            XmlAttribute PropInternalName = MaterialUtility.FindXmlAttr(node, "Source");
            String internalName = PropInternalName.Value;

            // Every child with non-empty text yields one pair, so a Source can list several
            // identical properties.
            foreach (XmlNode innerNode in node.ChildNodes)
            {
                if (String.IsNullOrEmpty(innerNode.InnerText))
                    continue;
                mIdenticalPhysicalProperties.Add(new KeyValuePair<string, string>(internalName, innerNode.InnerText));
            }
        }

        /// <summary>
        ///add one physical property read from an xml node to the dictionary
        /// </summary>
        public PhysicalProperty AddPhysicalProp(XmlNode node)
        {
            XmlNode displayName = MaterialUtility.LookupLanguageId(node, MaterialUtility.GetAppLocalID(), "Name", true);

            // A node without a Name node for the locale produces no property and returns null.
            if ((displayName != null) && (displayName.InnerText != null))
            {
                XmlNode substyle = MaterialUtility.LookupChildNode(node, "SubStyle");
                String substyelvalue = substyle.InnerText;
                string StyleInternalName = Materials.Properties.Resource.IDS_DEFAULT_INT_NAME;
                string StylePrefix = "1:";
                // The default-material sub-style keeps the default internal name from resources.
                // Any other value is prefixed with "1:" and resolved through the library, so
                // "Steel" is looked up as "1:Steel" and the found definition's InternalName is
                // used.
                if (!substyelvalue.Equals(Materials.Properties.Resource.IDS_DEFAULT_MATERIAL))
                {
                    substyelvalue = StylePrefix + substyelvalue;
                    MaterialDefinition matStyle = MaterialLibrary.Instance.MaterialDefinitions.Find(substyelvalue);
                    StyleInternalName = matStyle.InternalName;
                }
                PhysicalProperty newProp = new PhysicalProperty(displayName.InnerText, StyleInternalName);
                newProp.EditFlag = MaterialUtility.LookUpEditFlagValue(node);
                newProp.Density = MaterialUtility.LookUpDensityValue(node);
                newProp.YoungsModulus = MaterialUtility.LookUpYoungsModulusValue(node);
                newProp.PoissonRatio = MaterialUtility.LookUpPoissonsRatioValue(node);
                newProp.YieldStrength = MaterialUtility.LookUpYieldStrengthValue(node);
                newProp.UltimateTensileStrength = MaterialUtility.LookUpUltimateTensileStrengthValue(node);
                newProp.ThermalConductivity = MaterialUtility.LookUpThermalConductivityValue(node);
                newProp.LinearExpansion = MaterialUtility.LookUpLinearExpansionValue(node);
                newProp.SpecificHeat = MaterialUtility.LookUpSpecificHeatValue(node);
                newProp.WeldmentMaterial = MaterialUtility.LookUpWeldmentMaterialValue(node);

                //mStyleProteinMaterialID
                if (!ProteinMaterial.Disabled)
                {
                    string proteinname = string.Empty;
                    // TryGetValue sets proteinname to null when the style has no entry, so in that
                    // case ProteinName is null rather than empty.
                    this.mInvProteinMapDictionary.TryGetValue(StyleInternalName, out proteinname);
                    newProp.ProteinName = proteinname;
                }

                XmlAttribute matInternalName = MaterialUtility.FindXmlAttr(node, "InternalName");

                // Carriage returns, line feeds and spaces are trimmed from both ends of the key,
                // and an existing entry with that key is replaced.
                mInvPhysicalPropDictionary[matInternalName.Value.Trim('\r', '\n', ' ')] = newProp;

                return newProp;
            }

            return null;
        }


        public void AddInvProtein(XmlNode node)
        {
            string key = null, value = null;
            // Nodes missing either attribute are skipped. Only trailing spaces are trimmed, and
            // Dictionary.Add throws on a repeated ColorStyleId.
            if ( node.Attributes["ColorStyleId"] != null && node.Attributes["ProteinMaterialId"] != null )
            {
                key = node.Attributes["ColorStyleId"].Value;
                value = node.Attributes["ProteinMaterialId"].Value;
                mInvProteinMapDictionary.Add(key.TrimEnd(' '), value.TrimEnd(' '));
            }
        }

        public string FindFreewayName(string invName)
        {
            // An empty name returns null before the scan. Otherwise the result is the stored value
            // for an exact, case-sensitive key match, or null if there is none.
            if (invName.Length < 1)
            {
                return null;
            }

            foreach (var matPair in this.mInvMatFusionMatDictionary)
            {
                if (matPair.Key == invName)
                {
                    return matPair.Value;
                }
            }

            return null;
        }

        public string GetPhysicalPropertyInternalName(PhysicalProperty prop) {
            string IName = null;
            // There is no break, so when several properties share the display name the last one
            // enumerated wins; no match leaves null.
            foreach ( KeyValuePair<string, PhysicalProperty> KP in mInvPhysicalPropDictionary )
            {
                if (KP.Value.DisplayName == prop.DisplayName)
                {
                    IName = KP.Key;
                }
            }
            // If the found name is recorded as a duplicate, it is replaced with that pair's Source
            // name. Example: a prop stored under B, with pair (A, B) recorded, returns A.
            foreach (KeyValuePair<string, string> duplicate in mIdenticalPhysicalProperties)
            {
                if (duplicate.Value == IName)
                {
                    IName = duplicate.Key;
                }
            }
            return IName;
        }

        public string GetPhysicalPropertyUIName(PhysicalProperty prop)
        {
            // A null property gives an empty string instead of a name.
            if (prop == null)
                return "";

            string internalName = GetPhysicalPropertyInternalName(prop);

            string propName = prop.DisplayName;

            if ((internalName!=null) && !String.IsNullOrEmpty(internalName))
            {
                string newName = null;
                // The new UI name is looked up under the resolved name, so a duplicate picks up
                // its Source's new name; without one, the stored DisplayName is returned.
                if (mFusionNewDisplayName.TryGetValue(internalName, out newName))
                {
                    propName = newName; 
                }
            }
            return propName;
        }
    }

    public enum StyleLocation
    {
        kLocalStyle,
        kGlobalStyle,
        kBoth
    }
}
