/*
 * Feeds an Inventor BOM into the base builder's document-service calls and can dump the result as
 * XML. AddRoot registers the root definition and stores the returned id on it. AddComponent
 * registers each row under a parent id, reuses ids already stored on rows, and adds instances.
 * AddSchemeOccurrenceViews then builds structured or parts-only schemes from those stored ids, so
 * it must run after the other two. Property values are sent as component attributes with a type
 * code taken from their runtime type, and XMLBOMData reads the assembled BOM back and writes each
 * table under a BOM root element.
 */
using System;
using System.Collections.Generic;
using Inventor;
using System.Windows.Forms;
using System.Xml;
using InventorBOMUtility;

namespace InventorBOMUtility
{
    public class InventorBOMBuilder : BOMBuilder
    {
        /// <summary>
        /// The four property-set GUIDs. Their order in PropSetGuid is the index space used by
        /// PropertySetId.
        /// </summary>
        private const string FMTID_SummaryInformation_RegGUID = "F29F85E0-4FF9-1068-AB91-08002B27B3D9";
        private const string FMTID_DocumentSummaryInformation_RegGUID = "D5CDD502-2E9C-101B-9397-08002B2CF9AE";
        private const string FMTID_DesignTrackingProperties_RegGUID = "32853F0F-3444-11d1-9E93-0060B03C1CA6";
        private const string FMTID_UserDefinedProperties_RegGUID = "D5CDD505-2E9C-101B-9397-08002B2CF9AE";

        /// <summary>
        /// Builds a new array on every call, so callers cannot change the stored order. Indexes 0
        /// to 3 follow the constants above. AddCompDefAttr2WebService indexes it with
        /// (int)PropertySetId, so a value outside 0 to 3 throws and ends in that method's message
        /// box.
        /// </summary>
        public static string[] PropSetGuid
        {
            get
            {
                string[] oPropGuid = new string[4];
                oPropGuid[0] = FMTID_SummaryInformation_RegGUID;
                oPropGuid[1] = FMTID_DocumentSummaryInformation_RegGUID;
                oPropGuid[2] = FMTID_DesignTrackingProperties_RegGUID;
                oPropGuid[3] = FMTID_UserDefinedProperties_RegGUID;
                return oPropGuid;
            }
        }

        /// <summary>
        /// Maps the value's runtime type name to a document-service data type code, then sends the
        /// property as a component attribute of compDefId. Types not listed, such as System.Single
        /// or System.Byte, leave the code at -1 and are still sent. Any exception, including the
        /// one from GetType on a null PropertyValue, is shown in a message box instead of being
        /// thrown, so the caller goes on to the next property.
        /// </summary>
        public void AddCompDefAttr2WebService(long compDefId, ComponentDefinitionInfo compDefInfo)
        {
            try
            {
                int nDataType = -1;

                // Matching on the full type-name string means only these exact types match. For
                // example, a boxed int gives "System.Int32" and maps to the number type, while a
                // UInt32 falls through.
                switch (compDefInfo.PropertyValue.GetType().ToString())
                {
                    case ("System.Int16"):
                    case ("System.Int32"):
                    case ("System.Int64"):
                    case ("System.Double"):
                    case ("System.Decimal"):
                        nDataType = (int)Connectivity.Proxies.Document.DocumentServiceProxy.BOMDataTypeEnum.kNumberDataType;
                        break;
                    case ("System.String"):
                        nDataType = (int)Connectivity.Proxies.Document.DocumentServiceProxy.BOMDataTypeEnum.kStringDataType;
                        break;
                    case ("System.DateTime"):
                        nDataType = (int)Connectivity.Proxies.Document.DocumentServiceProxy.BOMDataTypeEnum.kDateType;
                        break;
                    case ("System.Boolean"):
                        nDataType = (int)Connectivity.Proxies.Document.DocumentServiceProxy.BOMDataTypeEnum.kBoolDataType;
                        break;
                }

                // The value itself is always sent as its ToString text, next to the type code.
                AddComponentAttribute(compDefId, PropSetGuid[(int)compDefInfo.PropertySetId], compDefInfo.PropertyIdName.ToString(), compDefInfo.PropertyDisplayName.ToString(),
                    compDefInfo.PropertyDisplayName.ToString(), nDataType, compDefInfo.PropertyValue.ToString());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Adds a new attribute to a XML node.
        /// </summary>
        /// <param name="xmlDocument">The XML document that the node belongs to.</param>
        /// <param name="elementNode">The XML node.</param>
        /// <param name="name">The attribute name.</param>
        /// <param name="attributeValue">The attribute value.</param>
        private void AddAttribute(XmlDocument xmlDocument, XmlNode elementNode, string name, string attributeValue)
        {
            // Attributes are created without a namespace. SetNamedItem replaces any existing
            // attribute of the same name, so a second call keeps the last value.
            XmlNode attrNode = xmlDocument.CreateNode(XmlNodeType.Attribute, name, string.Empty);
            attrNode.InnerText = attributeValue;
            elementNode.Attributes.SetNamedItem(attrNode);
        }

        private void AddAttributeBool(XmlDocument xmlDocument, XmlNode elementNode, string name, bool boolVaule)
        {
            // Writes lowercase "true"/"false"; bool.ToString would give "True"/"False".
            if (boolVaule)
                AddAttribute(xmlDocument, elementNode, name, "true");
            else
                AddAttribute(xmlDocument, elementNode, name, "false");
        }

        #region XML BOM Data Debug Methods

        /// <summary>
        /// Each MakeXML method follows the same pattern. It appends a container element with a
        /// Count attribute under the document root, then rebinds root to that container so every
        /// item lands inside it.
        /// </summary>
        private void MakeXMLComponents(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMComp[] components)
        {
            XmlElement root = xmlDocument.DocumentElement;

            int nCount = components.Length;
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "Components", string.Empty);
            AddAttribute(xmlDocument, node, "Count", nCount.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            for (int i = 0; i < nCount; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMComp component = components[i];
                node = xmlDocument.CreateNode(XmlNodeType.Element, "Component", string.Empty);
                AddAttribute(xmlDocument, node, "ComponentID", component.Id.ToString());
                AddAttribute(xmlDocument, node, "UniqueID", component.UniqueId);

                AddAttribute(xmlDocument, node, "XRefType",
                    component.XRefTyp == Connectivity.Proxies.Document.DocumentServiceProxy.XRefTypeEnum.kXRefInternal ? "internal" : "external");
                AddAttribute(xmlDocument, node, "XRefID", component.XRefId.ToString());

                // External references carry only the ID and reference attributes. Name, type,
                // units, quantity and structure are written only for internal components.
                if (component.XRefTyp == Connectivity.Proxies.Document.DocumentServiceProxy.XRefTypeEnum.kXRefInternal)
                {
                    AddAttribute(xmlDocument, node, "Name", component.Name);

                    // Enum values outside the listed cases write no ComponentType attribute, and
                    // the same holds for BOMStructure below.
                    switch (component.CompTyp)
                    {
                        case Connectivity.Proxies.Document.DocumentServiceProxy.ComponentTypeEnum.kAssemblyComponent:
                            AddAttribute(xmlDocument, node, "ComponentType", "assembly");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.ComponentTypeEnum.kPartComponent:
                            AddAttribute(xmlDocument, node, "ComponentType", "part");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.ComponentTypeEnum.kVirtualComponent:
                            AddAttribute(xmlDocument, node, "ComponentType", "Virtual");
                            break;
                    }

                    AddAttribute(xmlDocument, node, "BaseUOM", component.BaseUOM);
                    AddAttribute(xmlDocument, node, "BaseQty", component.BaseQty.ToString());

                    switch (component.BOMStruct)
                    {
                        case Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kNormalBOMStructure:
                            AddAttribute(xmlDocument, node, "BOMStructure", "Normal");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kPhantomBOMStructure:
                            AddAttribute(xmlDocument, node, "BOMStructure", "Phantom");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kReferenceBOMStructure:
                            AddAttribute(xmlDocument, node, "BOMStructure", "Reference");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kInseperableBOMStructure:
                            AddAttribute(xmlDocument, node, "BOMStructure", "Inseperable");
                            break;

                        case Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kPurchasedBOMStructure:
                            AddAttribute(xmlDocument, node, "BOMStructure", "Purchased");
                            break;
                    }
                }

                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Each instance element links a parent component ID to a child component ID with a
        /// quantity.
        /// </summary>
        private void MakeXMLInstances(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMInst[] instances)
        {
            XmlElement root = xmlDocument.DocumentElement;

            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "Instances", string.Empty);
            AddAttribute(xmlDocument, node, "Count", instances.Length.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            for (int i = 0; i < instances.Length; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMInst instance = instances[i];
                node = xmlDocument.CreateNode(XmlNodeType.Element, "Instance", string.Empty);
                AddAttribute(xmlDocument, node, "InstanceID", instance.Id.ToString());
                AddAttribute(xmlDocument, node, "ParentID", instance.ParId.ToString());
                AddAttribute(xmlDocument, node, "ChildID", instance.CldId.ToString());
                AddAttribute(xmlDocument, node, "Quantity", instance.Quant.ToString());

                // Overrides are written only when present: a quantity override only if positive,
                // and a BOMStructureOverride attribute only when the override value is zero or
                // more.
                if (instance.QuantOverde > 0)
                {
                    AddAttribute(xmlDocument, node, "QuantityOverride", ((int)instance.QuantOverde).ToString());
                }
                if ((int)instance.BOMStructOverde >= 0)
                {
                    AddAttribute(xmlDocument, node, "BOMStructureOverride", "Reference");
                }
                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Writes one element per property entry, with no filtering.
        /// </summary>
        private void MakeXMLProperties(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMProp[] properties)
        {
            XmlElement root = xmlDocument.DocumentElement;

            int nCount = properties.Length;
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "Properties", string.Empty);
            AddAttribute(xmlDocument, node, "Count", nCount.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            for (int i = 0; i < nCount; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMProp property = properties[i];
                node = xmlDocument.CreateNode(XmlNodeType.Element, "Property", string.Empty);
                AddAttribute(xmlDocument, node, "PropertyID", property.Id.ToString());
                AddAttribute(xmlDocument, node, "PropertySetID", property.PropSetId.ToString());
                AddAttribute(xmlDocument, node, "PropID", property.PropId.ToString());
                AddAttribute(xmlDocument, node, "Name", property.Name);
                AddAttribute(xmlDocument, node, "DisplayName", property.DispName);
                AddAttribute(xmlDocument, node, "Type", property.Typ.ToString());
                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Each scheme records its id and view type, plus three boolean flags written through
        /// AddAttributeBool.
        /// </summary>
        private void MakeXMLSchemes(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchm[] schemes)
        {
            XmlElement root = xmlDocument.DocumentElement;

            int nCount = schemes.Length;
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "Schemes", string.Empty);
            AddAttribute(xmlDocument, node, "Count", nCount.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            for (int i = 0; i < nCount; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchm scheme = schemes[i];
                node = xmlDocument.CreateNode(XmlNodeType.Element, "Schemes", string.Empty);
                AddAttribute(xmlDocument, node, "SchemeID", scheme.Id.ToString());

                // Only the structured and parts-only types produce a SchemeType attribute.
                switch (scheme.SchmTyp)
                {
                    case Connectivity.Proxies.Document.DocumentServiceProxy.SchemeTypeEnum.kStructuredViewScheme:
                        AddAttribute(xmlDocument, node, "SchemeType", "Structured");
                        break;

                    case Connectivity.Proxies.Document.DocumentServiceProxy.SchemeTypeEnum.kPartsOnlyViewScheme:
                        AddAttribute(xmlDocument, node, "SchemeType", "Parts Only");
                        break;
                }

                AddAttributeBool(xmlDocument, node, "InsepearableAsPart", scheme.InsepAsPrt);
                AddAttributeBool(xmlDocument, node, "InserablePromotesPurchased", scheme.InsepPrmtsPrch);
                AddAttributeBool(xmlDocument, node, "PurchasedAsPart", scheme.PrchAsPrt);

                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Each element ties a component ID and a property ID to a value text. XMLBOMData calls
        /// this method only when the array is non-null.
        /// </summary>
        private void MakeXMLComponentAttributes(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMCompAttr[] componentAttributes)
        {
            XmlElement root = xmlDocument.DocumentElement;

            int nCount = componentAttributes.Length;
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "ComponentAttributes", string.Empty);
            AddAttribute(xmlDocument, node, "Count", nCount.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            for (int i = 0; i < nCount; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMCompAttr compAttr = componentAttributes[i];
                node = xmlDocument.CreateNode(XmlNodeType.Element, "ComponentAttribute", string.Empty);
                AddAttribute(xmlDocument, node, "ComponentAttributeID", compAttr.Id.ToString());
                AddAttribute(xmlDocument, node, "ComponentID", compAttr.CompId.ToString());
                AddAttribute(xmlDocument, node, "PropertyID", compAttr.PropId.ToString());
                AddAttribute(xmlDocument, node, "Value", compAttr.Val.ToString());
                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Uses two passes so that occurrences of scheme id 1 are emitted first, in input order,
        /// and all the rest follow, also in input order.
        /// </summary>
        private void MakeXMLSchemeOccurrence(XmlDocument xmlDocument, Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur[] schemeOccurrence)
        {
            XmlElement root = xmlDocument.DocumentElement;

            int nCount = schemeOccurrence.Length;
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Element, "SchemeOccurrences", string.Empty);
            AddAttribute(xmlDocument, node, "Count", nCount.ToString());
            root.AppendChild(node);
            root = node as XmlElement;

            //This code will cause the occurrences of scheme 1 to always come out first, followed by all others.

            List<int> others = new List<int>();

            // Example: scheme ids [2, 1, 2, 1] write entries 1 and 3 in this loop and queue
            // indexes 0 and 2 for the loop below.
            for (int i = 0; i < nCount; i++)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur sow = schemeOccurrence[i];

                if (sow.SchmId == 1)
                {
                    node = xmlDocument.CreateNode(XmlNodeType.Element, "SchemeOccurrence", string.Empty);
                    AddAttribute(xmlDocument, node, "SchemeOccurrenceID", sow.Id.ToString());
                    AddAttribute(xmlDocument, node, "SchemeID", sow.SchmId.ToString());
                    AddAttribute(xmlDocument, node, "ParentOccurrenceID", sow.ParOccurId.ToString());
                    AddAttribute(xmlDocument, node, "CompID", sow.CompId.ToString());
                    AddAttribute(xmlDocument, node, "Order", sow.Order.ToString());
                    AddAttribute(xmlDocument, node, "DetailID", sow.DtlId);
                    AddAttribute(xmlDocument, node, "Depth", sow.Depth.ToString());

                    root.AppendChild(node);
                }
                else
                {
                    // Only indexes are stored, so the second pass reads the same array entries
                    // again.
                    others.Add(i);
                }
            }

            foreach (int i in others)
            {
                Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur sow = schemeOccurrence[i];

                node = xmlDocument.CreateNode(XmlNodeType.Element, "SchemeOccurrence", string.Empty);
                AddAttribute(xmlDocument, node, "SchemeOccurrenceID", sow.Id.ToString());
                AddAttribute(xmlDocument, node, "SchemeID", sow.SchmId.ToString());
                AddAttribute(xmlDocument, node, "ParentOccurrenceID", sow.ParOccurId.ToString());
                AddAttribute(xmlDocument, node, "CompID", sow.CompId.ToString());
                AddAttribute(xmlDocument, node, "Order", sow.Order.ToString());
                AddAttribute(xmlDocument, node, "DetailID", sow.DtlId);
                AddAttribute(xmlDocument, node, "Depth", sow.Depth.ToString());

                root.AppendChild(node);
            }
        }

        #endregion XML BOM Data Debug Methods

        /// <summary>
        /// Translates an Inventor BOM structure into the document service's numeric value. An
        /// unmapped value sets the out value to -1 and returns false. The callers here use only the
        /// out value.
        /// </summary>
        private bool ConvertBOMStructure(Inventor.BOMStructureEnum invBomStructureEnum, out int vaultBomStructure)
        {
            bool bret = true;
            Inventor.BOMStructureEnum theBOMStructureEnum = invBomStructureEnum;
            switch (theBOMStructureEnum)
            {
                case Inventor.BOMStructureEnum.kNormalBOMStructure:
                    vaultBomStructure = (Int32)Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kNormalBOMStructure;
                    break;
                case Inventor.BOMStructureEnum.kPurchasedBOMStructure:
                    vaultBomStructure = (Int32)Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kPurchasedBOMStructure;
                    break;
                case Inventor.BOMStructureEnum.kInseparableBOMStructure:
                    vaultBomStructure = (Int32)Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kInseperableBOMStructure;
                    break;
                case Inventor.BOMStructureEnum.kPhantomBOMStructure:
                    vaultBomStructure = (Int32)Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kPhantomBOMStructure;
                    break;
                case Inventor.BOMStructureEnum.kReferenceBOMStructure:
                    vaultBomStructure = (Int32)Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureEnum.kReferenceBOMStructure;
                    break;
                default:
                    vaultBomStructure = -1;
                    bret = false;
                    break;
            }
            return bret;
        }

        /// <summary>
        /// Registers the root definition as an internal assembly, part or virtual component and
        /// sends its property list as attributes. It then stores the new id on the definition,
        /// where later calls read it as parent and scheme root. Any other component type returns
        /// without setting an id.
        /// </summary>
        public void AddRoot(BOMData bomData)
        {
            BOMComponentDefinition rootCompDef = bomData.GetComponentDefinition();

            // Exclude following component type
            if (!rootCompDef.IsAssembly && !rootCompDef.IsPart && !rootCompDef.IsVirtualComponent) return;

            int vaultBomStructure;
            long newCompDefId = 0;
            // vaultBomStructure becomes -1 here when the structure has no mapping.
            ConvertBOMStructure(rootCompDef.BOMStructure, out vaultBomStructure);
            string strFileName = rootCompDef.InternalName;
            string strDisplayName = rootCompDef.DisplayName;
            string strBaseUnit = rootCompDef.BaseUOM;

            if (rootCompDef.IsAssembly)
            {
                newCompDefId = AddInternalAssembly(strFileName, strDisplayName, strBaseUnit, rootCompDef.BaseQuantity, vaultBomStructure);
            }
            else if (rootCompDef.IsPart)
            {
                newCompDefId = AddInternalPart(strFileName, strDisplayName, strBaseUnit, rootCompDef.BaseQuantity, vaultBomStructure);
            }
            else if (rootCompDef.IsVirtualComponent)
            {
                newCompDefId = AddInternalVirtualComponent(strFileName, strDisplayName, strBaseUnit, rootCompDef.BaseQuantity, vaultBomStructure);
            }

            AddBOMInfo2WebService(newCompDefId, rootCompDef);
            rootCompDef.ID = newCompDefId;
            return;
        }

        /// <summary>
        /// Sends every entry of VecCompDefInfo in list order. Each send handles its own errors, so
        /// one failing property does not stop the rest.
        /// </summary>
        private void AddBOMInfo2WebService(long compDefId, BOMComponentDefinition compDef)
        {
            List<ComponentDefinitionInfo> infoList = compDef.VecCompDefInfo;
            foreach (ComponentDefinitionInfo compDefInfo in infoList)
            {
                AddCompDefAttr2WebService(compDefId, compDefInfo);
            }
        }

        /// <summary>
        /// Registers one BOM row under parentId. A negative row Id means no component exists yet,
        /// so one is created; otherwise the stored Id is reused and only an instance is added. Rows
        /// that are not assembly, part or virtual, or not ready, are skipped with their Id
        /// unchanged.
        /// </summary>
        public void AddComponent(BOMRowData bomRowData, long parentId)
        {
            BOMComponentDefinition bomCompDef = bomRowData.ComponentDefinition;

            if ((!bomCompDef.IsAssembly && !bomCompDef.IsPart && !bomCompDef.IsVirtualComponent) || (!bomRowData.IsReady2Vault)) return;   //Excluded

            int vaultBomStructure = 0;
            // Any exception while reading or converting the structure is caught, and
            // vaultBomStructure keeps its initial 0.
            try
            {
                ConvertBOMStructure(bomCompDef.BOMStructure, out vaultBomStructure);
            }
            catch (Exception) { }
            long newCompDefId = bomRowData.Id;
            string strFileName = bomCompDef.InternalName;
            string strDisplayName = bomCompDef.DisplayName;
            string strBaseUnit = bomCompDef.BaseUOM;

            long fileIterationId = bomCompDef.FileIterationId;

            if (newCompDefId < 0)
            {
                // Virtual components with a positive file iteration id are linked as external
                // components. Other virtual ones are created internally with units, quantity and
                // structure. Non-virtual rows are added as external components by file iteration
                // id.
                if (bomCompDef.IsVirtualComponent)
                {
                    if (bomCompDef.FileIterationId > 0)
                    {
                        newCompDefId = AddExternalComponent(strFileName, fileIterationId);
                    }
                    else
                    {
                        newCompDefId = AddInternalVirtualComponent(strFileName, strDisplayName, strBaseUnit, bomCompDef.BaseQuantity, vaultBomStructure);
                    }
                }
                else // non-virtual component
                {
                    newCompDefId = AddExternalComponent(strFileName, fileIterationId);
                }

                // Attributes are sent only for newly added virtual components that are not phantom
                // assemblies.
                if (bomCompDef.IsVirtualComponent && !bomCompDef.IsPhantomAsm)
                {
                    AddBOMInfo2WebService(newCompDefId, bomCompDef);
                }
            }

            long newInstId = -1;
            // An instance is added when either quantity is positive. Example: ItemQuantity 0 and
            // Quantity 3 with an override give an instance of quantity 0, which is then overridden
            // to 3. If both are 0, no instance is made, but the row still receives its component
            // id.
            if (bomRowData.ItemQuantity > 0 || bomRowData.Quantity > 0)
            {
                // Referenced rows get the reference structure override on their instance.
                if (bomRowData.IsReferencedComponent)
                {
                    newInstId = AddInstance(parentId, newCompDefId, Connectivity.Proxies.Document.DocumentServiceProxy.BOMStructureOverrideEnum.kReference, bomRowData.ItemQuantity);
                }
                else
                {
                    newInstId = AddInstance(parentId, newCompDefId, bomRowData.ItemQuantity);
                }

                if (bomRowData.IsQuantityOverriden)
                {
                    SetInstanceQuantityOverride(newInstId, bomRowData.Quantity);
                }
            }

            // Storing the id on both the row and its definition lets a later visit of the same row
            // skip creation. It also lets AddSchemeOccurrenceViews read the definition id.
            bomRowData.Id = newCompDefId;
            bomCompDef.ID = newCompDefId;
        }


        /// <summary>
        /// Builds the scheme views from ComponentDefinition.ID values, so components must already
        /// be registered. The model view is used as a structured view only when neither the
        /// structured nor the parts-only view is present.
        /// </summary>
        public void AddSchemeOccurrenceViews(BOMData bomData)
        {
            if (bomData.StructureView != null)
            {
                AddStructuredViewOccurrence(bomData.StructureView);
            }
            if (bomData.PartsOnlyView != null)
            {
                AddPartsOnlyViewOccurrence(bomData.PartsOnlyView);
            }
            if (bomData.StructureView == null && bomData.PartsOnlyView == null && bomData.ModelView != null)
            {
                AddStructuredViewOccurrence(bomData.ModelView);
            }
        }

        private void AddStructuredViewOccurrence(BOMRowData bomRowData)
        {
            // Top-level rows get parent occurrence -1. Deeper rows receive their parent's new
            // occurrence id from AddOccurrence.
            int schemeIndex = AddStructuredScheme(bomRowData.ComponentDefinition.ID);
            foreach (BOMRowData row in bomRowData.Children.Values)
            {
                AddOccurrence(row, -1, schemeIndex);
            }
        }

        private void AddPartsOnlyViewOccurrence(BOMRowData bomRowData)
        {
            // The parts-only scheme is created with all three flags false.
            int schemeIndex = AddPartsOnlyScheme(bomRowData.ComponentDefinition.ID, false, false, false);
            foreach (BOMRowData row in bomRowData.Children.Values)
            {
                AddOccurrence(row, -1, schemeIndex);
            }
        }

        /// <summary>
        /// Works depth-first: each row's occurrence is added before its children, so the children
        /// can take its new id as parentId. A row with no LinkModeView is skipped together with its
        /// whole subtree.
        /// </summary>
        private void AddOccurrence(BOMRowData bomRowData, long parentId, int schemeIndex)
        {
            BOMComponentDefinition compDef = bomRowData.ComponentDefinition;
            if (bomRowData.LinkModeView == null) return;    // Excluded
            long newOccurId;
            // The linked model-view row's Id is passed as the third argument, whatever value
            // earlier calls stored on that row.
            long parentOccurId = bomRowData.LinkModeView.Id;
            string schemeIndexx = bomRowData.SchemeItemNumber;

            newOccurId = this.AddSchemeOccurrence(schemeIndex, parentId, parentOccurId, bomRowData.SchemeOrder, schemeIndexx);
            // From here on the row's Id holds the occurrence id.
            bomRowData.Id = newOccurId;

            foreach (BOMRowData row in bomRowData.Children.Values)
            {
                AddOccurrence(row, newOccurId, schemeIndex);
            }
        }

        /// <summary>
        /// Reads back the BOM and writes it as XML under a BOM root, in a fixed order: components,
        /// instances, schemes, scheme occurrences, optional component attributes, then properties.
        /// </summary>
        public void XMLBOMData()
        {
            Connectivity.Proxies.Document.DocumentServiceProxy.BOM dataBOM = GetBom();

            Connectivity.Proxies.Document.DocumentServiceProxy.BOMComp[] compArray = dataBOM.CompArray;
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMInst[] instArray = dataBOM.InstArray;
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMProp[] propArray = dataBOM.PropArray;
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMCompAttr[] compAttrArray = dataBOM.CompAttrArray;
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchm[] schemeArray = dataBOM.SchmArray;
            Connectivity.Proxies.Document.DocumentServiceProxy.BOMSchmOccur[] schemeOccurs = dataBOM.SchmOccArray;

            //Log all of the BOM Info into an xml doc

            XmlDocument xmlDocument = new XmlDocument();
            // The root element must exist before the MakeXML methods run, because each appends its
            // container to DocumentElement.
            xmlDocument.LoadXml("<BOM></BOM>");

            MakeXMLComponents(xmlDocument, compArray);
            MakeXMLInstances(xmlDocument, instArray);
            MakeXMLSchemes(xmlDocument, schemeArray);
            MakeXMLSchemeOccurrence(xmlDocument, schemeOccurs);

            // A null component-attribute array just leaves out the ComponentAttributes section.
            if (compAttrArray != null)
            {
                MakeXMLComponentAttributes(xmlDocument, compAttrArray);
            }

            MakeXMLProperties(xmlDocument, propArray);

            // Save writes to a fixed local path and overwrites any file already there.
            xmlDocument.Save(@"c:\temp\xmlBOMData.xml");
        }
    }
}
