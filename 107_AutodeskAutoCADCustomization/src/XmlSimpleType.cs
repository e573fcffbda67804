/*
 * Declares the enums, interfaces and delegates shared by the customization object model. Under
 * XmlSerializer's enum mapping, each XmlType enum is written as its member name, or as its XmlEnum
 * text where one is given. Renaming a member therefore changes the XML text, while reordering
 * changes only the integer values of implicitly numbered members. Most members also carry a
 * DescriptionAttribute string that is separate from that XML text. RibbonUtil maps between several
 * of these enums when it chooses ribbon button styles and split button behavior.
 */
using System;
using System.Security.Permissions;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Customization
{
    //
    // Contains a variety of public enums, interfaces, and delegates for the CUI public
    // object model.
    //

    [XmlType()]
    internal enum AcceleratorKey
    {
        /// <summary>
        /// Value 0, and so the default of an unset AcceleratorKey; with no XmlEnum it is written as
        /// NONE.
        /// </summary>
        NONE,
        [Description("JT_Key_Shift")]
        SHIFT,
        [Description("JT_Key_Ctrl")]
        CTRL,
        [Description("JT_Key_Alt")]
        ALT,
        /// <summary>
        /// XmlEnum makes the XML text SHIFT+CTRL for this member, and under that mapping only
        /// SHIFT+CTRL is read back as SHIFTCTRL.
        /// </summary>
        [XmlEnum("SHIFT+CTRL"), Description("JT_Key_Ctrl_Shift")]
        SHIFTCTRL,
        [XmlEnum("SHIFT+ALT"), Description("JT_Key_Shift_Alt")]
        SHIFTALT,
        [XmlEnum("CTRL+ALT"), Description("JT_Key_Ctrl_Alt")]
        CTRLALT,
        /// <summary>
        /// Members count up from 0, so SHIFTCTRLALT is 7; the enum is not [Flags], so SHIFT|CTRL
        /// gives 1|2 = 3, which is ALT, and each combination needs its own member.
        /// </summary>
        [XmlEnum("SHIFT+CTRL+ALT"), Description("JT_Key_Ctrl_Shift_Alt")]
        SHIFTCTRLALT
    }

    [XmlType()]
    public enum ApplicationAndDrawingStatusBarsToggle
    {
        /// <summary>
        /// Implicit values 0 to 3 in declaration order, so ApplicationOnly is the default.
        /// </summary>
        [Description("PROP_Value_ApplicationOnly")] ApplicationOnly,
        [Description("PROP_Value_AllOff")] AllOff,
        [Description("PROP_Value_AllOn")] AllOn,
        [Description("PROP_Value_DrawingStatusBarOnly")] DrawingStatusBarOnly,
    }

    public enum BUTTONPREFIX
    {
        BUTTONS,
        AUX
    }

    public enum ContainerCloneAction
    {
        Replace,
        Rename,
        Check
    }

    [XmlType()]
    public enum ContextualTabDisplayType
    {
        [Description("PROP_Value_Full")] Full,
        [Description("PROP_Value_Merged")] Merged,
    }

    [XmlType()]
    public enum ControlType
    {
        /// <summary>
        /// Explicit values let members be reordered without changing their numbers; 0 matches no
        /// member and is what an unset ControlType field holds.
        /// </summary>
        [Description("PROP_Value_LayerControl")] LayerControl = 1,
        [Description("PROP_Value_LineTypeControl")] LineTypeControl = 2,
        [Description("PROP_Value_OPTColorControl")] OPTColorControl = 3,
        [Description("PROP_Value_LineWeightControl")] LineWeightControl = 4,
        [Description("PROP_Value_RefblknameControl")] RefblknameControl = 5,
        [Description("PROP_Value_ArrayEditNameControl")] ArrayEditNameControl = 6,
        [Description("PROP_Value_ViewportScaleControl")] ViewportScaleControl = 7,
        [Description("PROP_Value_ViewControl")] ViewControl = 8,
        [Description("PROP_Value_PlotStyleControl")] PlotStyleControl = 9,
        [Description("PROP_Value_UCSControl")] UCSControl = 10,
        [Description("PROP_Value_DimStyleControl")] DimStyleControl = 11,
        [Description("PROP_Value_UndoSkinnyButtonControl")] UndoSkinnyButtonControl = 12,
        [Description("PROP_Value_RedoSkinnyButtonControl")] RedoSkinnyButtonControl = 13,
        [Description("PROP_Value_TxtStyleControl")] TxtStyleControl = 14,
        [Description("PROP_Value_TblStyleControl")] TblStyleControl = 15,
        [Description("PROP_Value_NamedViewControl")] NamedViewControl = 16,
        [Description("PROP_Value_WorkspacesControl")] WorkspacesControl = 17,
        [Description("PROP_Value_MldStyleControl")] MldStyleControl = 18,
        [Description("PROP_Value_FindTextControl")] FindTextControl = 19,
        [Description("PROP_Value_ContentSearchControl")] ContentSearchControl = 20,
        [Description("PROP_Value_CustomControl")] CustomControl = 21,

        /// <summary>
        /// A second block starting at 5000 keeps these apart from 1 to 21; a new member in either
        /// block needs an unused number, since C# accepts duplicate enum values without error.
        /// </summary>
        [Description("PROP_Value__3DNavViewComboCtrl")] _3DNavViewComboCtrl = 5000,
        [Description("PROP_Value__3DNavZoomSliderControl")] _3DNavZoomSliderControl = 5001,
        [Description("PROP_Value__3DNavStepSizeSliderControl")] _3DNavStepSizeSliderControl = 5002,
        [Description("PROP_Value__3DNavStepsPerSecSliderControl")] _3DNavStepsPerSecSliderControl = 5003,
        [Description("PROP_Value__3DNavPointTriplet1")] _3DNavPointTriplet1 = 5004,
        [Description("PROP_Value__3DNavPointTriplet2")] _3DNavPointTriplet2 = 5005,
        [Description("PROP_Value_LightSliderControl1")] LightSliderControl1 = 5006,
        [Description("PROP_Value_LightSliderControl2")] LightSliderControl2 = 5007,
        [Description("PROP_Value_LightSliderControl3")] LightSliderControl3 = 5008,
        [Description("PROP_Value_LightSliderControl4")] LightSliderControl4 = 5009,
        [Description("PROP_Value_LightSliderControl5")] LightSliderControl5 = 5010,
        [Description("PROP_Value_LightColorCorrectCtrl")] LightColorCorrectCtrl = 5011,
        [Description("PROP_Value_RenderStyleControl")] RenderStyleControl = 5012,
        [Description("PROP_Value_RenderProgressControl")] RenderProgressControl = 5013,
        [Description("PROP_Value_RenderImageQualityControl")] RenderImageQualityControl = 5014,
        [Description("PROP_Value_RenderOutputFileControl")] RenderOutputFileControl = 5015,
        [Description("PROP_Value_RenderOutputSizeControl")] RenderOutputSizeControl = 5016,
        [Description("PROP_Value_VSStylesComboControl")] VSStylesComboControl = 5017,
        [Description("PROP_Value_VSEdgeColorControl")] VSEdgeColorControl = 5018,
        [Description("PROP_Value_VSEdgeOverhangSliderControl")] VSEdgeOverhangSliderControl = 5019,
        [Description("PROP_Value_VSJitterEdgeSliderControl")] VSJitterEdgeSliderControl = 5020,
        [Description("PROP_Value_VSSilhouetteEdgeWidthSliderControl")] VSSilhouetteEdgeWidthSliderControl = 5021,
        [Description("PROP_Value_VSObscuredEdgeColorControl")] VSObscuredEdgeColorControl = 5022,
        [Description("PROP_Value_VSIntersectionEdgeColorControl")] VSIntersectionEdgeColorControl = 5023,
        [Description("PROP_Value_LayerStateComboControl")] LayerStateComboControl = 5024,
        [Description("PROP_Value_LayerLockTransparencySliderControl")] LayerLockTransparencySliderControl = 5025,
        [Description("PROP_Value_LayerFilterComboControl")] LayerFilterComboControl = 5026,
        [Description("PROP_Value_TextHeightComboControl")] TextHeightComboControl = 5027,
    }

    [XmlType()]
    public enum DefaultDisplay
    {
        /// <summary>
        /// DoNotAddToWorkspace is 0 and therefore the default; the XML text is the member name, not
        /// its Description string.
        /// </summary>
        [Description("PROP_Value_Hide")] DoNotAddToWorkspace,
        [Description("PROP_Value_Show")] AddToWorkspace,
    }

    [XmlType()]
    public enum DockableWindowOrient
    {
        /// <summary>
        /// Numbered from 1; these numbers do not line up with DockedFloatingIgnoreToggle, where
        /// floating is also 1 but ignore is 2 instead of 6, so an integer cast between the two
        /// enums only holds for floating.
        /// </summary>
        [Description("PROP_Value_Floating")] floating = 1,
        [Description("PROP_Value_Top")] top = 2,
        [Description("PROP_Value_Bottom")] bottom = 3,
        [Description("PROP_Value_Left")] left = 4,
        [Description("PROP_Value_Right")] right = 5,
        [Description("PROP_Value_Ignore")] ignore = 6,
    }

    [XmlType()]
    public enum DockedFloatingIgnoreToggle
    {
        [Description("PROP_Value_Docked")] docked = 0,
        [Description("PROP_Value_Floating")] floating = 1,
        [Description("PROP_Value_Ignore")] ignore = 2,
    }

    public delegate void DoubleClickDxfNameChangedEventHandler(object sender, DoubleClickDxfNameChangedEventArgs e);

    [XmlType()]
    public enum GalleryDisplayMode
    {
        [Description("PROP_Value_Window")] Window,
        [Description("PROP_Value_ComboBox")] ComboBox,
        [Description("PROP_Value_LargeButton")] LargeButton,
        [Description("PROP_Value_StandardButton")] StandardButton,
    }


    /// <summary>
    /// RibbonUtil.IssueElementID tests elements against this interface and recurses into
    /// ContainerCollection, casting each entry to RibbonItem, so every entry must be a RibbonItem
    /// for that walk to finish.
    /// </summary>
    public interface ICustomizationContainer
    {
        CustomizationCollection ContainerCollection
        { get; }
    }


    /**
     * The host services object that the shell uses to communicate with the host environment.
     */
    public interface IHostServices
    {
        string GetDieselEvalString(string dieselExpression);

        string RegistryProductRootKey();

        /*
             * Call to display an alert message to end users.
             *
             * @param message The brief description to display.
             * @param title The title of the message.
             */
        void DisplayMessage(string message, string title);

        /*
             * Call to write a string to the host's output channel.
             *
             * @param message The text to write out on the host's designated output device (e.g., command line console).
             */
        void WriteMessage(string message);

        int QueryMode();

        bool IsOEM();

        string FindFile(string fileName);

        CustomizationSection EnterpriseCUIFile();

        void InsertMenuOnMenuBar(string menuGroupName, string alias);

        ArrayList GetLoadedMenuGroupNames();

        void GeneratePropertyCollection(ObjectType ot);

        System.Drawing.Bitmap GetCachedImage(string imageId, bool return_null);
    }

    public interface IImageContainer
    {
        event ImageUpdatedEventHandler ImageUpdated;
    }

    internal interface IInternalHostServices
    {
        bool LazyLoading();
    }
    
    /// <summary>
    /// Each overload extends the shorter parameter lists; typeEditor is passed as a string name and
    /// the converter as a PropertyConverters member.
    /// </summary>
    public interface IPropertyBag
    {
        /// <summary>
        /// There are a number of overloads for this feature.
        /// </summary>
        void AddProperty(
               object obj,
               string memberName,
               string name,
               System.Type type,
               string category,
               string description,
               object defaultValue
               );

        void AddProperty(
               object obj,
               string memberName,
               string name,
               System.Type type,
               string category,
               string description,
               object defaultValue,
               bool readOnly
               );

        void AddProperty(
               object obj,
               string memberName,
               string name,
               System.Type type,
               string category,
               string description,
               object defaultValue,
               string typeEditor,
               PropertyConverters converter
               );

        /// <summary>
        /// This overload and the next share the same first nine parameters and differ only in the
        /// last one, bool readOnly versus string validator, so overload resolution picks by that
        /// argument; a null last argument can only bind to the string validator form.
        /// </summary>
        void AddProperty(
               object obj,
               string memberName,
               string name,
               System.Type type,
               string category,
               string description,
               object defaultValue,
               string typeEditor,
               PropertyConverters converter,
               bool readOnly
               );

        void AddProperty(
               object obj,
               string memberName,
               string name,
               System.Type type,
               string category,
               string description,
               object defaultValue,
               string typeEditor,
               PropertyConverters converter,
               string validator
               );
    }
    
    
    public interface IReference
    {
        string MacroID { get; set; }

        MenuMacro MenuMacroReference { get; }
    }

    public interface IShortcutKeyCombo
    {
        string ShortcutName();
        string ShortcutKey();
    }

    public interface IValidator
    {
        bool isValid(EventArgs e);
    }
    
    /// <summary>
    /// Follows the (sender, args) event pattern and is the type of IImageContainer.ImageUpdated.
    /// </summary>
    public delegate void ImageUpdatedEventHandler(object sender, ImageUpdatedEventArgs e);
    
    /// <summary>
    /// With no access modifier this top-level enum is internal; Unknown is 0 and therefore the
    /// value of an unassigned field.
    /// </summary>
    enum MODIFICATIONACTION
    {
        Unknown,
        Remove,
        Add,
        Modify
    }
    
    public delegate void MacroNameChangedEventHandler(object sender, MacroNameChangedEventArgs e);

    [XmlType()]
    public enum MacroType
    {
        [Description("PROP_Value_Any")] Any,
        [Description("PROP_Value_File")] File,
        [Description("PROP_Value_Edit")] Edit,
        [Description("PROP_Value_View")] View,
        [Description("PROP_Value_Insert")] Insert,
        [Description("PROP_Value_Format")] Format,
        [Description("PROP_Value_Tools")] Tools,
        [Description("PROP_Value_Draw")] Draw,
        [Description("PROP_Value_Dimension")] Dimension,
        [Description("PROP_Value_Modify")] Modify,
        [Description("PROP_Value_Window")] Window,
        [Description("PROP_Value_Help")] Help,
        [Description("PROP_Value_Overrides")] Overrides,
        [Description("PROP_Value_Legacy")] Legacy,
    }

    public delegate void MacroUIDChangedEventHandler(object sender, MacroUIDChangedEventArgs e);

    [XmlType()]
    public enum MenuBarToggle
    {
        /// <summary>
        /// The member names are lowercase and XML enum text is matched by exact case, so a file
        /// must contain off or on, not Off or On.
        /// </summary>
        [Description("PROP_Value_MenuBar_Off")] off,
        [Description("PROP_Value_MenuBar_On")] on,
    }

    public delegate void MenuGroupNameChangedEventHandler(object sender, MenuGroupNameChangedEventArgs e);

    [XmlType()]
    public enum ModelLayoutIgnoreToggle
    {
        /// <summary>
        /// Model and Layout are capitalised but ignore is not, and the XML text follows each name
        /// exactly.
        /// </summary>
        [Description("PROP_Value_Model")] Model,
        [Description("PROP_Value_Layout")] Layout,
        [Description("PROP_Value_Ignore")] ignore,
    }

    [XmlType()]
    public enum OnOffIgnoreToggle
    {
        /// <summary>
        /// Numbered from 1, so 0 matches no member; on is 1, off 2 and ignore 3, unlike
        /// DockedFloatingIgnoreToggle, where ignore is 2.
        /// </summary>
        [Description("PROP_Value_On")] on = 1,
        [Description("PROP_Value_Off")] off = 2,
        [Description("PROP_Value_Ignore")] ignore = 3,
    }

    /// <summary>
    /// Shares its name with System.Windows.Controls.Orientation; inside this namespace the short
    /// name resolves to this enum, which is why RibbonUtil.GetButtonStyle spells out the WPF type
    /// in full.
    /// </summary>
    [XmlType()]
    public enum Orientation
    {
        [Description("PROP_Value_Horizontal")] Horizontal,
        [Description("PROP_Value_Vertical")] Vertical,
    }

    public enum OverrideKeyState
    {
        Down,
        Up
    }

    public enum PanelPosition
    {
        Upper,
        Lower
    }

    public enum PropertyConverters
    {
        /// <summary>
        /// Values are implicit by position, from ButtonStyleConverter at 0 up to NOCONVERTER at 28,
        /// so inserting a member shifts every later number, and a default PropertyConverters is
        /// ButtonStyleConverter rather than NOCONVERTER.
        /// </summary>
        ButtonStyleConverter,
        ControlConverter,
        DefaultGroupConverter,
        EnumDescConverter,
        EnumDescConverterESWOrientLeftRight,
        EnumDescConverterKnownControlType,
        EnumDescConverterToolbarControlType,
        FlyoutStyleConverter,
        GalleryControlItemSizeConverter,
        GalleryControlModeConverter,
        LocalizedBooleanConverter,
        NumberErrorReflector,
        OrientationConverter,
        RibbonPanelOrientConverter,
        RibbonPanelResizeStyleConverter,
        RibbonFoldPanelResizeStyleConverter,
        RibbonFoldPanelItemSizeConverter,
        RibbonRowPanelResizeStyleConverter,
        RibbonSeparatorStyleConverter,
        SizeConverter,
        StringCollectionConverter,
        VisibilityConverter,
        YesNoIgnoreToggleConverter,
        RibbonSplitButtonListStyleConverter,
        RibbonImageSizeConverter,
        RibbonSplitButtonBehaviorConverter,
        RibbonButtonStyleConverter,
        GalleryDisplayModeConverter,
        NOCONVERTER
    }

    [XmlType()]
    public enum QuickAccessToolbarOrientation
    {
        [Description("PROP_Value_Above")] Above,
        [Description("PROP_Value_Below")] Below,
    }

    [XmlType()]
    public enum RibbonAutoHideMode
    {
        /// <summary>
        /// None is 0 and the default; unlike most enums here, these members have no Description
        /// strings.
        /// </summary>
        None,
        HidePanelBar,
        HidePanel,
        TruncatePanelBar,
    }

    [XmlType()]
    public enum RibbonButtonStyle
    {
        /// <summary>
        /// RibbonUtil.GetButtonStyle returns SmallWithText or SmallWithoutText for a Standard size,
        /// chosen by bShowText; for any other size it returns LargeWithHorizontalText when the
        /// orientation is Horizontal and LargeWithText otherwise.
        /// </summary>
        [Description("PROP_Value_LargeWithText")] LargeWithText,
        [Description("PROP_Value_LargeWithHorizontalText") ] LargeWithHorizontalText,
        [Description("PROP_Value_SmallWithText") ] SmallWithText,
        [Description("PROP_Value_SmallWithoutText") ] SmallWithoutText,
        [Description("PROP_Value_LargeWithoutText") ] LargeWithoutText
    }

    [XmlType()]
    public enum RibbonFoldPanelItemSize
    {
        /// <summary>
        /// By implicit increment Small is 1, Medium 2 and Large 3; an unset field holds 0, which
        /// matches none of them.
        /// </summary>
        [Description("PROP_Value_Small")] Small = 1, // Doesn't use 0
        [Description("PROP_Value_Medium")] Medium,
        [Description("PROP_Value_Large")] Large
    }

    [XmlType()]
    public enum RibbonFoldPanelResizeStyle
    {
        [Description("PROP_Value_RibbonFoldPanelResizeStyle_None")] None,
        [Description("PROP_Value_RibbonFoldPanelResizeStyle_DoNotResize")] DoNotResize,
    }

    internal enum RibbonImageSize
    {
        /// <summary>
        /// Large is 3, equal to RibbonItemSize.Large, so a cast from RibbonItemSize keeps Standard
        /// 1 and Large 3, but Medium 2 has no member here; None 0 is not Standard, so
        /// GetButtonStyle gives it a large style.
        /// </summary>
        [Description("PROP_Value_None")] None = 0,
        [Description("PROP_Value_Standard")] Standard = 1,
        [Description("PROP_Value_Large")] Large = 3
    }

    [XmlType()]
    internal enum RibbonItemSize
    {
        /// <summary>
        /// Standard is 1, Medium 2 and Large 3; GetButtonStyle only tests for Standard, so both
        /// Medium and Large produce a large style.
        /// </summary>
        [Description("PROP_Value_Standard")] Standard = 1, // Doesn't use 0
        [Description("PROP_Value_Medium")] Medium,
        [Description("PROP_Value_Large")] Large
    }

    [Flags]
    [XmlType()]
    public enum RibbonLockModes
    {
        /// <summary>
        /// Flag bits: LockAll 7 is 1|2|4, so a value with all three locks set equals LockAll, and a
        /// single lock is tested with a bitwise AND, for example (7 &amp; 2) != 0 for
        /// LockFloatingPanels.
        /// </summary>
        None = 0,
        LockDockedPanels = 1,
        LockFloatingPanels = 2,
        LockTabs = 4,
        LockAll = 7
    }

    [XmlType()]
    public enum RibbonPanelOrient
    {
        /// <summary>
        /// Floating is 2 here but 1 in DockableWindowOrient and DockedFloatingIgnoreToggle, so
        /// integers cannot be carried across these enums.
        /// </summary>
        [Description("PROP_Value_Docked")] Docked = 1, // skipping 0 is intentional
        [Description("PROP_Value_Floating")] Floating = 2
    }

    [XmlType()]
    public enum RibbonPanelResizeStyle
    {
        [Description("PROP_Value_RibbonPanelResizeStyle_Default")] Default,
        [Description("PROP_Value_RibbonPanelResizeStyle_NoCollapse")] NoCollapse,
        [Description("PROP_Value_RibbonPanelResizeStyle_CollapseLast")] CollapseLast
    }

    [XmlType()]
    public enum RibbonSplitButtonBehavior
    {
        /// <summary>
        /// GetSplitButtonBehavior maps its two flags onto these members: not split gives DropDown,
        /// split gives Split, and being synchronized picks Follow over NoFollow; for example,
        /// isSplit true with isSynchronizedWithCurrentItem false gives SplitNoFollow, value 3.
        /// </summary>
        DropDownFollow,
        DropDownNoFollow,
        SplitFollow,
        SplitNoFollow,
    }
}
