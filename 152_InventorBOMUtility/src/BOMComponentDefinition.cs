using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace InventorBOMUtility
{
    /// ****************************************************************
    /// Class BOMComponentDefinition
    /// BOM component definition information.
    /// ****************************************************************
    public class BOMComponentDefinition {
        #region FMTID

        /// <summary>
        /// These are the property set ids passed to the PropertySets indexer. They match the ids
        /// listed on the enums below.
        /// </summary>
        private const String FMTID_SummaryInformation_RegGUID           = "F29F85E0-4FF9-1068-AB91-08002B27B3D9";
        private const String FMTID_DocumentSummaryInformation_RegGUID   = "D5CDD502-2E9C-101B-9397-08002B2CF9AE";
        private const String FMTID_DesignTrackingProperties_RegGUID     = "32853F0F-3444-11d1-9E93-0060B03C1CA6";
        private const String FMTID_UserDefinedProperties_RegGUID        = "D5CDD505-2E9C-101B-9397-08002B2CF9AE";

        #endregion

        #region Data Members

        private String m_key;
        private BOMComponentType m_componentType;
        private String m_internalName;
        private String m_displayName;
        private String m_baseUOM;
        private double m_baseQuantity;
        private Inventor.BOMStructureEnum m_BOMStructure;
        private Int64 m_id;         // BOM component definition database ID.
        private List<ComponentDefinitionInfo> m_componentDefInfoArray;
        private int m_savedAtInventorRelease;
        private Int64 m_fileIterationId;        // File iteration Id.

        #endregion Data Members

        #region Static

        // This is a list of all BOMComponentDefinition objects in the assembly
        static private Dictionary<String, BOMComponentDefinition> m_componentKeyToBOMComponentDef = new Dictionary<String, BOMComponentDefinition>();

        #endregion Static

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document"></param>
        public BOMComponentDefinition(Inventor.ApprenticeServerDocument document) {
            // Initialize
            Init();

            // PopulateDoc runs first to set the key and the release number. The component type
            // must be set before PopulatePartAsm, which acts only on parts and assemblies. Any
            // other document type stays enumUndefined, so PopulatePartAsm reads nothing and
            // IsDataGood is false.
            PopulateDoc(document);
            Inventor.DocumentTypeEnum docType = document.DocumentType;
            if (Inventor.DocumentTypeEnum.kAssemblyDocumentObject == docType) {
                m_componentType = BOMComponentType.enumAssembly;
            }
            else if (Inventor.DocumentTypeEnum.kPartDocumentObject == docType) {
                m_componentType = BOMComponentType.enumPart;
            }

            PopulatePartAsm(document);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="virtualCompDef"></param>
        public BOMComponentDefinition(Inventor.VirtualComponentDefinition virtualCompDef) {
            // Initialize
            Init();

            m_componentType = BOMComponentType.enumVirtualComponent;

            PopulateVirtual(virtualCompDef);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A null virtual definition returns null and caches nothing. Otherwise each key is built
        /// once and later calls return the cached instance.
        /// </summary>
        public static BOMComponentDefinition GetComponentDefinition(Inventor.VirtualComponentDefinition virtualCompDef) {
            BOMComponentDefinition componentDefinition = null;
            if (null != virtualCompDef) {
                string key = GenericUtil.GetBOMComponentKey(virtualCompDef);
                if (m_componentKeyToBOMComponentDef.ContainsKey(key)) {
                    componentDefinition = m_componentKeyToBOMComponentDef[key];
                }
                else {
                    componentDefinition = new BOMComponentDefinition(virtualCompDef);
                    m_componentKeyToBOMComponentDef.Add(key, componentDefinition);
                }
            }
            return componentDefinition;
        }

        /// <summary>
        /// Look up the document type in the component key to BOMComponentDefinition cache:
        /// m_componentKeyToBOMComponentDef.If one is not found then a new entry is created.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static BOMComponentDefinition GetComponentDefinition(Inventor.ApprenticeServerDocument document)
        {
            // The first call for a key reads the whole file. Later calls return that same
            // instance, even if the file has changed since, until ReleaseCollections is called.
            String key = GenericUtil.GetBOMComponentKey(document);
            BOMComponentDefinition componentDefinition = null;
            if (m_componentKeyToBOMComponentDef.ContainsKey(key) == false) {
                componentDefinition = new BOMComponentDefinition(document);
                m_componentKeyToBOMComponentDef.Add(key, componentDefinition);
            }
            else {
                componentDefinition = m_componentKeyToBOMComponentDef[key];
            }
            return componentDefinition;
        }

        /// <summary>
        /// Look up the document type in the component key to BOMComponentDefinition cache:
        /// m_componentKeyToBOMComponentDef.If one is not found then a new entry is created.
        /// </summary>
        /// <param name="componentdef"></param>
        /// <returns></returns>
        public static BOMComponentDefinition GetComponentDefinition(Inventor.ComponentDefinition componentdef) {
            BOMComponentDefinition compDef = null;
            if (null != componentdef) {
                // Virtual components have no document of their own, so they are cached by the
                // virtual definition's key. Every other definition is cached by its owning
                // document.
                Inventor.ObjectTypeEnum eType = componentdef.Type;
                if (Inventor.ObjectTypeEnum.kVirtualComponentDefinitionObject == eType) {
                    Inventor.VirtualComponentDefinition virtualCompDef = componentdef as Inventor.VirtualComponentDefinition;
                    compDef = GetComponentDefinition(virtualCompDef);
                    if (null != virtualCompDef) {
                        // The cached definition stores no reference to this wrapper, so it is
                        // released once the lookup returns.
                        Marshal.ReleaseComObject(virtualCompDef);
                        virtualCompDef = null;
                    }
                }
                else {
                    Inventor.ApprenticeServerDocument doc = componentdef.Document as Inventor.ApprenticeServerDocument;
                    compDef = GetComponentDefinition(doc);
                    if (null != doc) {
                        Marshal.ReleaseComObject(doc);
                        doc = null;
                    }
                }
            }
            return compDef;
        }

        /// <summary>
        /// Releases the collections explicitly.
        /// </summary>
        public static void ReleaseCollections() {
            // The cache is a static Dictionary with no locking, so lookups and this call must come
            // from one thread at a time. After clearing, the next lookup for a file reads it
            // again.
            m_componentKeyToBOMComponentDef.Clear();
        }

        #endregion Methods

        #region BOMComponentDefinition Object Setup Methods

        /// <summary>
        /// Initializes the data members.
        /// </summary>
        private void Init()
        {
            // A value of -1 means no file iteration or database ID has been assigned yet. Callers
            // set these later through the properties.
            m_fileIterationId = -1;
            m_internalName = String.Empty;
            m_displayName = String.Empty;
            m_componentType = BOMComponentType.enumUndefined;
            // These defaults remain for files saved before release 10, for factories and for
            // unrecognized quantity types.
            m_baseUOM = "Each";     // Default UOM is "Each"
            m_baseQuantity = 1.0;    // Default base quantity
            m_id = -1;     // Must initialize 
            m_BOMStructure = Inventor.BOMStructureEnum.kNormalBOMStructure;
            m_savedAtInventorRelease = 0;
            m_componentDefInfoArray = new List<ComponentDefinitionInfo>();
        }

        /// <summary>
        /// This method will populate the part or assembly.
        /// </summary>
        /// <param name="document"> This parameter passed the open document for the part or assembly.</param>
        private void PopulatePartAsm(Inventor.ApprenticeServerDocument document)
        {
            // Get this component's parent component definition.
            if (IsAssembly || IsPart) {
                // The values needed are copied into fields, so the component definition is
                // released right after use.
                Inventor.ComponentDefinition compDef = document.ComponentDefinition;
                PopulateCompDef(compDef);

                // Release COM.
                if (null != compDef) {
                    Marshal.ReleaseComObject(compDef);
                    compDef = null;
                }

                // Add Document Properties
                AddCompDefInfo(document);
            }
        }

        /// <summary>
        /// PopulateVirtual fills in the information for a virtual part or assembly.
        /// </summary>
        /// <param name="virtualCompDef">
        /// The virtual component definition.
        /// </param>
        private void PopulateVirtual(Inventor.VirtualComponentDefinition virtualCompDef)
        {
            // Get the associated document
            Inventor.ApprenticeServerDocument doc = virtualCompDef.Document as Inventor.ApprenticeServerDocument;
            // Populate the document
            PopulateDoc(doc);

            // Ge the display name
            m_internalName = virtualCompDef._PropertySetsId;
            // Append the _PropertySetsId 
            m_key += m_internalName;
            // Make the key all lower case
            m_key = m_key.ToLower();

            // Get the BOM structure
            m_BOMStructure = virtualCompDef.BOMStructure;

            // Populate the component definition
            // Get the component definition
            Inventor.ComponentDefinition compDef = virtualCompDef as Inventor.ComponentDefinition;
            // PopulateDoc must run before this call, because PopulateCompDef reads the release
            // number it sets. If the file is older than release 10, the BOM structure read from
            // the virtual definition just above stays in place. For virtual components IsPart and
            // IsAssembly are both false, so the factory check is skipped.
            PopulateCompDef(compDef);

            // Populate the document properties
            AddCompDefInfo(virtualCompDef);

            // The display name is read last, so the fallback below gets the full key. That key is
            // the lowercased file name plus the property set id.
            try {
                // Replace virtual component's value for m_displayName if possible.
                m_displayName = virtualCompDef.DisplayName;
            }
            catch {
                // If the virtual component has no readable display name, the lowercased key is
                // shown instead.
                m_displayName = m_key;
            }
            finally {
                // Release the COM object
                if (null != doc) {
                    Marshal.ReleaseComObject(doc);
                    doc = null;
                }

                if (null != compDef) {
                    Marshal.ReleaseComObject(compDef);
                    compDef = null;
                }
            }
        }

        /// <summary>
        /// This method will populate the document data member.
        /// </summary>
        /// <param name="document"> Open document. </param>
        private void PopulateDoc(Inventor.ApprenticeServerDocument document)
        {
            m_internalName = document.InternalName;
            m_displayName = document.DisplayName;
            if (m_displayName.Length == 0) {
                m_displayName = String.Empty;
            }
            // Lowercasing makes paths that differ only in case map to the same key.
            m_key = document.FullFileName.ToLower();
            // Only the major release is kept, and it is compared against 10 in PopulateCompDef.
            m_savedAtInventorRelease = document.SoftwareVersionSaved.Major;
        }

        /// <summary>
        /// This method will populate the component definition data member of
        /// the BOMComponentDef.
        /// </summary>
        /// <param name="compDef"></param>
        private void PopulateCompDef(Inventor.ComponentDefinition compDef) {
            // Files whose last save was before release 10 keep the Init defaults here: normal BOM
            // structure, base quantity 1.0 and "Each". This relies on PopulateDoc having already
            // set the release number.
            if (10 > LastSaveReleaseNumber) {
                return;
            }
            m_BOMStructure = compDef.BOMStructure;

            // Is it an iPart/iAssembly factory?
            bool isFactory = false;
            if (IsPart) {
                Inventor.PartComponentDefinition partCompDef = compDef as Inventor.PartComponentDefinition;
                if (null != partCompDef) {
                    isFactory = partCompDef.IsiPartFactory;
                }
            }
            else if (IsAssembly) {
                Inventor.AssemblyComponentDefinition asmCompDef = compDef as Inventor.AssemblyComponentDefinition;
                if (null != asmCompDef) {
                    isFactory = asmCompDef.IsiAssemblyFactory;
                }
            }
            // For iPart or iAssembly factories the BOM structure has already been read, but
            // quantity and unit keep their defaults.
            if (isFactory) { // Ignore iFactories
                return;
            }

            // Inventor likes to return an expression for the quantity, however
            // the quantity may not be set as an expression, so get the base quantity.
            Inventor.BOMQuantityTypeEnum quantityType;
            // When quantityType is neither each nor parameter, the unit keeps its previous value,
            // which is "Each" unless it was set elsewhere.
            m_baseQuantity = compDef.BOMQuantity.GetEvaluatedBaseQuantity(out quantityType);
            if (Inventor.BOMQuantityTypeEnum.kEachBOMQuantity == quantityType) {
                m_baseUOM = "Each";
            }
            else if (Inventor.BOMQuantityTypeEnum.kParameterBOMQuantity == quantityType) {
                m_baseUOM = compDef.BOMQuantity.BaseUnits;
            }
        }

        /// <summary>
        /// This method will add the component definition information values readable in Inventor.
        /// </summary>
        /// <param name="document">Open document.</param>
        private void AddCompDefInfo(Inventor.ApprenticeServerDocument document) {
            if (null != document) {
                // All property values are read into the list before the property sets collection
                // is released.
                Inventor.PropertySets propertySets = document.PropertySets;
                if (null != propertySets) {
                    AddCompDefInfo(propertySets);
                    
                    // Release COM.
                    Marshal.ReleaseComObject(propertySets);
                    propertySets = null;
                }
            }
        }

        /// <summary>
        /// This method will add the component definition information values readable in Inventor.
        /// </summary>
        /// <param name="virtualCompDef">A virtual component definition.</param> 
        private void AddCompDefInfo(Inventor.VirtualComponentDefinition virtualCompDef) {
            if (null != virtualCompDef) {
                Inventor.PropertySets propertySets = virtualCompDef.PropertySets;
                if (null != propertySets) {
                    Inventor.PropertySets ps2 = propertySets;
                    AddCompDefInfo(ps2);
                    
                    // Release COM.
                    Marshal.ReleaseComObject(propertySets);
                    propertySets = null;
                }
            }
        }

        /// <summary>
        /// This method will add the component definition information values readable in Inventor.
        /// </summary>
        /// <param name="propertySets">A set of properties.</param>  
        private void AddCompDefInfo(Inventor.PropertySets propertySets) {
            // ********************************************************
            // Summary Information
            Inventor.PropertySet propertySet = propertySets[FMTID_SummaryInformation_RegGUID];
            // A property set that the document does not have is skipped, and so are all of its
            // entries.
            if (null != propertySet) {
                // Each property id is passed twice, as an int for lookup and as a string that is
                // stored as the id. The two must stay identical, for example 4 and "4" for Author.
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 4, "Author", "4");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 6, "Comments", "6");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 5, "KeyWords", "5");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 9, "Revision", "9");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 3, "Subject", "3");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumSummaryInformation, 2, "Title", "2");
            }

            // ********************************************************
            // Document Summary Information
            propertySet = propertySets[FMTID_DocumentSummaryInformation_RegGUID];
            if (null != propertySet) {
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDocumentSummaryInformation, 2, "Category", "2");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDocumentSummaryInformation, 15, "Company", "15");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDocumentSummaryInformation, 14, "Manager", "14");
            }

            // ********************************************************
            // Design Tracking Properties
            propertySet = propertySets[FMTID_DesignTrackingProperties_RegGUID];
            if (null != propertySet) {
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 43, "Authority", "43");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 9, "Cost Center", "9");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 4, "Creation Time", "4");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 29, "Description", "29");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 41, "Designer", "41");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 42, "Engineer", "42");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 36, "Cost", "36");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 5, "Part Number", "5");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 7, "Project", "7");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 30, "Vendor", "30");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 10, "Checked By", "10");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 11, "Date Checked", "11");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 40, "Design Status", "40");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 12, "Engr Approved By", "12");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 13, "Engr Date Approved", "13");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 34, "Mfg Approved By", "34");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 35, "Mfg Date Approved", "35");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 17, "User Status", "17");
                AddCompDefInfo(propertySet, PropertySetIdEnum.enumDesignTrackingProperties, 20, "Material", "20");

                // Part number is forced to an empty string so there will be no error messages.
                Object partNumber = GetPropertyValue(propertySet, 5);
                if (null == partNumber) {
                    partNumber = String.Empty;
                }
                m_componentDefInfoArray.Add(new ComponentDefinitionInfo(
                    PropertySetIdEnum.enumDesignTrackingProperties,
                    "EquivalenceValue",
                    "EquivalenceValue",
                    partNumber
                ));
            }

            // ********************************************************
            // User Defined Property
            propertySet = propertySets[FMTID_UserDefinedProperties_RegGUID];
            if (null != propertySet)
            {
                int propertySetCount = propertySet.Count;
                // Custom properties are indexed from 1 through Count. Every one is added without
                // the validity filter, with its name used as both the id and the display name.
                for (int propertyId = 1; propertyId <= propertySetCount; propertyId++) {
                    Inventor.Property property = propertySet[propertyId];
                    m_componentDefInfoArray.Add(new ComponentDefinitionInfo(
                        PropertySetIdEnum.enumUserDefinedProperties,
                        property.Name,
                        property.Name,
                        property.Value
                    ));
                }
            }
        }

        /// <summary>
        /// This method will add the component definition information values readable in Inventor.
        /// </summary>
        /// <param name="propertySet">A set of properties.</param>
        /// <param name="propertySetId">Property set ID enumeration.</param>
        /// <param name="propertyId">Property ID integer.</param>
        /// <param name="propertyDisplayName">Property display name.</param>
        /// <param name="propertyIdString">Property name to retrieve.</param>  
        private void AddCompDefInfo(
            Inventor.PropertySet propertySet,
            PropertySetIdEnum propertySetId,
            int propertyId,
            String propertyDisplayName,
            String propertyIdString
         ) {
            Object propertyValue = GetPropertyValue(propertySet, propertyId);
            if (IsPropertyValueValid(propertyValue)) {
                m_componentDefInfoArray.Add(new ComponentDefinitionInfo(
                    propertySetId,
                    propertyIdString,
                    propertyDisplayName,
                    propertyValue
                ));
            }
        }

        /// <summary>
        /// Bad characters in properties causes an exception when inserting into the DB.
        /// I walk through each character in the string and check its ascii character value
        /// to determine if it is a "bad" character.  I also don't have any use for a value
        /// that is null or an empty string.
        /// </summary>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private bool IsPropertyValueValid(Object propertyValue) {
            // Only null, the empty string and strings holding the rejected control characters are
            // refused. Non-string values such as dates, numbers or booleans always pass.
            bool valid = true;
            if (null == propertyValue) {
                valid = false;
            }
            else if ((null != propertyValue) && (propertyValue is String)) {
                String stringPropertyValue = (propertyValue as String);
                if (String.Empty == stringPropertyValue) {
                    valid = false;
                }
                else {
                    int iStringLength = stringPropertyValue.Length;
                    for (int i = 0; i < iStringLength; i++) {
                        char chPropertyChar = stringPropertyValue[i];
                        int iValue = System.Convert.ToInt32(chPropertyChar);
                        if (0 < iValue && 9 > iValue) {
                            valid = false;
                            break;
                        }
                        else if (10 < iValue && 13 > iValue) {
                            valid = false;
                            break;
                        }
                        else if (13 < iValue && 32 > iValue) {
                            valid = false;
                            break;
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Get a property value.
        /// </summary>
        /// <param name="propertySet"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        private Object GetPropertyValue(Inventor.PropertySet propertySet, int propertyId) {
            Inventor.Property comDefProperty = propertySet.get_ItemByPropId(propertyId);
            return comDefProperty.Value;
        }
        #endregion BOMComponentDefinition Object Setup Methods

        #region Properties

        /// <summary>
        /// This returns the live cache, not a copy. Changes made through it affect later lookups.
        /// </summary>
        public static Dictionary<String, BOMComponentDefinition> BOMComponentDefinitions {
            get { return m_componentKeyToBOMComponentDef; }
        }

        /// <summary>
        /// A file can only provide BOM component information if the file was saved at
        /// release 10 or later.
        /// </summary>
        public int LastSaveReleaseNumber {
            get { return m_savedAtInventorRelease; }
        }

        /// <summary>
        /// Determine if the BOMComponentDefinition object is an assembly.
        /// </summary>
        public bool IsAssembly {
            get { return m_componentType == BOMComponentType.enumAssembly; }
        }

        /// <summary>
        /// Determine if the BOMComponentDefinition object is a part.
        /// </summary>
        public bool IsPart {
            get { return m_componentType == BOMComponentType.enumPart; }
        }

        /// <summary>
        /// Determine if the BOMComponentDefinition object is a virtual component.
        /// </summary>
        public bool IsVirtualComponent {
            get { return m_componentType == BOMComponentType.enumVirtualComponent; }
        }

        /// <summary>
        /// Returns true if the BOMComponentDefinition object is a phantom.
        /// </summary>
        public bool IsPhantomAsm {
            // Only assemblies can count as phantom. A part with a phantom BOM structure returns
            // false.
            get { return IsAssembly && (Inventor.BOMStructureEnum.kPhantomBOMStructure == BOMStructure); }
        }

        public Int64 FileIterationId {
            get { return m_fileIterationId; }
            set { m_fileIterationId = value; }
        }

        /// <summary>
        /// The database primary key.
        /// </summary>
        public Int64 ID {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets or sets the BOM structure.
        /// </summary>
        public Inventor.BOMStructureEnum BOMStructure {
            get { return m_BOMStructure; }
            set { m_BOMStructure = value; }
        }

        /// <summary>
        /// Gets the base quantity of the assembly.
        /// </summary>
        public double BaseQuantity {
            get { return m_baseQuantity; }
        }

        /// <summary>
        /// Gets the internal name.
        /// </summary>
        public String InternalName {
            get { return m_internalName; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public String DisplayName {
            get { return m_displayName; }
        }

        /// <summary>
        /// Gets the unit of measure type.
        /// </summary>
        public String BaseUOM {
            get { return m_baseUOM; }
        }

        /// <summary>
        /// Gets the vector of ComponentDefinitionInfo.
        /// </summary>
        public List<ComponentDefinitionInfo> VecCompDefInfo{
            get { return m_componentDefInfoArray; }
        }
        /// <summary>
        /// Gets the key.  The key is the full filename of the document in all lowercase.
        /// </summary>
        public String Key {
            get { return m_key; }
        }

        /// <summary>
        /// Determine if retrieved the BOM data from the Inventor document is okay.
        /// </summary>
        public bool IsDataGood {
            // This is false only for documents that are neither part nor assembly, because virtual
            // components always get a type.
            get { return m_componentType != BOMComponentType.enumUndefined; }
        }
        #endregion Properties
    }

    #region BOMComponentDefinition Class Enumerations

    /// <summary>
    /// ENUM_SummaryInformation - {F29F85E0-4FF9-1068-AB91-08002B27B3D9}
    /// ENUM_DocumentSummaryInformation - {D5CDD502-2E9C-101B-9397-08002B2CF9AE}
    /// ENUM_DesignTrackingProperties - {32853F0F-3444-11d1-9E93-0060B03C1CA6}
    /// ENUM_UserDefinedProperties - {D5CDD505-2E9C-101B-9397-08002B2CF9AE}
    /// </summary>
    public enum PropSetIdEnum {
        ENUM_SummaryInformation = 0,
        ENUM_DocumentSummaryInformation = 1,
        ENUM_DesignTrackingProperties = 2,
        ENUM_UserDefinedProperties = 3
    };

    /// <summary>
    /// ENUM_SummaryInformation - {F29F85E0-4FF9-1068-AB91-08002B27B3D9}
    /// ENUM_DocumentSummaryInformation - {D5CDD502-2E9C-101B-9397-08002B2CF9AE}
    /// ENUM_DesignTrackingProperties - {32853F0F-3444-11d1-9E93-0060B03C1CA6}
    /// ENUM_UserDefinedProperties - {D5CDD505-2E9C-101B-9397-08002B2CF9AE}
    /// </summary>
    public enum PropertySetIdEnum {
        /// <summary>
        /// The values line up one to one with PropSetIdEnum, and this is the enum stored in
        /// ComponentDefinitionInfo.
        /// </summary>
        enumSummaryInformation = 0,
        enumDocumentSummaryInformation = 1,
        enumDesignTrackingProperties = 2,
        enumUserDefinedProperties = 3
    };

    /// <summary>
    /// The type of component.
    /// </summary>
    public enum BOMComponentType {
        /// <summary>
        /// As the first member, this is the default value of the enum, and Init sets it until the
        /// document type is known.
        /// </summary>
        enumUndefined,
        enumAssembly,
        enumPart,
        enumVirtualComponent
    };

    /// <summary>
    /// The BOM view.
    /// </summary>
    public enum BOMViewEnum {
        /// <summary>
        /// Numbering starts at 1, so STRUCTURED_VIEW is 2 and PARTSONLY_VIEW is 3.
        /// </summary>
        MODEL_VIEW = 1,
        STRUCTURED_VIEW,
        PARTSONLY_VIEW
    };

    /// <summary>
    /// Indicates the status of the data at the BOMComponentDefinition level.
    /// </summary>
    public enum BOMDataStatus {
        /// <summary>
        /// The values are powers of two so they can be combined. For example, kStructureView |
        /// kPartsOnlyView gives 6.
        /// </summary>
        kUndefined = 1,
        kStructureView = 2,
        kPartsOnlyView = 4,
        kAllLevels = 8,
    }

    /// <summary>
    /// Indicates the status of the data at the RowEntry level.
    /// </summary>
    public enum BOMRowDataStatus {
        /// <summary>
        /// The values are powers of two so they can be combined. For example, kReferencedComponent
        /// | kQuantityOverriden gives 6.
        /// </summary>
        kUndefined = 1,
        kReferencedComponent = 2,
        kQuantityOverriden = 4,
    }

    #endregion BOMComponentDefinition Class Enumerations
}
