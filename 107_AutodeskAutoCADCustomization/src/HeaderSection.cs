/*
 * Defines the header part of a customization section, which holds the common configuration, the
 * workspaces and the file references, together with workspace settings, two version-stamp types
 * and tablet menus. Each object is built in one of two ways: a constructor that takes a parent
 * wires it into the tree, and a parameterless constructor is used for XML deserialization. After
 * deserialization, PostProcess walks from each parent down to its children, recreating any
 * collection that came back null and registering names and IDs. Setters call UpdateRevision only
 * when the value actually changes; that call restamps the element's Revision and reports the
 * change upward through SetIsModified.
 */
namespace Autodesk.AutoCAD.Customization
{

using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Collections;

////////////////////////////////////////////////////////////////////
  [XmlType]
  public class HeaderSection : CustomizationElement {

    ///////////////////////////////////////////////////////////////////
    // Fields:

    CommonConfiguration m_commonConfiguration;
    WorkspaceCollection m_workspaces;
    /// <summary>
    /// Neither constructor creates this, so it stays null until the FileReferences setter assigns
    /// it.
    /// </summary>
    FileReferences m_fileReferences;



    ///////////////////////////////////////////////////////////////////
    // Constructors:

    internal HeaderSection () : base ( null ) {
        // Both children receive this header as their parent; this form passes a null parent to the
        // base and is meant for the serializer.
        m_commonConfiguration = new CommonConfiguration (this);
        m_workspaces = new WorkspaceCollection (this);
    }
    /// <summary>
    /// Builds the same two children as the serializer form, but under a live CustomizationSection.
    /// </summary>
    internal HeaderSection ( CustomizationSection parent ) : base ( parent ) {
        m_commonConfiguration = new CommonConfiguration (this);
        m_workspaces = new WorkspaceCollection (this);
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    internal CommonConfiguration CommonConfiguration {
      get { return m_commonConfiguration;}
    }

    internal WorkspaceCollection Workspaces {
      get { return m_workspaces; }
    }

    [XmlIgnore]
    new internal CustomizationSection Parent {
      // Narrows the inherited parent to CustomizationSection, and the cast throws
      // InvalidCastException for any other ElementBase; XmlIgnore keeps the back link out of the
      // XML.
      get { return (CustomizationSection)base.Parent; }
      set { base.Parent = value; }
    }

    public override void SetIsModified () {
      // The change is recorded on the owning section rather than here, and without a parent
      // nothing is marked.
      if ( Parent != null ) Parent.SetHeaderSectionIsModified();
    }

    internal override void PostProcess (ElementBase par) {
      // The cast throws if this header is post-processed under anything other than a
      // CustomizationSection.
      CustomizationSection par1 = (CustomizationSection)par;
      base.PostProcess ((ElementBase) par1 );
      // A header read from XML without these parts gets empty ones, so the child PostProcess calls
      // below never receive null.
      if (CommonConfiguration == null) {
        m_commonConfiguration = new CommonConfiguration (this);
      }
      CommonConfiguration.PostProcess(this);
      if (Workspaces == null) {
        m_workspaces = new WorkspaceCollection(this);
      }
      Workspaces.PostProcessCollection(this);
    }

    internal FileReferences FileReferences {
      get { return m_fileReferences; }
      set { m_fileReferences = value;}
    }

  } // HeaderSection

  ////////////////////////////////////////////////////////////////
  [XmlType]
	internal class WorkspaceConfig : CustomizationElement, IComparer {
		XlateString _name;
		bool m_display;
		bool m_myWorkspace;

    /// <summary>
    /// Exposes the raw XlateString to the serializer, while Name exposes the plain text.
    /// </summary>
    internal XlateString SerializedName {
			get { return _name; }
			set { _name = value; }
		}

		[XmlIgnore]
    public  string Name {
			get { return XlateString.ToString(_name); }
			set {
        // Comparing against the current text means that assigning the same name neither rewraps
        // the XlateString nor bumps the revision.
        if ( Name != value ) {
					_name = XlateString.Assign( this, _name, value );
					UpdateRevision ();
        }
      }
    }

		[XmlAttribute]
    public bool Display {
      get { return m_display; }
      set { 
        // Same pattern as Name: the revision is restamped only on a real change.
        if ( m_display != value ) { 
          m_display = value; 
          UpdateRevision ();
        }
      }
    }
		
		[XmlAttribute]
    public bool myWorkspace {
      get { return m_myWorkspace; }
      set {
        if ( m_myWorkspace != value ) {
          m_myWorkspace = value;
          UpdateRevision ();
        }
      }
    }

    [XmlIgnore]
    new public HeaderSection Parent {
      get { return (HeaderSection)base.Parent;  }
      set { base.Parent = value;                }
    }

    public WorkspaceConfig () : base ( null ) {} // serialization
    /// <summary>
    /// Both flags start false and are set on the fields directly, so no revision update happens
    /// here.
    /// </summary>
    public WorkspaceConfig ( HeaderSection par ) : base (par) {
      m_display = false;
      m_myWorkspace = false;
    }
    public WorkspaceConfig ( HeaderSection par, string name, bool display, bool myWSFlag ) : base (par) {
      // Name goes through its setter, which may call UpdateRevision, but the two flags are written
      // straight to their fields.
      Name = name;
      m_display = display;
      m_myWorkspace = myWSFlag;
    }

    // limitation - Collection does not support custom sorting
    public int Compare ( object obj1, object obj2 ) {
      // Orders configurations by Name using string.CompareTo; a non-WorkspaceConfig argument makes
      // these casts throw.
      WorkspaceConfig wsm1 = (WorkspaceConfig)obj1;
      WorkspaceConfig wsm2 = (WorkspaceConfig)obj2;
      return wsm1.Name.CompareTo (wsm2.Name);
    }

    internal override void PostProcess (ElementBase par) {
        base.PostProcess ( (HeaderSection)par );
        // register the value/object of the guid with the table
        UIDTable uidTable = CustomizationSection.UIDTable;
        // Registers the name's XlateString with the section's UID table after the base class has
        // post-processed the element.
        uidTable.PostProcessXlateString ( _name );
    }

    internal override string GetUIDPrefix () {
      // UserPrefix adds U outside the build environment, giving WSCU there and WSC inside it.
      return "WSC" + UserPrefix();
    }

  } // WorkspaceConfig

  ////////////////////////////////////////////////////////////////
  [XmlType]
	class WorkspaceConfigurationCollection : ElementBase {
    /////////////////////////////////////////////////////////////////
    //		Fields:

    ArrayList _workspaceConfigs;

    //////////////////////////////////////////////////////////////////
    //		Properties:

    [XmlElement ( "WorkspaceConfig", typeof(WorkspaceConfig) )]
    public ArrayList WorkspaceConfigs {
      get { return _workspaceConfigs; }
    }

    [XmlIgnore]
    new public HeaderSection Parent {
      get { return (HeaderSection)base.Parent;  }
      set { base.Parent = value;                }
    }

    public WorkspaceConfigurationCollection () : base (null) {
      // Starts the list empty so the serializer can append each WorkspaceConfig element to it.
      _workspaceConfigs = new ArrayList();
    }
    public WorkspaceConfigurationCollection ( HeaderSection parent ) : base (parent) {
      _workspaceConfigs = new ArrayList();
    }

    internal override void PostProcess (ElementBase par) {
      base.PostProcess( (HeaderSection)par );
      // Each config is post-processed against the collection's HeaderSection parent.
      foreach ( WorkspaceConfig ws in WorkspaceConfigs ) {
        ws.PostProcess (Parent);
      }
    }
  } // WorkspaceConfigurationCollection

  ////////////////////////////////////////////////////////////////
  [XmlType]
  internal class CommonConfiguration : ElementBase {

    /// <summary>
    /// Only the parent-taking constructor creates this; after deserialization it may be null.
    /// </summary>
    public CommonItems CommonItems;

    [XmlIgnore]
    new public HeaderSection Parent {
      get { return (HeaderSection)base.Parent;  }
      set { base.Parent = value;                }
    }

    /// <summary>
    /// Leaves CommonItems null until the serializer fills it, and PostProcess tolerates that case.
    /// </summary>
    public CommonConfiguration () : base (null) {} // serializer
    public CommonConfiguration ( HeaderSection par ) : base ( par ) {
      CommonItems = new CommonItems (this);
    }

    internal override void PostProcess (ElementBase hd) {
      base.PostProcess( (HeaderSection)hd );
      if ( CommonItems != null ) {
        CommonItems.PostProcess( this );
      }
    }

  } // CommonConfiguration

	[XmlType]
   public class FileVersion
	{
		private int m_majorVersion;
		private int m_minorVersion;
		private int m_incrementalVersion;
		private int m_userVersion;

		/// <summary>
		/// The public getters are read-only, while the internal Serialized* pairs let XML
		/// serialization read and write the same fields.
		/// </summary>
		public int MajorVersion
		{
			get { return m_majorVersion; }
		}
		[XmlAttribute]
		internal int SerializedMajorVersion
		{
			get { return m_majorVersion; }
			set { m_majorVersion = value; }
		}

		public int MinorVersion
		{
			get { return m_minorVersion; }
		}
		[XmlAttribute]
		internal int SerializedMinorVersion
		{
			get { return m_minorVersion; }
			set { m_minorVersion = value; }
		}

		public int IncrementalVersion
		{
			get { return m_incrementalVersion; }
		}
		[XmlAttribute]
		internal int SerializedIncrementalVersion
		{
			get { return m_incrementalVersion; }
			set{m_incrementalVersion = value;}
		}

		public int UserVersion
		{
			get { return m_userVersion; }
		}
		[XmlAttribute]
		internal int SerializedUserVersion
		{
			get { return m_userVersion; }
			set { m_userVersion = value;}
		}

		internal FileVersion () {}
		internal FileVersion ( int major, int minor, int incremental, int user )
		{
			m_majorVersion         = major;
			m_minorVersion         = minor;
			m_incrementalVersion   = incremental;
			m_userVersion          = user;
		}

		public override bool Equals ( object obj )
		{
			// A null argument or an object of a different runtime type is never equal.
			if ( obj == null || GetType() != obj.GetType() )
				return false;

			FileVersion objR = (FileVersion)obj;

			// Equality compares the major, minor and user parts.
			return MajorVersion == objR.MajorVersion && 
				MinorVersion == objR.MinorVersion && 
				UserVersion == objR.UserVersion;
		}

		public override int GetHashCode()
		{
			return
				MajorVersion ^
				MinorVersion ^
				UserVersion;
		}

		public static bool operator == (FileVersion rev1, FileVersion rev2)
		{
			// Object.Equals handles a null on either side before calling the override, so two null
			// references compare equal.
			return Object.Equals (rev1, rev2);
		}

		public static bool operator != (FileVersion rev1, FileVersion rev2)
		{
			return Object.Equals (rev1, rev2) == false;
		}
    
    	/// <summary>
    	/// Compares the major parts first, then the minor parts, and returns false when both are
    	/// equal. Example: 18.1 &lt; 18.2 is true, while 19.0 &lt; 18.2 is false at the first
    	/// check. A null operand throws NullReferenceException.
    	/// </summary>
    	public static bool operator < (FileVersion rev1, FileVersion rev2)
		{
			// always check Major version first
			if ( rev1.m_majorVersion < rev2.m_majorVersion )
				return true;
			if ( rev1.m_majorVersion > rev2.m_majorVersion )
				return false;

			// major versions are equal
			if ( rev1.m_minorVersion < rev2.m_minorVersion )
				return true;
			if ( rev1.m_minorVersion > rev2.m_minorVersion )
				return false;
			return false;
		}

		public static bool operator > (FileVersion rev1, FileVersion rev2)
		{
			// Defined by swapping the operands of <.
			return rev2 < rev1;
		}
  }

  [XmlType]
  sealed class Revision {
    /////////////////////////////////////////////////////////////////
    //		Fields:

    int m_majorVersion;
    int m_minorVersion;
    int m_userVersion;

    //////////////////////////////////////////////////////////////////
    //		Properties:

    private class VersionInfo
    {
      public int MajorVersion { get;set;}
      public int MinorVersion { get;set;}
      public Version AcadVersion { get;set;}
    }

    /// <summary>
    /// Lookup table between stored major/minor pairs and Version values. Compatibility searches it
    /// in order in both directions, and the current version is handled outside it.
    /// </summary>
    static readonly VersionInfo[] HardCodedVersionInfo = new VersionInfo[]
    {
      new VersionInfo() { MajorVersion = 16, MinorVersion = 2, AcadVersion = Version.TwoThousandSix},
      new VersionInfo() { MajorVersion = 17, MinorVersion = 0, AcadVersion = Version.TwoThousandSeven},
      new VersionInfo() { MajorVersion = 17, MinorVersion = 1, AcadVersion = Version.TwoThousandEight},
      new VersionInfo() { MajorVersion = 17, MinorVersion = 2, AcadVersion = Version.TwoThousandNine},
      new VersionInfo() { MajorVersion = 18, MinorVersion = 0, AcadVersion = Version.TwoThousandTen},
      new VersionInfo() { MajorVersion = 18, MinorVersion = 1, AcadVersion = Version.TwoThousandEleven},
      new VersionInfo() { MajorVersion = 18, MinorVersion = 2, AcadVersion = Version.TwoThousandTwelve},
      new VersionInfo() { MajorVersion = 19, MinorVersion = 0, AcadVersion = Version.TwoThousandThirteen}
    };

    ///////////////////////////////////////////////////////////////////
    // Constructors:
    internal Revision () {}
    public Revision ( int major, int minor, int user ) {
      m_majorVersion  = major;
      m_minorVersion  = minor;
      m_userVersion   = user;
    }
    public Revision ( Revision rev ) {
      // Reads the source through its properties, so all three parts are taken over.
      m_majorVersion  = rev.MajorVersion;
      m_minorVersion  = rev.MinorVersion;
      m_userVersion   = rev.UserVersion;
    }
    public Revision ( Version cv ) {
      // Derives all three numbers from a product version through the Compatibility setter.
      Compatibility = cv;
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    public int MajorVersion {
      get { return m_majorVersion; }
    }
    [XmlAttribute]
    internal int SerializedMajorVersion {
      get { return m_majorVersion; }
      set { m_majorVersion = value; }
    }

    public int MinorVersion {
      get { return m_minorVersion; }
    }
    [XmlAttribute]
    internal int SerializedMinorVersion {
      get { return m_minorVersion; }
      set { m_minorVersion = value; }
    }

    public int UserVersion {
      get { return m_userVersion; }
    }
    [XmlAttribute]
    internal int SerializedUserVersion {
      get { return m_userVersion; }
      set { m_userVersion = value; }
    }

    public Version Compatibility {
      get {
        // The pair held by the section as current is checked first, then the table; a pair found
        // in neither yields Version.Unknown.
        if ( m_majorVersion == CustomizationSection.CurrMajorVer &&
          m_minorVersion == CustomizationSection.CurrMinorVer ) {
          return Version.CurrentVersion;
        }
        for (int i = 0; i < HardCodedVersionInfo.Length; i++)
        {
          if (HardCodedVersionInfo[i].MajorVersion == m_majorVersion &&
            HardCodedVersionInfo[i].MinorVersion == m_minorVersion) {
            return HardCodedVersionInfo[i].AcadVersion;
          }
        }
        return Version.Unknown;
      }
      set {
        if ( value == Version.CurrentVersion ) {
          // special case for the current version which is not stored
          // in the hardcodedList
          m_majorVersion = CustomizationSection.CurrMajorVer;
          m_minorVersion = CustomizationSection.CurrMinorVer;
          // The user part becomes 0 in the build environment and 1 elsewhere, which UserModified
          // later reads as "changed by the user" when positive.
          m_userVersion = CustomizationSection.IsBldEnv () ? 0 : 1 ;
          return;
        }

        // For a value that is neither current nor in the table, all three fields are left as they
        // were.
        for (int i = 0; i < HardCodedVersionInfo.Length; i++)
        {
          if (HardCodedVersionInfo[i].AcadVersion == value)
          {
            m_majorVersion = HardCodedVersionInfo[i].MajorVersion;
            m_minorVersion = HardCodedVersionInfo[i].MinorVersion;
            m_userVersion = CustomizationSection.IsBldEnv () ? 0 : 1 ;
          }
        }
      }
    }

    public override bool Equals (object obj)
    {
      // Any null or non-Revision argument gives false.
      Revision objR = obj as Revision;
      if (objR == null ) {
        return false;
      }
      return MajorVersion == objR.MajorVersion && 
        MinorVersion == objR.MinorVersion && 
        UserVersion == objR.UserVersion;
    }

    public override int GetHashCode()
    {
      // XOR of the same three parts that Equals compares, so equal revisions hash alike; for
      // example, 18, 1, 1 gives 18 ^ 1 ^ 1 = 18.
      return
        MajorVersion ^
        MinorVersion ^
        UserVersion;
    }

    public static bool operator == ( Revision rev1, Revision rev2 )
    {
      return Object.Equals (rev1, rev2);
    }

    public static bool operator != ( Revision rev1, Revision rev2 )
    {
      return !Object.Equals (rev1, rev2);
    }

    /// <summary>
    /// Compares the major parts, then the minor parts, then the user parts. Example: (18,0,0) &lt;
    /// (18,0,1) is true, and equal revisions give false.
    /// </summary>
    public static bool operator < ( Revision rev1, Revision rev2 )
    {
      // always check Major version first
      if ( rev1.m_majorVersion < rev2.m_majorVersion )
        return true;
      if ( rev1.m_majorVersion > rev2.m_majorVersion )
        return false;

      // major versions are equal
      if ( rev1.m_minorVersion < rev2.m_minorVersion )
        return true;
      if ( rev1.m_minorVersion > rev2.m_minorVersion )
        return false;

      // major and minor versions are equal
      if ( rev1.m_userVersion < rev2.m_userVersion )
        return true;
      return false;
    }

    public static bool operator > ( Revision rev1, Revision rev2 )
    {
      return rev2 < rev1;
    }
  }

  [XmlType]
    public class TabletMenu : CustomizationElement, ICustomizationContainer {

    ///////////////////////////////////////////////////////////////////
    // Fields:

    AliasCollection _aliases;
    TabletMenuItemCollection _tabletMenuItems;
    int _rows;
    int _columns;
    
    ///////////////////////////////////////////////////////////////////
    // Constructors:

    internal TabletMenu () : base ( null ) {
      // The serializer form creates empty collections; rows and columns keep their default of 0
      // until the XML attributes set them.
      _tabletMenuItems = new TabletMenuItemCollection ( this );
      _aliases = new AliasCollection (this);
    } // serializer


  	public TabletMenu ( MenuGroup parent ) : base (parent) {
      // The default layout is 25 by 25 with no aliases, appended at the end of the group's tablet
      // menus.
      ConstructorGuts ( parent, null, 25, 25, -1 );
    }
  	public TabletMenu ( MenuGroup parent, StringCollection aliases ) : this (parent, aliases, 25, 25) {}
   	public TabletMenu ( MenuGroup parent, StringCollection aliases, int rows, int columns ) : base (parent) {
      // Wraps the strings in an AliasCollection, which ConstructorGuts then passes to a new
      // AliasCollection for this menu.
      AliasCollection alias = new AliasCollection ( this, aliases );
      ConstructorGuts ( parent, alias, rows, columns, -1 );
    }
  	public TabletMenu ( TabletMenu sourceMenu, MenuGroup parent) : this (sourceMenu, parent, -1) { }
  	public TabletMenu ( TabletMenu sourceMenu, MenuGroup parent, int index) : base (parent) {
      // Takes the aliases, rows and columns from the source and leaves this menu's items empty.
      ConstructorGuts ( parent, sourceMenu.Aliases, sourceMenu.Rows, sourceMenu.Columns, index );
    }

    private void ConstructorGuts (MenuGroup parent, AliasCollection aliases, int rows, int columns, int index ) {
      _aliases = new AliasCollection (this, aliases);
      _tabletMenuItems = new TabletMenuItemCollection (this);
      // A zero argument becomes 1 and any other value is kept; for example, rows 0 and columns 25
      // give a 1 by 25 grid with TabletArea 25.
      _rows = rows == 0 ? 1 : rows;
      _columns = columns == 0 ? 1 : columns;
      // Parent is read here, so the base constructor must already have set a MenuGroup. An index
      // of -1 or one past the end appends; any other index inserts there and shifts the later
      // menus down.
      if ( index > -1 && index < Parent.TabletMenus.Count ) {
        Parent.TabletMenus.Insert ( index, this );
      }
      else {
        Parent.TabletMenus.Add ( this );
      }
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    [XmlElement("Alias", typeof(string))]
    public  AliasCollection Aliases {
      get { 
        // Created on first read so that a menu deserialized without Alias elements still returns a
        // collection.
        if (_aliases == null) { _aliases = new AliasCollection (this); }
        return _aliases; 
      }
    }

    [XmlElement( "TabletMenuItem", typeof(TabletMenuItem))]
    public  TabletMenuItemCollection TabletMenuItems {
      get { return _tabletMenuItems; }
    }

    [XmlIgnore]
    public  CustomizationCollection ContainerCollection {
      // Satisfies ICustomizationContainer by exposing the item collection.
      get { return TabletMenuItems; }
    }

    /// <summary>
    /// Computed from rows and columns rather than stored, so 25 by 25 gives 625.
    /// </summary>
    [XmlAttribute]
    public int TabletArea {
      // read only attribute - get the product
      get { return _rows * _columns; }
    }

    [XmlAttribute]
    public int Rows {
      get { return _rows; }
      set {
        if ( _rows != value ) {
          _rows = value;
          // Restamps the revision only when the count actually changes, and the same holds for
          // Columns.
          UpdateRevision ();
        }
      }
    }

    [XmlAttribute]
    public int Columns {
      get { return _columns; }
      set {
        if ( _columns != value ) {
          _columns = value;
          UpdateRevision ();
        }
      }
    }

    [XmlIgnore]
    new public MenuGroup Parent {
      get { return (MenuGroup)base.Parent; }
      set { base.Parent = value; }
    }

    public override void SetIsModified () {
      // Tells the owning MenuGroup that its tablet menu collection changed.
      if ( Parent != null ) Parent.SetModifiedItems (MenuGroup.ItemsCollection.TabletMenus );
    }

    public void AddBlankLine () {
      //should always add at the end.  There is no point to having an insert here
      //since you could always insert a pillblank where you want it
      TabletMenuItem tabletMenuItem = new TabletMenuItem ( this );
    }

    // internal methods

    internal override void PostProcess (ElementBase tmr) {
      base.PostProcess ( (MenuGroup)tmr );
      // Recreates the collection when deserialization left it null, so the loop below always has
      // one.
      if ( _tabletMenuItems == null ) {
        _tabletMenuItems = new TabletMenuItemCollection ( this );
      }
      foreach ( TabletMenuItem tmi in TabletMenuItems ) {
        tmi.PostProcess ( this );
      }
    }

    internal override string GetUIDPrefix () {
      return "TM" + UserPrefix ();
    }

    public override void FillPropertyBag ( IPropertyBag bag ) {

      // NumberErrorReflector serves as the converter for the Rows and Columns entries.
      bag.AddProperty ( this, "Rows", LocalAPIResources.GetString("PROP_Name_Rows"),
        typeof(int), Util.PROP_CAT_Size,
        LocalAPIResources.GetString("PROP_Description_TabletMenu_Rows"), Rows, "",
        // async validation
        PropertyConverters.NumberErrorReflector );

      bag.AddProperty ( this, "Columns", LocalAPIResources.GetString("PROP_Name_Columns"),
        typeof(int), Util.PROP_CAT_Size,
        LocalAPIResources.GetString("PROP_Description_TabletMenu_Columns"), Columns, "",
        // async validation
        PropertyConverters.NumberErrorReflector );
      
      string str = LocalAPIResources.GetString("NAME_TabletMenu");
      string desc = string.Format( LocalAPIResources.GetString("PROP_Description_Aliases"), str );
      // Aliases are offered as a single string when the section is read-only, and otherwise as a
      // string array edited through AliasEditor.
      bag.AddProperty ( this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"),
        this.CustomizationSection.ReadOnly ? typeof ( string ) : typeof ( string[] ),
        Util.PROP_CAT_Advanced, desc, Aliases,
        // editor associted with this type
        "Autodesk.AutoCAD.Customization.AliasEditor",
        // converter associated with this type 
        PropertyConverters.StringCollectionConverter );

      // Only in the build environment with modification groups loaded: one boolean property is
      // added per group, each shown as true.
      if ( CustomizationSection.IsAcadBldEnv () && CustomizationSection.mDiffs != null ) {
        foreach ( CustomizationModification aMenuGroup in CustomizationSection.mDiffs ) {
          bag.AddProperty ( this, "", aMenuGroup.MenuGroupDisplayName, typeof(bool),
            Util.PROP_CAT_Internal, "Is this Tablet Menu available in " + aMenuGroup.MenuGroupName + " products?",
            true, "", PropertyConverters.LocalizedBooleanConverter );
        }
      }
    }
  }
}
