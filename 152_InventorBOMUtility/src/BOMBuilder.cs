/*
 * Builds an in-memory bill of materials and hands it over as one document-service BOM object.
 * Components, instances, properties, component attributes, schemes and scheme occurrences each go
 * into their own dictionary or list, keyed by ids from per-kind counters. Attributes and scheme
 * occurrences are accepted only when the ids they point to are already stored, so components and
 * schemes must be added first. GetBom packs every collection into the arrays of a new BOM, and
 * ClearBom empties everything and restarts every counter so the builder can be reused.
 */
using System;
using System.Collections.Generic;

using Connectivity.Proxies.Document.DocumentServiceProxy;

namespace InventorBOMUtility
{
    public class BOMBuilder
    {
        #region Private Member Data

        //  Used to get a unique Id for each component added to this BOM
        private long m_curCompId;

        //  Used to get a unique Id for each instance added to this BOM
        private long m_curInstanceId;

        //  Used to get a unique Id for each property added to this BOM
        private long m_curPropertyId;

        //  Used to get a unique Id for each componentAttribute added to this BOM
        private long m_curComponentAttributeId;

        //  Used to get a unique Id for each scheme added to this BOM
        private int m_curSchemeId;

        //  Used to get a unique Id for each schemeOccurence added to this BOM
        private long m_curSchemeOccurrenceId;

        //  Contains all the components that make up the BOM
        private Dictionary<long, BOMComp> m_components = new Dictionary<long, BOMComp>();

        //  Contains all the instances that make up the BOM
        private Dictionary<long, BOMInst> m_instances = new Dictionary<long, BOMInst>();

        //  Contains all the properties that make up the BOM
        private Dictionary<string, BOMProp> m_properties = new Dictionary<string, BOMProp>();

        //  Contains all the schemes that make up the BOM
        private Dictionary<int, BOMSchm> m_schemes = new Dictionary<int, BOMSchm>();

        //  Contains all the scheme occurrences that make up the scheme associated with a scheme
        private Dictionary<long, BOMSchmOccur> m_schemeOccurrences = new Dictionary<long, BOMSchmOccur>();

        //  Contains all the Reference Designators that make up the BOM
        private Dictionary<long, Object> m_referenceDesignators = new Dictionary<long, Object>();

        //  Contains all the component attributes set on components together with their values
        private List<BOMCompAttr> m_componentAttributes = new List<BOMCompAttr>();
        #endregion

        /// <summary>
        /// Sets the counters that the Add methods pre-increment, so each value is one below the
        /// first id handed out.
        /// </summary>
        public BOMBuilder()
        {
            // Components start at -1 so the first component gets id 0. Instances, properties,
            // attributes, schemes and occurrences start at 0 and get 1 as their first id.
            m_curCompId = -1;
            m_curInstanceId = 0;
            m_curPropertyId = 0;
            m_curComponentAttributeId = 0;
            m_curSchemeId = 0;
            m_curSchemeOccurrenceId = 0;
        }

        #region API

        /// <summary>
        /// Records a parent/child link with a quantity and returns its new id, counting up from 1.
        /// Neither parentId nor childId is checked against the stored components, so links can be
        /// added in any order. The quantity override is preset to -1 until
        /// SetInstanceQuantityOverride changes it.
        /// </summary>
        public long AddInstance(long parentId, long childId, BOMStructureOverrideEnum bomStructureOverride, int quantity)
        {
            long instanceId = ++m_curInstanceId;

            BOMInst newInstance = new BOMInst();

            newInstance.Id = instanceId;
            newInstance.ParId = parentId;
            newInstance.CldId = childId;

            newInstance.BOMStructOverde = bomStructureOverride;

            newInstance.Quant = quantity;
            newInstance.QuantOverde = -1;

            m_instances.Add(instanceId, newInstance);

            return instanceId;
        }

        /// <summary>
        /// Works like the overload above but takes no structure override and always stores
        /// kBOMStructOverrideDefault.
        /// </summary>
        public long AddInstance(long parentId, long childId, int quantity)
        {
            long instanceId = ++m_curInstanceId;

            BOMInst newInstance = new BOMInst();

            newInstance.Id = instanceId;
            newInstance.ParId = parentId;
            newInstance.CldId = childId;

            newInstance.Quant = quantity;
            newInstance.QuantOverde = -1;

            newInstance.BOMStructOverde = BOMStructureOverrideEnum.kBOMStructOverrideDefault;

            m_instances.Add(instanceId, newInstance);

            return instanceId;
        }

        /// <summary>
        /// Attaches a value to an existing component and returns the new attribute id, or -1 if
        /// compId is unknown. In that case nothing is stored and no property is created.
        /// </summary>
        public long AddComponentAttribute(long compId, string propSetId, string propId, string name, string displayName, int type, string value)
        {
            if (ComponentIdExists(compId) == true)
            {
                // Repeated calls with the same property set, property id and type share one
                // property record, so only the first call's name and display name are kept.
                long propertyId = AddProperty(propSetId, propId, name, displayName, type);

                long attributeId = ++m_curComponentAttributeId;

                BOMCompAttr attribute = new BOMCompAttr();

                attribute.Id = attributeId;
                attribute.CompId = compId;
                attribute.PropId = propertyId;
                attribute.Val = value;
                // The list accepts duplicates, so setting the same property twice on one component
                // stores two attributes.
                m_componentAttributes.Add(attribute);

                return attributeId;
            }
            else
            {
                return -1;
            }

        }


        /// <summary>
        /// An unknown instanceId is ignored without error and returns nothing. A known one gets its
        /// -1 preset replaced by the given value.
        /// </summary>
        public void SetInstanceQuantityOverride(long instanceId, double quantityOverride)
        {
            if (m_instances.ContainsKey(instanceId) == true)
            {
                BOMInst instance = m_instances[instanceId];

                instance.QuantOverde = quantityOverride;
            }
        }

        /// <summary>
        /// Resets every counter to the constructor's start values, so ids begin again at 0 for
        /// components and 1 for the rest. Any ids handed out before the call no longer refer to
        /// anything.
        /// </summary>
        public void ClearBom()
        {
            m_components.Clear();
            m_instances.Clear();
            m_properties.Clear();
            m_componentAttributes.Clear();
            m_schemes.Clear();
            m_schemeOccurrences.Clear();
            m_referenceDesignators.Clear();

            m_curCompId = -1;
            m_curInstanceId = 0;
            m_curPropertyId = 0;
            m_curComponentAttributeId = 0;
            m_curSchemeId = 0;
            m_curSchemeOccurrenceId = 0;
        }

        /// <summary>
        /// Builds the same record as AddScheme with the type fixed to kSchemeAllComponents, drawing
        /// from the same scheme counter. rootCompId is not checked against the stored components.
        /// </summary>
        public int AddPartsOnlyScheme(long rootCompId, bool inseperableAsPart, bool inseperablePromotesPurchased, bool purchasedAsPart)
        {
            int schemeId = ++m_curSchemeId;

            BOMSchm newScheme = new BOMSchm();

            newScheme.Id = (long)schemeId;
            newScheme.SchmTyp = SchemeTypeEnum.kSchemeAllComponents;
            newScheme.RootCompId = rootCompId;
            newScheme.InsepAsPrt = inseperableAsPart;
            newScheme.InsepPrmtsPrch = inseperablePromotesPurchased;
            newScheme.PrchAsPrt = purchasedAsPart;

            m_schemes.Add(schemeId, newScheme);

            return schemeId;
        }

        /// <summary>
        /// Adds one node of a scheme's tree and returns its id, or -1 when the scheme, the parent
        /// occurrence or the component is unknown. A parentOccurrenceId of -1 makes the node a
        /// top-level entry.
        /// </summary>
        public long AddSchemeOccurrence(int schemeId, long parentOccurrenceId, long compId, int order, string detailId)
        {
            if (SchemeIdExists(schemeId) == false)
            {
                return -1;
            }

            // Only the parent's existence is checked, not whether it belongs to the same scheme.
            // The check also guarantees that GetSchemeOccurrenceDepth finds every ancestor it
            // walks to.
            if ((parentOccurrenceId != -1) && (SchemeOccurrenceIdExists(parentOccurrenceId) == false))
            {
                return -1;
            }

            if (ComponentIdExists(compId) == false)
            {
                return -1;
            }

            // Depth is counted from the parent chain, so top-level nodes get 1. A node under a
            // top-level node gets 1 + depth(-1) = 2.
            int depth = GetSchemeOccurrenceDepth(parentOccurrenceId);

            // The id is taken only after every check has passed, so rejected calls use up no
            // occurrence ids.
            long occurrenceId = ++m_curSchemeOccurrenceId;

            BOMSchmOccur newSchemeOccurrence = new BOMSchmOccur();

            newSchemeOccurrence.Id = occurrenceId;
            newSchemeOccurrence.SchmId = schemeId;
            newSchemeOccurrence.ParOccurId = parentOccurrenceId;
            newSchemeOccurrence.CompId = compId;
            newSchemeOccurrence.Order = order;
            newSchemeOccurrence.DtlId = detailId;
            newSchemeOccurrence.Depth = depth;

            m_schemeOccurrences.Add(occurrenceId, newSchemeOccurrence);

            return occurrenceId;
        }

        /// <summary>
        /// Adds a scheme of type kSchemeStructured with all three part and purchased flags set to
        /// false.
        /// </summary>
        public int AddStructuredScheme(long rootCompId)
        {
            return AddScheme(SchemeTypeEnum.kSchemeStructured, rootCompId, false, false, false);
        }

        /// <summary>
        /// Returns the new scheme id, counting up from 1. Scheme ids are ints, while the stored
        /// record's Id is a long. rootCompId is not checked against the stored components.
        /// </summary>
        public int AddScheme(SchemeTypeEnum schemeType, long rootCompId, bool inseperableAsPart, bool inseperablePromotesPurchased, bool purchasedAsPart)
        {
            int schemeId = ++m_curSchemeId;

            BOMSchm newScheme = new BOMSchm();

            newScheme.Id = (long)schemeId;
            newScheme.SchmTyp = schemeType;
            newScheme.RootCompId = rootCompId;
            newScheme.InsepAsPrt = inseperableAsPart;
            newScheme.InsepPrmtsPrch = inseperablePromotesPurchased;
            newScheme.PrchAsPrt = purchasedAsPart;

            m_schemes.Add(schemeId, newScheme);

            return schemeId;
        }

        /// <summary>
        /// Copies each collection into a freshly sized array and puts the arrays on a new BOM. The
        /// builder's own collections are left as they are, so the method can be called again after
        /// further adds.
        /// </summary>
        public Connectivity.Proxies.Document.DocumentServiceProxy.BOM GetBom()
        {
            //////////////////////////////////////////////////////////////////////////
            //////////////// Components
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMComp[] compArray = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMComp[m_components.Count];

            // Any exception from the copy or reverse is caught and its message is dropped. The
            // method then carries on with compArray in whatever state it was left.
            try
            {
                m_components.Values.CopyTo(compArray, 0);

                //  Components sent to Data Service are in reverse order
                System.Array.Reverse(compArray);

            }
            catch (Exception e)
            {
                string derp = e.Message;
            }
            //////////////////////////////////////////////////////////////////////////
            //////////////// Instances
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMInst[] instanceArray = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMInst[m_instances.Count];

            // The array was sized from m_instances.Count just before this, so CopyTo fills it
            // exactly from index 0.
            m_instances.Values.CopyTo(instanceArray, 0);

            //  Instances are sent to Data Service in reverse order
            System.Array.Reverse(instanceArray);
            //////////////////////////////////////////////////////////////////////////
            //////////////// Properties
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMProp[] propArray = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMProp[m_properties.Count];

            m_properties.Values.CopyTo(propArray, 0);

            //  Properties are sent to Data Service in reverse order
            System.Array.Reverse(propArray);
            //////////////////////////////////////////////////////////////////////////
            //////////////// Schemes
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchm[] schemeArray = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchm[m_schemes.Count];

            m_schemes.Values.CopyTo(schemeArray, 0);

            //  Schemes are stored in reverse order on data service
            Array.Reverse(schemeArray);
            //////////////////////////////////////////////////////////////////////////
            //////////////// SchemeOccurances
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur[] schemeOccurrences = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur[m_schemeOccurrences.Count];

            m_schemeOccurrences.Values.CopyTo(schemeOccurrences, 0);

            //  SchemeOccurrences are stored in reverse order on data service
            Array.Reverse(schemeOccurrences);
            //////////////////////////////////////////////////////////////////////////
            //////////////// ReferenceDesignators
            //////////////////////////////////////////////////////////////////////////
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMRefDesig[] referenceDesignators = new Connectivity.Proxies.Document.DocumentServiceProxy.BOMRefDesig[m_referenceDesignators.Count];
            // The values are stored as Object, so each one must actually be a BOMRefDesig for the
            // copy into this typed array to succeed.
            m_referenceDesignators.Values.CopyTo(referenceDesignators, 0);

            //  Reference designators are stored in reverse order on data service
            Array.Reverse(referenceDesignators);
            //////////////////////////////////////////////////////////////////////////
            //////////////// BOM
            //////////////////////////////////////////////////////////////////////////

            Connectivity.Proxies.Document.DocumentServiceProxy.BOM bom = new Connectivity.Proxies.Document.DocumentServiceProxy.BOM();
            bom.CompArray = compArray;
            bom.InstArray = instanceArray;
            bom.PropArray = propArray;
            
            // Unlike the other collections, attributes are copied one by one in the order they
            // were added and are not reversed.
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMCompAttr[] componentAttributes = new BOMCompAttr[m_componentAttributes.Count];

            for (int ctr = 0; ctr < m_componentAttributes.Count; ++ctr)
            {
                componentAttributes.SetValue(m_componentAttributes[ctr], ctr);
            }

            bom.CompAttrArray = componentAttributes;
            bom.SchmArray = schemeArray;
            bom.SchmOccArray = schemeOccurrences;
            bom.RefDsgArray = referenceDesignators;

            return bom;
        }
        #endregion

        #region Private Helper Functions

        /// <summary>
        /// Adds a part that points at a document through xrefId rather than being described
        /// locally. The name and unit of measure are left empty and the base quantity is -1.
        /// Returns the new component id, which starts at 0.
        /// </summary>
        protected long AddExternalComponent(string uniqueId, long xrefId)
        {
            long compId = ++m_curCompId;

            BOMComp newComponent = new BOMComp();
            newComponent.Id = compId;
            newComponent.XRefTyp = XRefTypeEnum.kXRefTypeDocument;
            newComponent.XRefId = xrefId;

            newComponent.CompTyp = ComponentTypeEnum.kComponentPart;
            newComponent.BaseQty = -1;
            newComponent.BOMStruct = BOMStructureEnum.kBOMStructureNormal;

            newComponent.UniqueId = (string)uniqueId;
            newComponent.Name = string.Empty;
            newComponent.BaseUOM = string.Empty;

            m_components.Add(compId, newComponent);

            return compId;
        }

        /// <summary>
        /// Adds a locally described assembly with no external reference, so XRefId is -1. The
        /// bomStructure int is cast straight to BOMStructureEnum with no range check.
        /// </summary>
        protected long AddInternalAssembly(string uniqueId, string name, string baseUom, double baseQty, int bomStructure)
        {
            long compId = ++m_curCompId;

            BOMComp newComponent = new BOMComp();
            newComponent.Id = compId;
            newComponent.XRefTyp = XRefTypeEnum.kXRefTypeNone;
            newComponent.XRefId = -1;

            newComponent.CompTyp = ComponentTypeEnum.kComponentAssembly;
            newComponent.BaseQty = baseQty;
            newComponent.BOMStruct = (BOMStructureEnum)bomStructure;

            newComponent.UniqueId = uniqueId;
            newComponent.Name = name;
            newComponent.BaseUOM = baseUom;

            m_components.Add(compId, newComponent);

            return compId;
        }

        /// <summary>
        /// Builds the same record as AddInternalAssembly but with the kComponentPart type, and
        /// shares the same component counter.
        /// </summary>
        protected long AddInternalPart(string uniqueId, string name, string baseUom, double baseQty, int bomStructure)
        {
            long compId = ++m_curCompId;

            BOMComp newComponent = new BOMComp();
            newComponent.Id = compId;
            newComponent.XRefTyp = XRefTypeEnum.kXRefTypeNone;
            newComponent.XRefId = -1;

            newComponent.CompTyp = ComponentTypeEnum.kComponentPart;
            newComponent.BaseQty = baseQty;
            newComponent.BOMStruct = (BOMStructureEnum)bomStructure;

            newComponent.UniqueId = uniqueId;
            newComponent.Name = name;
            newComponent.BaseUOM = baseUom;

            m_components.Add(compId, newComponent);

            return compId;
        }

        /// <summary>
        /// Builds the same record as AddInternalPart but with the kComponentVirtual type.
        /// </summary>
        protected long AddInternalVirtualComponent(string uniqueId, string name, string baseUom, double baseQty, int bomStructure)
        {
            long compId = ++m_curCompId;

            BOMComp newComponent = new BOMComp();
            newComponent.Id = compId;
            newComponent.XRefTyp = XRefTypeEnum.kXRefTypeNone;
            newComponent.XRefId = -1;

            newComponent.CompTyp = ComponentTypeEnum.kComponentVirtual;
            newComponent.BaseQty = baseQty;
            newComponent.BOMStruct = (BOMStructureEnum)bomStructure;

            newComponent.UniqueId = uniqueId;
            newComponent.Name = name;
            newComponent.BaseUOM = baseUom;

            m_components.Add(compId, newComponent);

            return compId;
        }

        /// <summary>
        /// The gate AddComponentAttribute and AddSchemeOccurrence use before they store a record
        /// that refers to a component.
        /// </summary>
        private bool ComponentIdExists(long compId)
        {
            return m_components.ContainsKey(compId);
        }

        /// <summary>
        /// Checks for a key in m_referenceDesignators.
        /// </summary>
        private bool ReferenceDesignatorIdExists(long referenceDesignatorId)
        {
            return m_referenceDesignators.ContainsKey(referenceDesignatorId);
        }

        /// <summary>
        /// Looks up or creates a property and returns its id. The key is built from the set id, the
        /// property id and a type word, so the same pair with a different type gives a separate
        /// property. The type must be 0 to 3, because it indexes the four-entry typeStr array. The
        /// same int is also cast to PropertyTypeEnum for the stored record.
        /// </summary>
        private long AddProperty(string propSetId, string propId, string name, string displayName, int type)
        {
            long propertyId;

            string[]  typeStr = new string[4] { "number", "date", "boolean", "text" };

            // For example, propSetId "S", propId "P" and type 3 give the key "S||P||text".
            string ID = propSetId + "||" + propId + "||" + typeStr[type];


            // When the key is found, the stored id is returned and the new name and display name
            // are ignored. No new id is used.
            if (m_properties.ContainsKey(ID))
            {
                BOMProp property = m_properties[ID];
                propertyId = property.Id;
            }
            else
            {
                propertyId = ++m_curPropertyId;

                BOMProp newProperty = new BOMProp();
 
                newProperty.Id = propertyId;
                newProperty.Typ = (PropertyTypeEnum)type;

                newProperty.PropSetId = propSetId;
                newProperty.PropId = propId;

                newProperty.Name = name;
                newProperty.DispName = displayName;

                m_properties.Add(ID, newProperty);
            }

            return propertyId;
        }

        /// <summary>
        /// The gate AddSchemeOccurrence uses before it adds a node to a scheme.
        /// </summary>
        private bool SchemeIdExists(int schemeId)
        {
            return m_schemes.ContainsKey(schemeId);
        }

        /// <summary>
        /// The check AddSchemeOccurrence uses to accept any parent other than -1.
        /// </summary>
        private bool SchemeOccurrenceIdExists(long occurrenceId)
        {
            return m_schemeOccurrences.ContainsKey(occurrenceId);
        }

        /// <summary>
        /// Counts the levels from a node up to the top, where -1 stands for no parent and counts as
        /// 1. Each step up adds one, so a chain of parents -1 ← A ← B gives depth(B) = 3. Every id
        /// met along the way must be stored, and AddSchemeOccurrence ensures this by checking each
        /// parent before adding a child.
        /// </summary>
        private int GetSchemeOccurrenceDepth(long schemeOccurrenceId)
        {
            if (-1 == schemeOccurrenceId)
            {
                return 1;
            }

            BOMSchmOccur schemeOccurrence;
            m_schemeOccurrences.TryGetValue(schemeOccurrenceId, out schemeOccurrence);
            return 1 + GetSchemeOccurrenceDepth(schemeOccurrence.ParOccurId);
        }
        #endregion
    }

}
