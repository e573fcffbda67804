/*
 * Holds one bill-of-materials row and its children, keyed by component key, with quantity, item
 * quantity, item number, row order and status flags. BuildChildBOMRows walks an Inventor BOM row
 * collection, turning each row into a child through UpdateChildBOMRowData, which either creates a
 * row or repopulates the one already stored under the same key. Rows in the structured and
 * parts-only views are linked through LinkModeView to the row of the same component in the model
 * view, found by a recursive key search. Sub-levels are expanded either from the row's child rows
 * or, for release 10 model views, from the sub-assembly's own BOM. COM objects obtained during the
 * walk are released with Marshal.ReleaseComObject as each row finishes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Inventor;
using InventorBOMUtility.Properties;
using ApplicationException=System.ApplicationException;

namespace InventorBOMUtility
{
    public class BOMRowData
    {
        /// <summary>
        /// Children keyed by the string from GenericUtil.GetBOMComponentKey; one entry per key, so
        /// rows for the same component merge.
        /// </summary>
        private Dictionary<string, BOMRowData> m_childrenBOMRowCollection = new Dictionary<string, BOMRowData>();
        private BOMComponentDefinition m_bomComponentDefinition;
        /// <summary>
        /// For a model-view row this points to itself; for other views, to the model-view row of
        /// the same component.
        /// </summary>
        private BOMRowData m_associateInModeView;
        private long m_id;
        private BOMRowDataStatus m_bomRowDataStatus;
        private double m_quantity;
        private int m_itemQuantity;
        private string m_strItemNumber =string.Empty;
        private int m_schemeOrder;

        public BOMRowData()
        {
            Init();
        }

        /// <summary>
        /// allLevels is passed as true, so a model-view row records the BOM structure and other
        /// views record the item number.
        /// </summary>
        public BOMRowData(BOMViewEnum viewId, ComponentDefinition compDef, BOMRow bomRow)
        {
            Init();
            AssignComponentDefinition(compDef);
            PopulateBOMRow(viewId, bomRow, true);
            SetFlag(BOMRowDataStatus.kUndefined, false);
        }

        public BOMRowData(ApprenticeServerDocument doc)
        {
            Init();
            AssignComponentDefinition(doc);
            SetFlag(BOMRowDataStatus.kUndefined, false);
        }

        private void Init()
        {
            m_bomRowDataStatus = BOMRowDataStatus.kUndefined;
            // -1 marks quantities, order and id not yet filled; a row created without a BOMRow
            // keeps these values.
            m_itemQuantity = -1;
            m_quantity = -1;
            m_schemeOrder = -1;
            m_strItemNumber = string.Empty;
            m_id = -1;
            m_bomComponentDefinition = null;
            m_associateInModeView = null;
        }

        public static void ReleaseCollection()
        {
            BOMComponentDefinition.ReleaseCollections();
        }

        public bool IsReady2Vault
        {
            get { return !GetFlag (BOMRowDataStatus.kUndefined); }
        }
        
        public  bool IsReferencedComponent
        {
            get { return GetFlag(BOMRowDataStatus.kReferencedComponent); }
        }

        public bool IsDataGood
        {
            get
            {
                return !GetFlag(BOMRowDataStatus.kUndefined);
            }
        }

        public bool IsQuantityOverriden
        {
            get
            {
                return GetFlag(BOMRowDataStatus.kQuantityOverriden);
            }
        }

        public int ChildrenSize
        {
            get { return m_childrenBOMRowCollection.Count; }
        }

        public Dictionary<string, BOMRowData> Children
        {
            get { return m_childrenBOMRowCollection; }
            set { m_childrenBOMRowCollection = value; }
        }

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public double Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public int ItemQuantity
        {
            get { return m_itemQuantity; }
            set { m_itemQuantity = value; }
        }

        public string SchemeItemNumber
        {
            get { return m_strItemNumber; }
            set { m_strItemNumber = value; }
        }

        public int SchemeOrder
        {
            get { return m_schemeOrder; }
            set { m_schemeOrder = value; }
        }

        public BOMComponentDefinition ComponentDefinition
        {
            get { return m_bomComponentDefinition; }
            set { m_bomComponentDefinition = value; }
        }

        public BOMRowData LinkModeView
        {
            get { return m_associateInModeView; }
            set { m_associateInModeView = value; }
        }

        /// <summary>
        /// Iterates rows 1 to Count; a row whose component definitions cannot be read ends the
        /// whole walk when RequiresUpdate is false, and is only skipped when it is true.
        /// </summary>
        public void BuildChildBOMRows(BOMViewEnum viewId, BOMRowsEnumerator bomRows, bool allLevels)
        {
            int bomCount = bomRows.Count;
           

            ComponentDefinitionsEnumerator rowCompDefs = null;

            BOMRow bomRow = null;
            ComponentDefinition bomRowCompDef = null;

            for (int i = 1; i <= bomCount; i++)
            {
                bomRow = bomRows[i];
                // An exception from ComponentDefinitions is swallowed and rowCompDefs keeps
                // whatever value it already had.
                try
                {
                    rowCompDefs = bomRow.ComponentDefinitions;
                }
                catch
                {

                }
                if (rowCompDefs == null)
                {
                    if (!BOMData.RequiresUpdate )
                    {
                        return;
                    }
                    continue;
                }
                bomRowCompDef = GetBOMRowCompDef(rowCompDefs);

                if (bomRowCompDef != null)
                {
                    BOMRowData childBOMRowData = null;
                    UpdateChildBOMRowData(viewId, bomRowCompDef, bomRow, out childBOMRowData);
                    // Position of the row within its BOM collection, 1-based.
                    childBOMRowData.SchemeOrder = i;
                    if (viewId != BOMViewEnum.MODEL_VIEW)
                    {
                        // Looks up the model-view row by lowercased component key in the tree
                        // under this row's LinkModeView; idata is null when no match exists.
                        BOMRowData idata = LinkModeView.GetChildBOMRowData(childBOMRowData.ComponentDefinition.Key.ToLower());
                        childBOMRowData.LinkModeView = idata;
                    }
                    else
                    {
                        childBOMRowData.LinkModeView = childBOMRowData;
                    }
                    // Phantom assemblies are always expanded, even when only the first level is
                    // requested.
                    if (allLevels || childBOMRowData.ComponentDefinition.IsPhantomAsm)
                    {
                        // At release 10 only model-view assemblies are expanded, from the
                        // sub-assembly's own BOM; later releases recurse into the row's child rows
                        // in every view.
                        if (m_bomComponentDefinition.LastSaveReleaseNumber == 10)
                        {
                            if (childBOMRowData.ComponentDefinition.IsAssembly)
                            {
                                if (BOMViewEnum.MODEL_VIEW == viewId)
                                {
                                    AssemblyComponentDefinition asmCompDef = bomRowCompDef as AssemblyComponentDefinition;
                                    BuildPhantomModeViewR10(asmCompDef, childBOMRowData);
                                    if (asmCompDef != null)
                                    {
                                        Marshal.ReleaseComObject(asmCompDef);
                                        asmCompDef = null;
                                        // bomRowCompDef refers to the same object as asmCompDef,
                                        // so nulling it keeps the release below from running twice
                                        // on it.
                                        bomRowCompDef = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            BOMRowsEnumerator bomRowChildren = bomRow.ChildRows;
                            if (bomRowChildren != null)
                            {
                                childBOMRowData.BuildChildBOMRows(viewId, bomRowChildren, allLevels);
                            }
                            if (bomRowChildren != null)
                            {
                                Marshal.ReleaseComObject(bomRowChildren);
                                bomRowChildren = null;
                            }
                        }

                    }

               

                    if (bomRow != null)
                    {
                        Marshal.ReleaseComObject(bomRow);
                        bomRow = null;
                    }
                    if (bomRowCompDef != null)
                    {
                        Marshal.ReleaseComObject(bomRowCompDef);
                        bomRowCompDef = null;
                    }
                    if (rowCompDefs != null)
                    {
                        Marshal.ReleaseComObject(rowCompDefs);
                        rowCompDefs = null;
                    }
                }
            }
        }

        /// <summary>
        /// Repopulates an existing child when the key is already present, otherwise creates and
        /// adds one; childBOMRowData is set in both cases.
        /// </summary>
        public void UpdateChildBOMRowData(BOMViewEnum eViewId, ComponentDefinition compDef,BOMRow parentBomData, out BOMRowData childBOMRowData)
        {
            ApprenticeServerDocument doc = compDef.Document as ApprenticeServerDocument;
            string strBOMCompKey = GenericUtil.GetBOMComponentKey(compDef);

            BOMRowData bomRowData = null;

            if (m_childrenBOMRowCollection.ContainsKey(strBOMCompKey))
            {
                
                bomRowData = m_childrenBOMRowCollection[strBOMCompKey];
                bomRowData.PopulateBOMRow(eViewId, parentBomData, true);
                
            }
            else
            {
                bomRowData = new BOMRowData(eViewId, compDef, parentBomData);
                m_childrenBOMRowCollection.Add(strBOMCompKey, bomRowData);
                
            }

            childBOMRowData = bomRowData;

            // The document fetched from compDef is released before returning.
            if (doc != null)
            {
                Marshal.ReleaseComObject(doc);
                doc = null;
            }


        } 
        public BOMRowData GetChildBOMRowData(ApprenticeServerDocument doc)
        {
            if (doc == null)
            {
                return null;
            }
            string strKey = GenericUtil.GetBOMComponentKey(doc);
            return GetChildBOMRowData(strKey);
        }


        /// <summary>
        /// Tries this level with the lowercased key, then searches assembly children depth-first
        /// and returns the first match; returns null when no descendant matches.
        /// </summary>
        public BOMRowData GetChildBOMRowData(string strBOMCompKey)
        {
            if (m_childrenBOMRowCollection.ContainsKey(strBOMCompKey.ToLower()))
            {
                return m_childrenBOMRowCollection[strBOMCompKey.ToLower()];
            }
            else
            {
                foreach (BOMRowData asm in m_childrenBOMRowCollection.Values)
                {
                    if (asm.ComponentDefinition.IsAssembly)
                    {
                        BOMRowData rowdata = null;
                        rowdata = asm.GetChildBOMRowData(strBOMCompKey);
                        if (rowdata != null)
                        {
                            return rowdata;
                        }
                    }
                }
            }
            return null;
        }

        public void AssignComponentDefinition(ApprenticeServerDocument doc)
        {
            m_bomComponentDefinition = BOMComponentDefinition.GetComponentDefinition(doc);
            
        }

        public void AssignComponentDefinition(ComponentDefinition compDef)
        {
            m_bomComponentDefinition = BOMComponentDefinition.GetComponentDefinition(compDef);
            
        }

        /// <summary>
        /// Sets or clears the bits of eFlag, writing only when the state changes.
        /// </summary>
        public void SetFlag(BOMRowDataStatus eFlag, bool bSet)
        {
            bool flag = GetFlag(eFlag);
            if (bSet && !flag)
            {
                m_bomRowDataStatus |= eFlag;
            }
            else if (!bSet)
            {
                if (flag)
                {
                    m_bomRowDataStatus = m_bomRowDataStatus & ~eFlag;
                }
            }

        }

        public bool GetFlag(BOMRowDataStatus eFlag)
        {

            if ((m_bomRowDataStatus & eFlag) != 0)
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// Sets Id to -1 on every descendant; a null child value ends the walk over the remaining
        /// siblings at that level.
        /// </summary>
        public void ResetChildrenIds()
        {
            BOMRowData row = null;

            foreach (KeyValuePair<string, BOMRowData> kvp in this.Children)
            {

                row = kvp.Value;

                if (row == null)
                {
                    break;
                }

                row.Id = -1;

                row.ResetChildrenIds();


            }

        }

        /// <summary>
        /// Returns at once on a null row, so a row built without a BOMRow keeps its -1 quantities.
        /// </summary>
        public void PopulateBOMRow(BOMViewEnum eViewId, BOMRow BOMrow, bool allLevels)
        {
            if (BOMrow == null)
            {
                return;
            }

            string strTotalQuantity = BOMrow.TotalQuantity;
            // Takes the leading number of the total quantity text: "  3.5 in" gives "3.5" and then
            // 3.5; text with no leading digits, such as "each", raises FormatException.
            Regex re = new Regex(@"^\s*(?<qty>\d+\.*\d*)");

            Match m = re.Match(strTotalQuantity);
            if (m.Success)
            {
                strTotalQuantity = m.Groups[1].Value;
            }
            else
            {
                throw new FormatException();
            }

            // Invariant culture so "." is always the decimal separator.
            m_quantity = double.Parse(strTotalQuantity, CultureInfo.InvariantCulture);

            m_itemQuantity = BOMrow.ItemQuantity;



            //Update the flag with the quantity overridden
            bool flag = BOMrow.TotalQuantityOverridden;
            SetFlag(BOMRowDataStatus.kQuantityOverriden, flag);

            if (allLevels)
            {
                if (eViewId == BOMViewEnum.MODEL_VIEW)
                {
                    BOMStructureEnum bomstruct = BOMrow.BOMStructure;
                    m_bomComponentDefinition.BOMStructure = bomstruct;

                    //We should not set it if it was already set when
                    //we walked the assembly structure separated from
                    //the BOMRow..ReferencedComponents are only returned
                    //when you walk the assembly!  If the reference is in twice
                    //the flag will be set with the second reference and
                    //the BOMRow will say not reference.
                    if (!GetFlag(BOMRowDataStatus.kReferencedComponent))
                    {
                        SetFlag(BOMRowDataStatus.kReferencedComponent, BOMStructureEnum.kReferenceBOMStructure == bomstruct);
                    }

                    if (BOMStructureEnum.kDefaultBOMStructure == m_bomComponentDefinition.BOMStructure || BOMStructureEnum.kReferenceBOMStructure == m_bomComponentDefinition.BOMStructure)
                    {
                        m_bomComponentDefinition.BOMStructure=bomstruct;
                        
                    }
                }
                else if (eViewId == BOMViewEnum.PARTSONLY_VIEW || eViewId == BOMViewEnum.STRUCTURED_VIEW)
                {
                    m_strItemNumber = BOMrow.ItemNumber;
                }

            }



        }

        private void PopulatePartAsm(ApprenticeServerDocument doc, ComponentDefinition compDef)
        {

        }

        private void PopulateCompDef(ComponentDefinition compDef)
        {

        }

        private void PopulateDoc(ApprenticeServerDocument doc)
        {

        }

        private void GetProperty(PropertySet propSet, long propId, object varVal)
        {
        }

        private void AddCompDefInfo(PropertySets propSets, PropSetIdEnum propSetId, long propId, string propDisplayName, string propIdName)
        {
        }

        /// <summary>
        /// Fills associateInModeView from the sub-assembly's own BOM, taking the first view by
        /// position as the model view and expanding all levels.
        /// </summary>
        private void BuildPhantomModeViewR10(AssemblyComponentDefinition asmCompDef, BOMRowData associateInModeView)
        {
            BOM bomDefinition = asmCompDef.BOM;


            BOMViews bomViews = bomDefinition.BOMViews;

            int bk1 = bomViews.Count;
            BOMView bomViewModel = bomViews[1];
      
            BOMRowsEnumerator bomRowsLevels = bomViewModel.BOMRows;
            
            if (bomRowsLevels != null)
            {
                associateInModeView.BuildChildBOMRows(BOMViewEnum.MODEL_VIEW, bomRowsLevels, true);

            }

            if (bomDefinition != null)
            {
                Marshal.ReleaseComObject(bomDefinition);
                bomDefinition = null;
            }
            if (bomViews != null)
            {
                Marshal.ReleaseComObject(bomViews);
                bomViews = null;
            }

            if (bomViewModel != null)
            {
                Marshal.ReleaseComObject(bomViewModel);
                bomViewModel = null;
            }



            if (bomRowsLevels != null)
            {
                Marshal.ReleaseComObject(bomRowsLevels);
                bomRowsLevels = null;
            }
        }

        /// <summary>
        /// Returns the first definition unless it is not an assembly, in which case the first
        /// assembly among the rest wins; e.g. part, part, assembly returns the assembly.
        /// Non-assembly candidates checked in the loop are released; with no assembly the first is
        /// returned, and null on an empty collection.
        /// </summary>
        private ComponentDefinition GetBOMRowCompDef(ComponentDefinitionsEnumerator compDefs)
        {
            ComponentDefinition result = null;

            int iCount = compDefs.Count;

            if (0 < iCount)
            {
                result = compDefs[1];

                if ((int) ObjectTypeEnum.kAssemblyComponentDefinitionObject != (int) result.Type)
                {
                    for (int i = 2; i <= iCount; i++)
                    {
                        ComponentDefinition comp = compDefs[i];
                        if (comp != null && (int) ObjectTypeEnum.kAssemblyComponentDefinitionObject == (int) comp.Type)
                        {
                            result = comp;
                            break;
                        }
                        if (comp != null)
                        {
                            Marshal.ReleaseComObject(comp);
                            comp = null;
                        }
                    }
                }
            }
            return result;
        }
    }
}
