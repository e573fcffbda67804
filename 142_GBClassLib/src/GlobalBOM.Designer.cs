namespace GBClassLib
{
    public partial class GlobalBOM : GBResizableForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalBOM));
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem1 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem2 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem3 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem4 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem5 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem6 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem7 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            this.enableBOMView = new DevExpress.XtraBars.BarButtonItem();
            this.disableBOMView = new DevExpress.XtraBars.BarButtonItem();
            this.viewProperties = new DevExpress.XtraBars.BarButtonItem();
            this.exportBOMData = new DevExpress.XtraBars.BarButtonItem();
            this.insertBOMInNotebook = new DevExpress.XtraBars.BarButtonItem();
            this.sortButton = new DevExpress.XtraBars.BarButtonItem();
            this.renumberButton = new DevExpress.XtraBars.BarButtonItem();
            this.chooseColumnsButton = new DevExpress.XtraBars.BarButtonItem();
            this.createIPropButton = new DevExpress.XtraBars.BarButtonItem();
            this.viewOptions = new DevExpress.XtraBars.BarSubItem();
            this.factoryMemberComboBox = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bomImageList = new System.Windows.Forms.ImageList(this.components);
            this.showModelDataButton = new DevExpress.XtraBars.BarButtonItem();
            this.clearModelDataButton = new DevExpress.XtraBars.BarButtonItem();
            this.rowMergeButton = new DevExpress.XtraBars.BarButtonItem();
            this.updateMassPropertiesButton = new DevExpress.XtraBars.BarButtonItem();
            this.FormulaBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.FormulabarEditbox = new DevExpress.XtraBars.BarEditItem();
            this.bomFormulaEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rhcmOpen = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmRenumber = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmExpandAllChildren = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmCollapseAllChildren = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmCopy = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmPaste = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmCapitalize = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmFind = new DevExpress.XtraBars.BarButtonItem();
            this.rhcmReplace = new DevExpress.XtraBars.BarButtonItem();
            this.qecmCalculateQuantity = new DevExpress.XtraBars.BarButtonItem();
            this.qecmStaticQuantity = new DevExpress.XtraBars.BarButtonItem();
            this.iccmRenumber = new DevExpress.XtraBars.BarButtonItem();
            this.iccmLock = new DevExpress.XtraBars.BarButtonItem();
            this.qtyMethodImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bomStructureImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bomDesignStateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bomLockImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bomMaterialComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bomThumbnailEditor = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bomDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bomCalcEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.bomHyperlinkEditor = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.bomYesNoEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.BOMToolbar = new DevExpress.XtraBars.Bar();
            this.BOMFormulabar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.bomStateImageList = new System.Windows.Forms.ImageList(this.components);
            this.paramName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.paramVal = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bomUnitPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.bomUnitPopupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.bomUnitPopupCancel = new System.Windows.Forms.Button();
            this.bomUnitPopupOK = new System.Windows.Forms.Button();
            this.bomUnitPopupTree = new System.Windows.Forms.TreeView();
            this.bomParamPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.bomParamPopupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.bomParamPopupCancel = new System.Windows.Forms.Button();
            this.bomParamPopupOK = new System.Windows.Forms.Button();
            this.bomParamPopupTree = new DevExpress.XtraTreeList.TreeList();
            this.bomToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.rowHeaderContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridCellContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.qtyEditContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.viewOptionsContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemCellContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemIconContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.doneButton = new System.Windows.Forms.Button();
            this.bomHelpButton = new System.Windows.Forms.Button();
            this.ImportLayouts = new System.Windows.Forms.Button();
            this.ExportLayouts = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomFormulaEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtyMethodImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomStructureImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomDesignStateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomLockImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomMaterialComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomThumbnailEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomCalcEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomHyperlinkEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomYesNoEditor)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomUnitPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomUnitPopupContainerControl)).BeginInit();
            this.bomUnitPopupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupContainerControl)).BeginInit();
            this.bomParamPopupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowHeaderContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCellContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtyEditContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewOptionsContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCellContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemIconContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // enableBOMView
            // 
            this.enableBOMView.AllowAllUp = true;
            this.enableBOMView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.enableBOMView, "enableBOMView");
            this.enableBOMView.GroupIndex = 1;
            this.enableBOMView.Id = 8;
            this.enableBOMView.Name = "enableBOMView";
            this.enableBOMView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.enableBOMView_ItemClick);
            // 
            // disableBOMView
            // 
            this.disableBOMView.AllowAllUp = true;
            this.disableBOMView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.disableBOMView, "disableBOMView");
            this.disableBOMView.GroupIndex = 1;
            this.disableBOMView.Id = 9;
            this.disableBOMView.Name = "disableBOMView";
            this.disableBOMView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.disableBOMView_ItemClick);
            // 
            // viewProperties
            // 
            resources.ApplyResources(this.viewProperties, "viewProperties");
            this.viewProperties.Id = 10;
            this.viewProperties.Name = "viewProperties";
            this.viewProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewProperties_ItemClick);
            // 
            // exportBOMData
            // 
            resources.ApplyResources(this.exportBOMData, "exportBOMData");
            this.exportBOMData.Id = 1;
            this.exportBOMData.ImageIndex = 16;
            this.exportBOMData.Name = "exportBOMData";
            this.exportBOMData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportBOM_ItemClick);
            // 
            // insertBOMInNotebook
            // 
            resources.ApplyResources(this.insertBOMInNotebook, "insertBOMInNotebook");
            this.insertBOMInNotebook.Id = 2;
            this.insertBOMInNotebook.ImageIndex = 44;
            this.insertBOMInNotebook.Name = "insertBOMInNotebook";
            this.insertBOMInNotebook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.insertIntoNB_ItemClick);
            // 
            // sortButton
            // 
            resources.ApplyResources(this.sortButton, "sortButton");
            this.sortButton.Id = 3;
            this.sortButton.ImageIndex = 21;
            this.sortButton.Name = "sortButton";
            this.sortButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sortButton_ItemClick);
            // 
            // renumberButton
            // 
            resources.ApplyResources(this.renumberButton, "renumberButton");
            this.renumberButton.Id = 4;
            this.renumberButton.ImageIndex = 43;
            this.renumberButton.Name = "renumberButton";
            this.renumberButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renumberButton_ItemClick);
            // 
            // chooseColumnsButton
            // 
            resources.ApplyResources(this.chooseColumnsButton, "chooseColumnsButton");
            this.chooseColumnsButton.Id = 5;
            this.chooseColumnsButton.ImageIndex = 14;
            this.chooseColumnsButton.Name = "chooseColumnsButton";
            this.chooseColumnsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chooseColumns_ItemClick);
            // 
            // createIPropButton
            // 
            resources.ApplyResources(this.createIPropButton, "createIPropButton");
            this.createIPropButton.Id = 6;
            this.createIPropButton.ImageIndex = 15;
            this.createIPropButton.Name = "createIPropButton";
            this.createIPropButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.createNewIProp_ItemClick);
            // 
            // viewOptions
            // 
            resources.ApplyResources(this.viewOptions, "viewOptions");
            this.viewOptions.Id = 7;
            this.viewOptions.ImageIndex = 45;
            this.viewOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.enableBOMView),
            new DevExpress.XtraBars.LinkPersistInfo(this.disableBOMView),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewProperties, true)});
            this.viewOptions.Name = "viewOptions";
            this.viewOptions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // factoryMemberComboBox
            // 
            resources.ApplyResources(this.factoryMemberComboBox, "factoryMemberComboBox");
            this.factoryMemberComboBox.Edit = this.repositoryItemImageComboBox1;
            this.factoryMemberComboBox.Id = 11;
            this.factoryMemberComboBox.Name = "factoryMemberComboBox";
            this.factoryMemberComboBox.VisibleWhenVertical = true;
            this.factoryMemberComboBox.Width = 200;
            this.factoryMemberComboBox.EditValueChanged += new System.EventHandler(this.factoryMemberChanged);
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.bomImageList;
            // 
            // bomImageList
            // 
            this.bomImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("bomImageList.ImageStream")));
            this.bomImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.bomImageList.Images.SetKeyName(0, "each.bmp");
            this.bomImageList.Images.SetKeyName(1, "length.bmp");
            this.bomImageList.Images.SetKeyName(2, "mass.bmp");
            this.bomImageList.Images.SetKeyName(3, "lot.bmp");
            this.bomImageList.Images.SetKeyName(4, "");
            this.bomImageList.Images.SetKeyName(5, "normal.bmp");
            this.bomImageList.Images.SetKeyName(6, "phantom.bmp");
            this.bomImageList.Images.SetKeyName(7, "reference.bmp");
            this.bomImageList.Images.SetKeyName(8, "purchased.bmp");
            this.bomImageList.Images.SetKeyName(9, "inseparable.bmp");
            this.bomImageList.Images.SetKeyName(10, "insertrow.bmp");
            this.bomImageList.Images.SetKeyName(11, "deleterow.bmp");
            this.bomImageList.Images.SetKeyName(12, "showrowmerge.bmp");
            this.bomImageList.Images.SetKeyName(13, "hiderowmerge.bmp");
            this.bomImageList.Images.SetKeyName(14, "choosecolumns.bmp");
            this.bomImageList.Images.SetKeyName(15, "newiprop.bmp");
            this.bomImageList.Images.SetKeyName(16, "exportbomdata.bmp");
            this.bomImageList.Images.SetKeyName(17, "togglesettings.bmp");
            this.bomImageList.Images.SetKeyName(18, "structuredview.bmp");
            this.bomImageList.Images.SetKeyName(19, "partsonlyview.bmp");
            this.bomImageList.Images.SetKeyName(20, "help.bmp");
            this.bomImageList.Images.SetKeyName(21, "ascending.bmp");
            this.bomImageList.Images.SetKeyName(22, "descending.bmp");
            this.bomImageList.Images.SetKeyName(23, "structuredview.bmp");
            this.bomImageList.Images.SetKeyName(24, "partsonlyview.bmp");
            this.bomImageList.Images.SetKeyName(25, "locked.bmp");
            this.bomImageList.Images.SetKeyName(26, "unlocked.bmp");
            this.bomImageList.Images.SetKeyName(27, "done.bmp");
            this.bomImageList.Images.SetKeyName(28, "structureview.bmp");
            this.bomImageList.Images.SetKeyName(29, "assemblyview.bmp");
            this.bomImageList.Images.SetKeyName(30, "engineernotebook.bmp");
            this.bomImageList.Images.SetKeyName(31, "Part.bmp");
            this.bomImageList.Images.SetKeyName(32, "Assembly.bmp");
            this.bomImageList.Images.SetKeyName(33, "virtualpart.bmp");
            this.bomImageList.Images.SetKeyName(34, "rollupresultant.bmp");
            this.bomImageList.Images.SetKeyName(35, "rollupparticipant.bmp");
            this.bomImageList.Images.SetKeyName(36, "Weldment.bmp");
            this.bomImageList.Images.SetKeyName(37, "sheetmetal.bmp");
            this.bomImageList.Images.SetKeyName(38, "tubehoserun.bmp");
            this.bomImageList.Images.SetKeyName(39, "piperun.bmp");
            this.bomImageList.Images.SetKeyName(40, "tubepipefitting.bmp");
            this.bomImageList.Images.SetKeyName(41, "INV_Model_StdCC_Part_Active_Browser_16x16.bmp");
            this.bomImageList.Images.SetKeyName(42, "multisolidpart.bmp");
            this.bomImageList.Images.SetKeyName(43, "renumber.bmp");
            this.bomImageList.Images.SetKeyName(44, "notebook.bmp");
            this.bomImageList.Images.SetKeyName(45, "");
            this.bomImageList.Images.SetKeyName(46, "GlobalBOM.bmp");
            this.bomImageList.Images.SetKeyName(47, "disabledgraycheck.bmp");
            this.bomImageList.Images.SetKeyName(48, "rowmerge.bmp");
            this.bomImageList.Images.SetKeyName(49, "factorymember.bmp");
            this.bomImageList.Images.SetKeyName(50, "FormulaBuilder.bmp");
            this.bomImageList.Images.SetKeyName(51, "updatemass.bmp");
            this.bomImageList.Images.SetKeyName(52, "copy.bmp");
            this.bomImageList.Images.SetKeyName(53, "paste.bmp");
            // 
            // showModelDataButton
            // 
            resources.ApplyResources(this.showModelDataButton, "showModelDataButton");
            this.showModelDataButton.Id = 12;
            this.showModelDataButton.Name = "showModelDataButton";
            this.showModelDataButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showModelDataButton_ItemClick);
            // 
            // clearModelDataButton
            // 
            resources.ApplyResources(this.clearModelDataButton, "clearModelDataButton");
            this.clearModelDataButton.Id = 13;
            this.clearModelDataButton.Name = "clearModelDataButton";
            this.clearModelDataButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearModelDataButton_ItemClick);
            // 
            // rowMergeButton
            // 
            resources.ApplyResources(this.rowMergeButton, "rowMergeButton");
            this.rowMergeButton.Id = 14;
            this.rowMergeButton.ImageIndex = 48;
            this.rowMergeButton.Name = "rowMergeButton";
            this.rowMergeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rowMergeButton_ItemClick);
            // 
            // updateMassPropertiesButton
            // 
            resources.ApplyResources(this.updateMassPropertiesButton, "updateMassPropertiesButton");
            this.updateMassPropertiesButton.Id = 15;
            this.updateMassPropertiesButton.ImageIndex = 51;
            this.updateMassPropertiesButton.Name = "updateMassPropertiesButton";
            this.updateMassPropertiesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.updateMassPropertiesButton_ItemClick);
            // 
            // FormulaBuilder
            // 
            resources.ApplyResources(this.FormulaBuilder, "FormulaBuilder");
            this.FormulaBuilder.Id = 29;
            this.FormulaBuilder.ImageIndex = 50;
            this.FormulaBuilder.Name = "FormulaBuilder";
            this.FormulaBuilder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FormulaBuilder_ItemClick);
            // 
            // FormulabarEditbox
            // 
            this.FormulabarEditbox.AutoFillWidth = true;
            resources.ApplyResources(this.FormulabarEditbox, "FormulabarEditbox");
            this.FormulabarEditbox.Edit = this.bomFormulaEditor;
            this.FormulabarEditbox.Id = 30;
            this.FormulabarEditbox.Name = "FormulabarEditbox";
            this.FormulabarEditbox.VisibleWhenVertical = true;
            this.FormulabarEditbox.Width = 400;
            this.FormulabarEditbox.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.Formula_HiddenEditor);
            // 
            // bomFormulaEditor
            // 
            resources.ApplyResources(this.bomFormulaEditor, "bomFormulaEditor");
            this.bomFormulaEditor.Name = "bomFormulaEditor";
            this.bomFormulaEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.bomFormulaEditor_KeyPress);
            // 
            // rhcmRenumber
            // 
            resources.ApplyResources(this.rhcmRenumber, "rhcmRenumber");
            this.rhcmRenumber.Id = 16;
            this.rhcmRenumber.ImageIndex = 43;
            this.rhcmRenumber.Name = "rhcmRenumber";
            this.rhcmRenumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmRenumber_ItemClick);
            // 
            // rhcmExpandAllChildren
            // 
            resources.ApplyResources(this.rhcmExpandAllChildren, "rhcmExpandAllChildren");
            this.rhcmExpandAllChildren.Id = 17;
            this.rhcmExpandAllChildren.Name = "rhcmExpandAllChildren";
            this.rhcmExpandAllChildren.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmExpandAllChildren_ItemClick);
            // 
            // rhcmCollapseAllChildren
            // 
            resources.ApplyResources(this.rhcmCollapseAllChildren, "rhcmCollapseAllChildren");
            this.rhcmCollapseAllChildren.Id = 18;
            this.rhcmCollapseAllChildren.Name = "rhcmCollapseAllChildren";
            this.rhcmCollapseAllChildren.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmCollapseAllChildren_ItemClick);
            // 
            // qecmCalculateQuantity
            // 
            this.qecmCalculateQuantity.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.qecmCalculateQuantity, "qecmCalculateQuantity");
            this.qecmCalculateQuantity.GroupIndex = 1;
            this.qecmCalculateQuantity.Id = 19;
            this.qecmCalculateQuantity.Name = "qecmCalculateQuantity";
            this.qecmCalculateQuantity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.qecmCalculateQuantity_ItemClick);
            // 
            // qecmStaticQuantity
            // 
            this.qecmStaticQuantity.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.qecmStaticQuantity, "qecmStaticQuantity");
            this.qecmStaticQuantity.GroupIndex = 1;
            this.qecmStaticQuantity.Id = 20;
            this.qecmStaticQuantity.Name = "qecmStaticQuantity";
            this.qecmStaticQuantity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.qecmStaticQuantity_ItemClick);
            // 
            // iccmRenumber
            // 
            resources.ApplyResources(this.iccmRenumber, "iccmRenumber");
            this.iccmRenumber.Id = 21;
            this.iccmRenumber.Name = "iccmRenumber";
            this.iccmRenumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iccmRenumber_ItemClick);
            // 
            // iccmLock
            // 
            this.iccmLock.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.iccmLock, "iccmLock");
            this.iccmLock.Id = 22;
            this.iccmLock.Name = "iccmLock";
            this.iccmLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iccmLock_ItemClick);
            // 
            // rhcmCopy
            // 
            resources.ApplyResources(this.rhcmCopy, "rhcmCopy");
            this.rhcmCopy.Id = 23;
            this.rhcmCopy.ImageIndex = 52;
            this.rhcmCopy.Name = "rhcmCopy";
            this.rhcmCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmCopy_ItemClick);
            // 
            // rhcmPaste
            // 
            resources.ApplyResources(this.rhcmPaste, "rhcmPaste");
            this.rhcmPaste.Id = 24;
            this.rhcmPaste.ImageIndex = 53;
            this.rhcmPaste.Name = "rhcmPaste";
            this.rhcmPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmPaste_ItemClick);
            // 
            // rhcmSelectAll
            // 
            resources.ApplyResources(this.rhcmSelectAll, "rhcmSelectAll");
            this.rhcmSelectAll.Id = 25;
            this.rhcmSelectAll.Name = "rhcmSelectAll";
            // 
            // rhcmCapitalize
            // 
            resources.ApplyResources(this.rhcmCapitalize, "rhcmCapitalize");
            this.rhcmCapitalize.Id = 26;
            this.rhcmCapitalize.Name = "rhcmCapitalize";
            this.rhcmCapitalize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmCapitalize_ItemClick);
            // 
            // rhcmFind
            // 
            resources.ApplyResources(this.rhcmFind, "rhcmFind");
            this.rhcmFind.Id = 27;
            this.rhcmFind.Name = "rhcmFind";
            this.rhcmFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmFind_ItemClick);
            // 
            // rhcmReplace
            // 
            resources.ApplyResources(this.rhcmReplace, "rhcmReplace");
            this.rhcmReplace.Id = 28;
            this.rhcmReplace.Name = "rhcmReplace";
            this.rhcmReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmReplace_ItemClick);
            // 
            // rhcmOpen
            // 
            resources.ApplyResources(this.rhcmOpen, "rhcmOpen");
            this.rhcmOpen.Id = 31;
            this.rhcmOpen.Name = "rhcmOpen";
            this.rhcmOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rhcmOpen_ItemClick);
            // 
            // qtyMethodImageComboBox
            // 
            this.qtyMethodImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            imageComboBoxItem1.Description = "Each";
            imageComboBoxItem1.ImageIndex = 0;
            imageComboBoxItem1.Value = 1;
            imageComboBoxItem2.Description = "Length";
            imageComboBoxItem2.ImageIndex = 1;
            imageComboBoxItem2.Value = 2;
            imageComboBoxItem3.Description = "Mass";
            imageComboBoxItem3.ImageIndex = 2;
            imageComboBoxItem3.Value = 3;
            imageComboBoxItem4.Description = "Lot";
            imageComboBoxItem4.ImageIndex = 3;
            imageComboBoxItem4.Value = 4;
            imageComboBoxItem5.Description = "Substitution";
            imageComboBoxItem5.ImageIndex = 4;
            imageComboBoxItem5.Value = 5;
            this.qtyMethodImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            imageComboBoxItem1,
            imageComboBoxItem2,
            imageComboBoxItem3,
            imageComboBoxItem4,
            imageComboBoxItem5});
            this.qtyMethodImageComboBox.Name = "qtyMethodImageComboBox";
            this.qtyMethodImageComboBox.SmallImages = this.bomImageList;
            // 
            // bomStructureImageComboBox
            // 
            this.bomStructureImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomStructureImageComboBox.Name = "bomStructureImageComboBox";
            this.bomStructureImageComboBox.SmallImages = this.bomImageList;
            // 
            // bomDesignStateEditor
            // 
            resources.ApplyResources(this.bomDesignStateEditor, "bomDesignStateEditor");
            this.bomDesignStateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomDesignStateEditor.Items.AddRange(new object[] {
            resources.GetString("bomDesignStateEditor.Items"),
            resources.GetString("bomDesignStateEditor.Items1"),
            resources.GetString("bomDesignStateEditor.Items2")});
            this.bomDesignStateEditor.Name = "bomDesignStateEditor";
            this.bomDesignStateEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bomLockImageComboBox
            // 
            this.bomLockImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            imageComboBoxItem6.ImageIndex = 27;
            imageComboBoxItem6.Value = 1;
            imageComboBoxItem7.ImageIndex = 28;
            imageComboBoxItem7.Value = 2;
            this.bomLockImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            imageComboBoxItem6,
            imageComboBoxItem7});
            this.bomLockImageComboBox.Name = "bomLockImageComboBox";
            this.bomLockImageComboBox.SmallImages = this.bomImageList;
            // 
            // bomMaterialComboBox
            // 
            this.bomMaterialComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomMaterialComboBox.Name = "bomMaterialComboBox";
            // 
            // bomThumbnailEditor
            // 
            this.bomThumbnailEditor.Name = "bomThumbnailEditor";
            this.bomThumbnailEditor.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.bomThumbnailEditor.NullText = LoadStringFromResource(24u);
            // 
            // bomDateEditor
            // 
            resources.ApplyResources(this.bomDateEditor, "bomDateEditor");
            this.bomDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomDateEditor.Name = "bomDateEditor";
            // 
            // bomCalcEditor
            // 
            resources.ApplyResources(this.bomCalcEditor, "bomCalcEditor");
            this.bomCalcEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomCalcEditor.Name = "bomCalcEditor";
            // 
            // bomHyperlinkEditor
            // 
            this.bomHyperlinkEditor.Name = "bomHyperlinkEditor";
            // 
            // bomYesNoEditor
            // 
            resources.ApplyResources(this.bomYesNoEditor, "bomYesNoEditor");
            this.bomYesNoEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomYesNoEditor.Items.AddRange(new object[] {
            resources.GetString("bomYesNoEditor.Items"),
            resources.GetString("bomYesNoEditor.Items1")});
            this.bomYesNoEditor.Name = "bomYesNoEditor";
            this.bomYesNoEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.BOMToolbar,
            this.BOMFormulabar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.bomImageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.exportBOMData,
            this.insertBOMInNotebook,
            this.chooseColumnsButton,
            this.createIPropButton,
            this.sortButton,
            this.renumberButton,
            this.factoryMemberComboBox,
            this.FormulabarEditbox,
            this.FormulaBuilder,
            this.helpButton,
            this.rhcmRenumber,
            this.rhcmExpandAllChildren,
            this.rhcmCollapseAllChildren,
            this.rhcmCopy,
            this.rhcmPaste,
            this.rhcmSelectAll,
            this.rhcmCapitalize,
            this.rhcmFind,
            this.rhcmReplace,
            this.rhcmOpen,
            this.qecmCalculateQuantity,
            this.qecmStaticQuantity,
            this.viewOptions,
            this.enableBOMView,
            this.disableBOMView,
            this.viewProperties,
            this.iccmRenumber,
            this.iccmLock,
            this.showModelDataButton,
            this.clearModelDataButton,
            this.rowMergeButton,
            this.updateMassPropertiesButton});
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            // 
            // BOMToolbar
            // 
            this.BOMToolbar.BarName = "BOM Toolbar";
            this.BOMToolbar.DockCol = 0;
            this.BOMToolbar.DockRow = 0;
            this.BOMToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.BOMToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportBOMData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.insertBOMInNotebook),
            new DevExpress.XtraBars.LinkPersistInfo(this.sortButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.renumberButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseColumnsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.createIPropButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.factoryMemberComboBox, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.showModelDataButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearModelDataButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rowMergeButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.updateMassPropertiesButton, true)});
            resources.ApplyResources(this.BOMToolbar, "BOMToolbar");
            // 
            // BOMFormulabar
            // 
            this.BOMFormulabar.BarName = "Formula Toolbar";
            this.BOMFormulabar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Floating | DevExpress.XtraBars.BarCanDockStyle.Top | DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.BOMFormulabar.DockCol = 0;
            this.BOMFormulabar.DockRow = 1;
            this.BOMFormulabar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.BOMFormulabar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.FormulaBuilder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.FormulabarEditbox, true)});
            this.BOMFormulabar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.BOMFormulabar, "BOMFormulabar");
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Id = 32;
            this.helpButton.ImageIndex = 20;
            this.helpButton.Name = "helpButton";
            this.helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpButton_ItemClick);
            // 
            // bomStateImageList
            // 
            this.bomStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("bomStateImageList.ImageStream")));
            this.bomStateImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.bomStateImageList.Images.SetKeyName(0, "");
            // 
            // paramName
            // 
            resources.ApplyResources(this.paramName, "paramName");
            this.paramName.FieldName = "paramName";
            this.paramName.Name = "paramName";
            // 
            // paramVal
            // 
            resources.ApplyResources(this.paramVal, "paramVal");
            this.paramVal.FieldName = "paramVal";
            this.paramVal.Name = "paramVal";
            // 
            // bomUnitPopupContainerEdit
            // 
            resources.ApplyResources(this.bomUnitPopupContainerEdit, "bomUnitPopupContainerEdit");
            this.bomUnitPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomUnitPopupContainerEdit.Name = "bomUnitPopupContainerEdit";
            this.bomUnitPopupContainerEdit.PopupControl = this.bomUnitPopupContainerControl;
            this.bomUnitPopupContainerEdit.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.bomUnitPopupContainerEdit_QueryResultValue);
            // 
            // bomUnitPopupContainerControl
            // 
            this.bomUnitPopupContainerControl.Controls.Add(this.bomUnitPopupCancel);
            this.bomUnitPopupContainerControl.Controls.Add(this.bomUnitPopupOK);
            this.bomUnitPopupContainerControl.Controls.Add(this.bomUnitPopupTree);
            resources.ApplyResources(this.bomUnitPopupContainerControl, "bomUnitPopupContainerControl");
            this.bomUnitPopupContainerControl.Name = "bomUnitPopupContainerControl";
            // 
            // bomUnitPopupCancel
            // 
            resources.ApplyResources(this.bomUnitPopupCancel, "bomUnitPopupCancel");
            this.bomUnitPopupCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bomUnitPopupCancel.Name = "bomUnitPopupCancel";
            this.bomUnitPopupCancel.Click += new System.EventHandler(this.bomUnitPopupCancel_Click);
            // 
            // bomUnitPopupOK
            // 
            resources.ApplyResources(this.bomUnitPopupOK, "bomUnitPopupOK");
            this.bomUnitPopupOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bomUnitPopupOK.Name = "bomUnitPopupOK";
            this.bomUnitPopupOK.Click += new System.EventHandler(this.bomUnitPopupOK_Click);
            // 
            // bomUnitPopupTree
            // 
            resources.ApplyResources(this.bomUnitPopupTree, "bomUnitPopupTree");
            this.bomUnitPopupTree.Name = "bomUnitPopupTree";
            this.bomUnitPopupTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.bomUnitPopupTree_AfterSelect);
            // 
            // bomParamPopupContainerEdit
            // 
            resources.ApplyResources(this.bomParamPopupContainerEdit, "bomParamPopupContainerEdit");
            this.bomParamPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bomParamPopupContainerEdit.Name = "bomParamPopupContainerEdit";
            this.bomParamPopupContainerEdit.PopupControl = this.bomParamPopupContainerControl;
            this.bomParamPopupContainerEdit.PopupSizeable = false;
            this.bomParamPopupContainerEdit.ShowPopupCloseButton = false;
            this.bomParamPopupContainerEdit.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.bomParamPopupContainerEdit_QueryResultValue);
            // 
            // bomParamPopupContainerControl
            // 
            this.bomParamPopupContainerControl.Controls.Add(this.bomParamPopupCancel);
            this.bomParamPopupContainerControl.Controls.Add(this.bomParamPopupOK);
            this.bomParamPopupContainerControl.Controls.Add(this.bomParamPopupTree);
            resources.ApplyResources(this.bomParamPopupContainerControl, "bomParamPopupContainerControl");
            this.bomParamPopupContainerControl.Name = "bomParamPopupContainerControl";
            // 
            // bomParamPopupCancel
            // 
            resources.ApplyResources(this.bomParamPopupCancel, "bomParamPopupCancel");
            this.bomParamPopupCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bomParamPopupCancel.Name = "bomParamPopupCancel";
            this.bomParamPopupCancel.Click += new System.EventHandler(this.bomParamPopupCancel_Click);
            // 
            // bomParamPopupOK
            // 
            resources.ApplyResources(this.bomParamPopupOK, "bomParamPopupOK");
            this.bomParamPopupOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bomParamPopupOK.Name = "bomParamPopupOK";
            this.bomParamPopupOK.Click += new System.EventHandler(this.bomParamPopupOK_Click);
            // 
            // bomParamPopupTree
            // 
            resources.ApplyResources(this.bomParamPopupTree, "bomParamPopupTree");
            this.bomParamPopupTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.paramName,
            this.paramVal});
            this.bomParamPopupTree.Name = "bomParamPopupTree";
            this.bomParamPopupTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.bomParamPopupTree_ShowingEditor);
            this.bomParamPopupTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.bomParamPopupTree_FocusedNodeChanged);
            // 
            // bomToolTipController
            // 
            this.bomToolTipController.Appearance.ForeColor = System.Drawing.SystemColors.InfoText;
            this.bomToolTipController.Appearance.Options.UseForeColor = true;
            this.bomToolTipController.CustomDraw += new DevExpress.Utils.ToolTipControllerCustomDrawEventHandler(this.bomToolTipController_CustomDraw);
            this.bomToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.bomToolTipController_GetActiveObjectInfo);
            // 
            // rowHeaderContextMenu
            // 
            this.rowHeaderContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmRenumber, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmExpandAllChildren, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCollapseAllChildren),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCapitalize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmReplace)});
            this.rowHeaderContextMenu.Manager = this.barManager;
            this.rowHeaderContextMenu.Name = "rowHeaderContextMenu";
            // 
            // gridCellContextMenu
            // 
            this.gridCellContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCapitalize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmReplace)});
            this.gridCellContextMenu.Manager = this.barManager;
            this.gridCellContextMenu.Name = "gridCellContextMenu";
            // 
            // qtyEditContextMenu
            // 
            this.qtyEditContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.qecmCalculateQuantity, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.qecmStaticQuantity),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCapitalize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmReplace)});
            this.qtyEditContextMenu.Manager = this.barManager;
            this.qtyEditContextMenu.Name = "qtyEditContextMenu";
            // 
            // viewOptionsContextMenu
            // 
            this.viewOptionsContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.enableBOMView),
            new DevExpress.XtraBars.LinkPersistInfo(this.disableBOMView),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewProperties, true)});
            this.viewOptionsContextMenu.Manager = this.barManager;
            this.viewOptionsContextMenu.Name = "viewOptionsContextMenu";
            // 
            // itemCellContextMenu
            // 
            this.itemCellContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.iccmRenumber, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iccmLock),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmCapitalize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmReplace)});
            this.itemCellContextMenu.Manager = this.barManager;
            this.itemCellContextMenu.Name = "itemCellContextMenu";
            // 
            // itemIconContextMenu
            // 
            this.itemIconContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rhcmOpen)});
            this.itemIconContextMenu.Manager = this.barManager;
            this.itemIconContextMenu.Name = "itemIconContextMenu";
            // 
            // doneButton
            // 
            resources.ApplyResources(this.doneButton, "doneButton");
            this.doneButton.Name = "doneButton";
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // bomHelpButton
            // 
            resources.ApplyResources(this.bomHelpButton, "bomHelpButton");
            this.bomHelpButton.ImageList = this.bomImageList;
            this.bomHelpButton.Name = "bomHelpButton";
            this.bomHelpButton.Click += new System.EventHandler(this.bomHelpButton_Click);
            // 
            // ImportLayouts
            // 
            this.ImportLayouts.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.ImportLayouts, "ImportLayouts");
            this.ImportLayouts.Name = "ImportLayouts";
            this.bomToolTipController.SetToolTip(this.ImportLayouts, resources.GetString("ImportLayouts.ToolTip"));
            this.ImportLayouts.Click += new System.EventHandler(this.ImportLayouts_Click);
            // 
            // ExportLayouts
            // 
            this.ExportLayouts.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.ExportLayouts, "ExportLayouts");
            this.ExportLayouts.Name = "ExportLayouts";
            this.bomToolTipController.SetToolTip(this.ExportLayouts, resources.GetString("ExportLayouts.ToolTip"));
            this.ExportLayouts.Click += new System.EventHandler(this.ExportLayouts_Click);
            // 
            // GlobalBOM
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ExportLayouts);
            this.Controls.Add(this.ImportLayouts);
            this.Controls.Add(this.bomHelpButton);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bomUnitPopupContainerControl);
            this.Controls.Add(this.bomParamPopupContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GlobalBOM";
            this.Shown += new System.EventHandler(this.GlobalBOM_Shown);
            this.Load += new System.EventHandler(this.GlobalBOM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomFormulaEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtyMethodImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomStructureImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomDesignStateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomLockImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomMaterialComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomThumbnailEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomCalcEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomHyperlinkEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomYesNoEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomUnitPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomUnitPopupContainerControl)).EndInit();
            this.bomUnitPopupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupContainerControl)).EndInit();
            this.bomParamPopupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bomParamPopupTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowHeaderContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCellContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtyEditContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewOptionsContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCellContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemIconContextMenu)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
