/*
 * Keeps one process-wide material library, created by SetApplication and fetched through Instance.
 * It holds the global MaterialDefinitions collection and a MaterialDictionary for a second
 * material set. Creation triggers ReadGlobalMaterials(false), which loads the main global file and
 * then every XML file in the user design-data folder on top of it. It then reads the protein
 * mapping file and the file from GetInventorMaterialFileName into the dictionary. GetItem,
 * GetMaterials, AddItem, DeleteItem and UpdateMaterialItem all work on the collection, which stays
 * null until a global read has started.
 */
using System;
using System.IO;

using Autodesk.Catalyst.Components.Materials.Utility;

namespace Autodesk.Catalyst.Components.Materials.Objects
{
    public class MaterialLibrary
    {
        #region Singleton members
        /// <summary>
        /// The material library instance
        /// </summary>
        private static MaterialLibrary mInstance;

        /// <summary>
        /// The application
        /// </summary>
        private Framework.Objects.Application mApplication;
        #endregion

        #region Data
        #region Member Variables

        // Global material objects
        private MaterialDefinitions mMaterialDefinitions;
        /// <summary>
        /// Set once the first global read has run, whether or not the main file existed.
        /// ReadGlobalMaterials(bool) reads again only when this flag is false or a reread is
        /// forced.
        /// </summary>
        private bool mGlobalMaterialLoaded;

        //Inventor Material dictionary contains information, such as Inventor material display name,
        //inventor material internal name, inventor material substyle
        //Inventor superstyle, duplication, rename and source mapping
        private MaterialDictionary mInventorMaterialsDictionary;
   
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        

        private MaterialLibrary(Framework.Objects.Application appObj)
        {
            // Only the dictionary is created here; the definitions collection is built later by
            // ReadGlobalMaterials(string).
            this.mApplication = appObj;
            mInventorMaterialsDictionary = new MaterialDictionary();
        }
        #endregion
        #endregion

        /// <exclude/>
        public MaterialDefinitions MaterialDefinitions
        {
            get
            {
                return this.mMaterialDefinitions;
            }
        }
        public MaterialDictionary InventorMaterialDictionary
        {
            get
            {
                return mInventorMaterialsDictionary;
            }
        }
        public string FindInInvMatDictionary(string invDispName)
        {
            // Delegates to the dictionary's FindFreewayName with the given display name.
            string freewayName = this.mInventorMaterialsDictionary.FindFreewayName(invDispName);
            return freewayName;
        }
        /// <exclude/>
        public static MaterialLibrary Instance
        {
            get
            {
                // Throws instead of creating an instance, because the constructor needs the
                // application object that only SetApplication supplies.
                if (MaterialLibrary.mInstance == null)
                {
                    throw new System.Exception("You should call SetApplication(application) first.");
                }

                return MaterialLibrary.mInstance;
            }
        }

        /// <exclude/>
        public Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get
            {
                return this.mApplication;
            }
        }

 
        public static void SetApplication(Framework.Objects.Application appObj)
        {
            // Only the first call builds the library and loads materials. Later calls change
            // nothing, even with a different application object.
            if (MaterialLibrary.mInstance == null)
            {
                mInstance = new MaterialLibrary(appObj);

                mInstance.ReadGlobalMaterials(false);
            }

            return;
        }

  
        public bool ReadLocalMaterials(Framework.Objects.Document docObj)
        {
            throw (new System.Exception("currently, we have not supported yet!"));
        }

 
        public bool ReadGlobalMaterials(string strMatrialFileFullPath)
        {
            // The collection is replaced before the file check. Every call, including a forced
            // reread, therefore drops all definitions loaded or added earlier, and a missing file
            // leaves an empty but non-null collection.
            mMaterialDefinitions = new MaterialDefinitions("com.autodesk.novastar.internal_root", StyleLocation.kGlobalStyle);

            if (!File.Exists(strMatrialFileFullPath))
            {
                return false;
            }
            System.Xml.XmlNode nodeColor;
            // A file that exists but is rejected by LoadGlobalMaterials for this root name and
            // version gives null, which becomes an exception instead of a false result.
            nodeColor = MaterialUtility.LoadGlobalMaterials(strMatrialFileFullPath, Flags.ColorKeyWords, Flags.VersionNum);            
            if (nodeColor == null)
            {
                throw new System.Exception(" Invalid Material file: "+ strMatrialFileFullPath);
            }
            this.mMaterialDefinitions.ParseXML(nodeColor, false);

            // Per-user files are loaded after the main file, so a user file whose Style shares an
            // InternalName with a global one replaces it through Add.
            this.UpdateGlobalMatrials();            
            return true;
        }

        public void ReadInventorMaterials(string strInvMatFileFullPath)
        {
            // A missing file is skipped silently, while a present but invalid one throws.
            if (File.Exists(strInvMatFileFullPath))
            {
                System.Xml.XmlNode nodeColor;
                nodeColor = MaterialUtility.LoadGlobalMaterials(strInvMatFileFullPath, Flags.InventorMaterialKeyWord, Flags.InventorMaterialVersionNum);
                if (nodeColor == null)
                {
                    throw new System.Exception(" Invalid Material file: " + strInvMatFileFullPath);
                }

                this.ParseInventorXML(nodeColor, false);
            }
        }

        internal bool ParseInventorXML(System.Xml.XmlNode xmlnode, bool bLocal)
        {
  
            for (System.Xml.XmlNode child = xmlnode.FirstChild; null != child; child = child.NextSibling)
            {
                // Revision nodes carry duplication and rename records and are handled separately.
                // Every other child, Style or not, is passed to AddPhysicalProp first.
                if (child.Name == Flags.FLAG_FUSIONREVISION)
                {
                    ParseInventorXMLRevision(child);
                }
                else
                {
                    Autodesk.Catalyst.Components.Interfaces.Core.PhysicalProperty physicalPropObj = mInventorMaterialsDictionary.AddPhysicalProp(child);

                    //<Style ... InternalName="com.autodesk.inventor.distribHoseStyle.metallicHoseMaterial">
                    //   <SubStyle>com.autodesk.inventor.distribHoseStyle.distribHoseMaterialStyle</SubStyle>
                    //   <Name>Metallic Hose</Name>
                    //</Style>

                    if (child.Name == Flags.FLAG_STYLE)
                    {
                        System.Xml.XmlNode grandChild = child.FirstChild;
                        string invMatSubstyle = null;
                        string invMatName = null;
                        for (; null != grandChild; grandChild = grandChild.NextSibling)
                        {
                            // Each SubStyle or Name element must have a text child, because
                            // FirstChild.Value is read without a null check.
                            if (grandChild.Name == Flags.FLAG_SUBSTYLE)
                            {
                                //SubStyle
                                invMatSubstyle = grandChild.FirstChild.Value;
                            }

                            if (grandChild.Name == Flags.FLAG_NAME)
                            {
                                //Name
                                invMatName = grandChild.FirstChild.Value;
                            }

                            // This check sits inside the grandchild loop. The pair is registered
                            // on the grandchild where the second of SubStyle and Name is found,
                            // and again for each grandchild after it. A Style lacking either one
                            // is never registered.
                            if (invMatSubstyle != null && invMatName != null)
                            {
                                this.mInventorMaterialsDictionary.Add(invMatName, invMatSubstyle);

                                if (physicalPropObj != null)
                                {
                                    // Links the physical property that AddPhysicalProp returned
                                    // for this same Style to the material name, through the
                                    // property's internal name.
                                    string propInternalName = mInventorMaterialsDictionary.GetPhysicalPropertyInternalName(physicalPropObj);
                                    mInventorMaterialsDictionary.AddPhysicalPropNameMap(invMatName, propInternalName);
                                }
                            }
                        }
                    }
                }
            }
            // Returns true in every case.
            return true;
        }
        internal void ParseInventorXMLRevision(System.Xml.XmlNode xmlNode)
        {
            // Only Duplication and Rename children are forwarded to the dictionary; other children
            // are ignored.
            for (System.Xml.XmlNode child = xmlNode.FirstChild; null != child; child = child.NextSibling)
            {
                if (child.Name == Flags.FLAG_DUPLICATION)
                {
                    mInventorMaterialsDictionary.AddPhysicalPropDuplication(child);
                }
                else if (child.Name == Flags.FLAG_RENAME)
                {
                    mInventorMaterialsDictionary.AddPhysicalPropNewUIName(child);
                }
            }
        }

        public void ReadProteinMappingMaterials(string strFileFullPath)
        {
            if (File.Exists(strFileFullPath))
            {
                System.Xml.XmlNode nodeColor;
                // The mapping file is checked against the same root name and version as the main
                // global file.
                nodeColor = MaterialUtility.LoadGlobalMaterials(strFileFullPath, Flags.ProteinMappingKeyWord, Flags.ProteinMappingVersionNum);
                if (nodeColor == null)
                {
                    throw new System.Exception(" Invalid Material file: " + strFileFullPath);
                }

                this.ParseProteinMappingXML(nodeColor, false);
            }
        }
        //<Style ColorStyleId = "com.autodesk.inventor.styles.1_Autodesk_Generic"
        //ProteinMaterialId="1_Autodesk_Generic" />

        internal bool ParseProteinMappingXML(System.Xml.XmlNode xmlnode, bool bLocal)
        {
            for (System.Xml.XmlNode child = xmlnode.FirstChild; null != child; child = child.NextSibling)
            {
                // Children other than Style are ignored, and the method returns true in every
                // case.
                if (child.Name == Flags.FLAG_STYLE)
                {
                    mInventorMaterialsDictionary.AddInvProtein(child);
                }
            }

            return true;
        }

 
        public bool ReadGlobalMaterials(bool bForceRead)
        {
            // With bForceRead false this runs once per library. True is returned whichever branch
            // runs, and the inner read's result is dropped.
            if (!mGlobalMaterialLoaded || bForceRead)
            {
                mApplication.Heartbeat();
               
                ReadGlobalMaterials(MaterialUtility.GetAllUserFloderPath());

                // The flag is set before the mapping and material-dictionary reads, so if either
                // read throws, later non-forced calls will not retry them.
                mGlobalMaterialLoaded = true;

                //read inventor material style in
                ReadProteinMappingMaterials(MaterialUtility.GetProteinMappingMaterialFileName());
                ReadInventorMaterials(MaterialUtility.GetInventorMaterialFileName());
            }
            return true;
        }

 
        public long UpdateGlobalMatrials()
        {
            // Search in Search paths
            System.String[] fileEntries = Directory.GetFiles(MaterialUtility.GetAllUserDesignDataFloderPath(), "*.xml");

            // Directory.GetFiles with a pattern searches only the top folder. An exception from
            // one malformed file ends the loop and leaves earlier files loaded. Returns 0 in every
            // case.
            foreach (string file in fileEntries)
            {
                System.IO.FileInfo m_tempMaterial = new System.IO.FileInfo(file);
                LoadGlobalMaterial(file);
            }

            return 0;
        }

        public System.Xml.XmlNode LoadGlobalMaterial(string file)
        {
            System.Xml.XmlDocument m_doc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities that the file references are not
            // fetched.
            m_doc.XmlResolver = null;
            m_doc.Load(file);
            if( m_doc == null)
            {
                return null;                
            }

            // Picks the root element named Colors; a different root gives null here, which
            // LoadStyle then rejects.
            System.Xml.XmlNode nodeColor = m_doc.SelectSingleNode(Flags.ColorKeyWords);  
            System.Xml.XmlNode nodeStyle;
            nodeStyle = LoadStyle(nodeColor);
            if (nodeStyle == null )
            {
                return null;
            }

            MaterialDefinition m_tempMat = new MaterialDefinition();
            // The definition is parsed with bLocal true, and FullPath is assigned after ParseXML,
            // so the file's own path replaces anything that parsing set.
            m_tempMat.ParseXML(nodeStyle, true);
            m_tempMat.FullPath = file;
            // Add needs the collection built by ReadGlobalMaterials(string); an equal InternalName
            // overwrites the existing entry.
            mMaterialDefinitions.Add(m_tempMat);

            return nodeColor;
        }

        /// <exclude/>
        public System.Xml.XmlNode LoadStyle(System.Xml.XmlNode nodeColor)
        {
            // Accepts only a node whose single child is a Style element. A null node, no children,
            // a comment next to Style, or a differently named child all return null.
            if (nodeColor != null && nodeColor.HasChildNodes)
            {
                if (nodeColor.ChildNodes.Count == 1)
                {
                    if (nodeColor.ChildNodes.Item(0).Name == Flags.StyleKeyWord)
                        return nodeColor.ChildNodes.Item(0);
                }
            }
            return null;
        }

        public string GetAttribute(System.Xml.XmlNode nodeStyle, string strAtt)
        {
            // Matches attribute names exactly and returns the first match's value, or an empty
            // string when none matches.
            if (nodeStyle.Attributes.Count > 0)
            {
                int iter = 0;
                while (iter < nodeStyle.Attributes.Count)
                {
                    System.Xml.XmlNode nodeAtt = nodeStyle.Attributes.Item(iter++);
                    if (nodeAtt.Name == strAtt)
                        return nodeAtt.Value;
                }
            }
            return "";
        }

 
        public MaterialDefinition GetItem(string strInternalName, bool bCopyData)
        {
            MaterialDefinition ptrMat = null;

            // A collection that has not been built yet is treated as not found.
            if (mMaterialDefinitions != null)
                ptrMat = mMaterialDefinitions.Find(strInternalName);

            if (ptrMat == null)
                return null;

            // With bCopyData the caller gets a new object from the copy constructor. Otherwise the
            // caller gets the stored instance itself, so edits to it change the library's entry.
            if (bCopyData)
            {
                MaterialDefinition returnMat = new MaterialDefinition(ptrMat, true);
                return returnMat;
            }
            else
                return ptrMat;

        }

 
        public int GetMaterials(string strCategoryInternalName, ref System.Collections.Generic.List<MaterialDefinition> lstMaterials, bool bCopyData)
        {
            // Appends to the caller's list without clearing it and returns the list's total count.
            // For example, a list already holding 2 items plus 3 matching materials returns 5. The
            // collection must already exist, because it is not null-checked.
            foreach ( MaterialDefinition itor in mMaterialDefinitions)
            {
                if( itor.Category == strCategoryInternalName )
                {
                    if( bCopyData)
                    {
                        MaterialDefinition newMat = (MaterialDefinition)( itor.Clone() );
                        lstMaterials.Add(newMat);
                    }
                    else
                    {
                        lstMaterials.Add(itor);                        
                    }
                }
            }
            return lstMaterials.Count;
        }

 
        public bool AddItem(string strInternalName, MaterialDefinition mat)
        {
            if (strInternalName.Length < 1)
            {
                throw new System.Exception("Currently, we do not support delete all!");
            }

            if (mMaterialDefinitions == null)
            {
                return false;
            }
            

            // The existence check uses strInternalName, but Add stores mat under mat.InternalName.
            // When the two differ, an entry already stored under mat.InternalName is overwritten
            // and true is still returned.
            MaterialDefinition ptrMat = mMaterialDefinitions.Find(strInternalName);
            if (ptrMat == null)
            {
                mMaterialDefinitions.Add(mat);
                return true;
            }

            return false;

        }

 
        public MaterialDefinition DeleteItem(string strInternalName, bool bLocal)
        {
            if (strInternalName.Length < 1)
            {
                throw new System.Exception("Currently, we do not support delete all!");
            }

            if (mMaterialDefinitions == null)
            {
                return null;
            }
            

            MaterialDefinition ptrMat = mMaterialDefinitions.Find(strInternalName);
            if (ptrMat != null)
            {
                mMaterialDefinitions.Remove(ptrMat);
            }

            // Returns the removed instance so the caller can keep it, or null when nothing
            // matched.
            return ptrMat;
        }
        
 
        public bool UpdateMaterialItem(string strInternalName, MaterialDefinition mat)
        {
            if (strInternalName.Length < 1)
                return false;

            if (mMaterialDefinitions == null)
                return false;

            MaterialDefinition ptrMat = mMaterialDefinitions.Find(strInternalName);
            if (ptrMat == null)
            {
                return false;
            }

            // An equal definition, by IsEqualTo with true, is left untouched and reported as
            // false. True means the stored definition was updated in place through Update.
            if (ptrMat.IsEqualTo(mat, true))
            {
                return false;
            }
            else
                ptrMat.Update(true, mat);

            return true;
        }

        public string FindProteinIdFromInventorName(string inventorName)
        {
            // Tries the exact key first, then the name with a 1: prefix. For example, Steel is
            // retried as 1:Steel, while a name already starting with 1: gets no second try.
            System.Collections.Generic.Dictionary<string, string> dict = mInventorMaterialsDictionary.InvProteinDictionary;
            //perfect match
            if (dict.ContainsKey(inventorName))
                return dict[inventorName];

            //common case
            string commonCaseName = "1:";
            if (!inventorName.StartsWith(commonCaseName))
            {
                string formattedName = commonCaseName + inventorName;
                if (dict.ContainsKey(formattedName))
                    return dict[formattedName];
            }
     
            // An empty string, not null, signals that no mapping was found.
            return string.Empty;
        }
        private bool ParseXMLMaterials(string strXML)
        {
            return true;
        }
    }
}
