/*
 * Builds an in-memory bill of materials for an assembly document as trees of BOMRowData, one tree
 * each for the model, structured and parts-only views. The constructor resolves the document's
 * BOMComponentDefinition, and MakeBOM then picks a build path by that definition's last-save
 * release number. Below release 10 only a model view is built, by walking the assembly's top-level
 * occurrences and counting repeats. From release 10 on, the assembly's BOM views are read and each
 * is handed to BOMRowData.BuildChildBOMRows, model view first, because the other two views link
 * their rows back to model-view rows. The BOM's update state is kept in a static field that
 * BOMRowData reads while building rows.
 */
using System;
using Inventor;
using InventorBOMUtility.Properties;
using ApplicationException=System.ApplicationException;

namespace InventorBOMUtility
{
    public class BOMData
    {
        /// <summary>
        /// Bit set of BOMDataStatus values, combined with | and tested with &amp;; kUndefined
        /// starts set and is cleared once the constructor has run.
        /// </summary>
        private BOMDataStatus m_bomDataStatus;
        private ApprenticeServerDocument m_doc;
        /// <summary>
        /// Root of the model-view tree; the structured and parts-only roots point their
        /// LinkModeView at it.
        /// </summary>
        private BOMRowData m_unnameView;
        private BOMRowData m_structureView;
        private BOMRowData m_partsOnlyView;
        private BOMComponentDefinition m_bomComponentDefinition;
        /// <summary>
        /// Static, so one value is shared by every BOMData instance: each constructor resets it to
        /// false through Init, MakeBOM overwrites it from the assembly's BOM, and
        /// BOMRowData.BuildChildBOMRows reads it through RequiresUpdate.
        /// </summary>
        private static bool m_requiresUpdate;

        public BOMData(ApprenticeServerDocument doc)
        {
            // Init runs first because it nulls m_doc, which would otherwise wipe the assignment
            // that follows.
            Init();
            m_doc = doc;
            AssignComponentDefinition(doc);
            // Clearing kUndefined leaves IsDataGood to depend only on the resolved component
            // definition.
            SetFLag(BOMDataStatus.kUndefined, false);
 
        }

        private void Init()
        {
            m_bomDataStatus = BOMDataStatus.kUndefined;
            m_doc = null;
            m_unnameView = null ;
            m_structureView = null;
            m_partsOnlyView = null;
            m_bomComponentDefinition = null;
            m_requiresUpdate = false;
        }

        private void AssignComponentDefinition(ApprenticeServerDocument doc)
        {
            m_bomComponentDefinition = BOMComponentDefinition.GetComponentDefinition(doc);
            
        }


        /// <summary>
        /// Adds the bits of flag when setValue is true and removes them when false, writing only if
        /// the state changes; e.g. with kAllLevels|kStructureView set, SetFLag(kAllLevels, false)
        /// leaves kStructureView.
        /// </summary>
        private void SetFLag(BOMDataStatus flag, bool setValue)
        {
           bool bFlag = GetFlag(flag);
           if (setValue && !bFlag)
           {
               m_bomDataStatus |= flag;
           }
           else if (!setValue)
           {
               if (bFlag)
               {
                   m_bomDataStatus = m_bomDataStatus & ~flag;
               }
           }
        
        }

        /// <summary>
        /// True when any bit of eFlag is set in the status.
        /// </summary>
        private bool GetFlag(BOMDataStatus eFlag)
        {

            bool flag =false;

            flag = (m_bomDataStatus & eFlag) == 0 ? false : true;

            return flag;

        }



        private bool GetBOMAllLevels()
        {
               return this.GetFlag(BOMDataStatus.kAllLevels);

        }

        private void SetBOMAllLevels(bool b)
        {
            SetFLag(BOMDataStatus.kAllLevels, b);

        }

        private bool GetBOMStructureViewEnabled()
        {
            return this.GetFlag(BOMDataStatus.kStructureView) ;
        }

        private void SetBOMStructureViewEnabled(bool b)
        {
            SetFLag(BOMDataStatus.kStructureView, b);
        }

        private bool GetBOMPartsOnlyViewEnabled()
        {
            return this.GetFlag(BOMDataStatus.kPartsOnlyView) ;
        }

        private void SetBOMPartsOnlyViewEnabled(bool b)
        {
            SetFLag(BOMDataStatus.kPartsOnlyView, b);
        }

        public bool IsDataGood()
        {
            return !GetFlag(BOMDataStatus.kUndefined) && m_bomComponentDefinition != null && m_bomComponentDefinition.IsDataGood;
        }

        /// <summary>
        /// Returns without building if either argument is null; m_bomComponentDefinition must
        /// already be resolved, since its release number is read with no null check.
        /// </summary>
        public void MakeBOM(ApprenticeServerDocument doc, AssemblyComponentDefinition asmCompDef)
        {
            if (doc == null || asmCompDef == null)
            {
                return;
            }
 
            if (this.m_bomComponentDefinition.LastSaveReleaseNumber < 10)
            {
                MakeBOMR9OrOlder(asmCompDef);
            }
            else
            {
                MakeBOM(asmCompDef);
            }
        }

        public BOMComponentDefinition GetComponentDefinition()
        {
            return m_bomComponentDefinition;
        }

        public BOMRowData ModelView
        {
           get { return m_unnameView; }
           set { m_unnameView = value; }
        }

        public BOMRowData StructureView
        {
            get { return m_structureView; }
            set { m_structureView = value; }
        }

        public BOMRowData PartsOnlyView
        {
            get { return m_partsOnlyView; }
            set { m_partsOnlyView = value; }
        }
        

        /// <summary>
        /// Release 9 and older: builds only the model view, one child per distinct component
        /// definition among the top-level occurrences, counting how often each appears.
        /// </summary>
        private void MakeBOMR9OrOlder(AssemblyComponentDefinition asmCompDef)
        {
            if (asmCompDef == null)
            {
                return;
            }
            

            m_unnameView = new BOMRowData(m_doc);
            

            ComponentOccurrences compOccurrences = asmCompDef.Occurrences;
            if (compOccurrences == null)
            {
                return;
            }
            int iComp = 0;
            iComp = compOccurrences.Count;

            long iCount = 0;
            BOMRowData childBOMRowData = null;

            // Inventor collections are 1-based, hence 1 to Count inclusive.
            for (int i = 1; i <= iComp; i++)
            {
                ComponentOccurrence compOccurrence = compOccurrences[i];
                if (compOccurrence != null)
                {
                    ComponentDefinition compDef = compOccurrence.Definition;
                    if (compDef != null)
                    {
                        ObjectTypeEnum etype = compDef.Type;
                        // Virtual components are skipped and get no row.
                        if ((int)ObjectTypeEnum.kVirtualComponentDefinitionObject != (int)etype)
                        {
                            m_unnameView.UpdateChildBOMRowData(BOMViewEnum.MODEL_VIEW, compDef, null, out childBOMRowData);
                            if (childBOMRowData != null)
                            {
                                childBOMRowData.LinkModeView = childBOMRowData;
                                // A new key grows ChildrenSize past the number already counted, so
                                // the row starts at 1; a repeated key leaves the size unchanged
                                // and adds 1. Occurrences A, B, A give A quantity 2 and B quantity
                                // 1.
                                if (m_unnameView.ChildrenSize > iCount)
                                {
                                    
                                    iCount++;
                                    childBOMRowData.ItemQuantity = 1;
                                    childBOMRowData.Quantity = 1.00;

                                }
                                else
                                {
                                    childBOMRowData.ItemQuantity += 1;
                                    childBOMRowData.Quantity += 1.00;

                                }
                       
                                if (compOccurrence != null)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(compOccurrence);
                                    compOccurrence = null;
                                }

                                if (compDef != null)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(compDef);
                                    compDef = null;
                                }
                            }
                        }
                    }
                }

            }

            if (compOccurrences != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(compOccurrences);
                compOccurrences = null;
            }

        }

        /// <summary>
        /// Release 10 and newer: copies the BOM's settings into the flags, finds the three views
        /// and builds each that exists.
        /// </summary>
        private void MakeBOM(AssemblyComponentDefinition asmCompDef)
        {


            BOM bom = asmCompDef.BOM;
            bool flag = bom.RequiresUpdate;
            // Stored in the static field so BOMRowData.BuildChildBOMRows can decide whether a row
            // without component definitions ends the build or is skipped.
            m_requiresUpdate = flag;
            flag = bom.PartsOnlyViewEnabled;
            SetBOMPartsOnlyViewEnabled(flag);

            // Only above 10; at exactly 10 the all-levels and structured-view flags keep their
            // values.
            if (this.m_bomComponentDefinition.LastSaveReleaseNumber > 10)
            {
                flag = bom.StructuredViewFirstLevelOnly;
                this.SetBOMAllLevels( !flag);
                
                flag =bom.StructuredViewEnabled; 
                SetBOMStructureViewEnabled( flag);
            }


            //Sequencially build the views we want: model, structured, parts only

            BOMViews bomViews = bom.BOMViews;

            int iViews = bomViews.Count;


            BOMView bomViewModel = null;
            BOMView bomViewStructured = null;
            BOMView bomViewPartsOnly = null;


            // At release 10 the views are taken by position (model first, structured second), and
            // a parts-only view only when more than two exist.
            if (11 > this.m_bomComponentDefinition.LastSaveReleaseNumber)
            {

                bomViewModel = bomViews[1];
                bomViewStructured = bomViews[2];
                if (2 < iViews)
                {
                    bomViewPartsOnly = bomViews[3];
                }
            }
            else
            {
                // Later releases match each view by its ViewType instead of by position.
                for (int i = 1; i <= iViews; i++)
                {
                    BOMView view = bomViews[i];
                    BOMViewTypeEnum etype = view.ViewType;
                    if ((int)BOMViewTypeEnum.kModelDataBOMViewType == (int)etype)
                    {
                        bomViewModel = view;
                    }
                    else if ((int)BOMViewTypeEnum.kStructuredBOMViewType == (int)etype)
                    {
                        bomViewStructured = view;
                    }
                    else if ((int)BOMViewTypeEnum.kPartsOnlyBOMViewType == (int)etype)
                    {
                        bomViewPartsOnly = view;
                    }
                }
            }
            // Model view must be built first: BuildFromBOMView links the structured and parts-only
            // roots to m_unnameView, and their rows search its tree.
            if (bomViewModel != null)
            {
                BuildFromBOMView(BOMViewEnum.MODEL_VIEW, bomViewModel);
            }
            if (bomViewStructured != null)
            {
                BuildFromBOMView(BOMViewEnum.STRUCTURED_VIEW, bomViewStructured);
            }
            if (bomViewPartsOnly != null)
            {
                BuildFromBOMView(BOMViewEnum.PARTSONLY_VIEW, bomViewPartsOnly);
            }

            //ReleaseCOMObject

            if (bomViewModel != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bomViewModel);
                bomViewModel = null;
            }
            if (bomViewStructured != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bomViewStructured);
                bomViewStructured = null;
            }
            if (bomViewPartsOnly != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bomViewPartsOnly);
                bomViewPartsOnly = null;
            }

            if (bomViews != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bomViews);
                bomViews = null;
            }

            if (bom != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bom);
                bom = null;
            }

        }

        /// <summary>
        /// Creates a fresh root for the view, replacing any earlier tree for it, links it to the
        /// model root and fills it from the view's rows.
        /// </summary>
        private void BuildFromBOMView(BOMViewEnum viewId, BOMView bomView)
        {
            bool allLevels = true;
            BOMRowData bomRowData = null;

            switch (viewId)
            {
                case BOMViewEnum.MODEL_VIEW:
                    m_unnameView = new BOMRowData(m_doc);
                    bomRowData = m_unnameView;
                    // For the model view, sub-levels are expanded when all levels are wanted or a
                    // parts-only view is enabled; the other views always pass true.
                    allLevels = this.GetBOMAllLevels() || this.GetBOMPartsOnlyViewEnabled();
                    m_unnameView.LinkModeView = m_unnameView;
                    break;
                case BOMViewEnum.STRUCTURED_VIEW:
                    m_structureView = new BOMRowData(m_doc);
                    bomRowData = m_structureView;
                    m_structureView.LinkModeView = m_unnameView;
                    break;
                case BOMViewEnum.PARTSONLY_VIEW:
                    m_partsOnlyView = new BOMRowData(m_doc);
                    bomRowData = m_partsOnlyView;
                    m_partsOnlyView.LinkModeView = m_unnameView;
                    break;
                default:

                    break;
            }
            

            BOMRowsEnumerator bomRows = bomView.BOMRows;
            bomRowData.BuildChildBOMRows(viewId, bomRows, allLevels);
            if (bomRows != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(bomRows);
                bomRows = null;
            }


        }

        /// <summary>
        /// Static and shared across instances; see the field comment.
        /// </summary>
        public static bool RequiresUpdate
        {
            get { return m_requiresUpdate; }
            set { m_requiresUpdate = value; }
        }

    }
}
