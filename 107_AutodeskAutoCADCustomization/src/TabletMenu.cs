namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// Base for elements that carry a Revision; only elements built with a non-null parent get one,
  /// so deserialized elements start with a null revision until SerializedRevision is set.
  /// </summary>
  public abstract class VersionableElement : ElementBase {

    ///////////////////////////////////////////////////////////////////
	// Fields:

    Revision m_revision;			// Element's Revision
    Revision _compatibleRevision;	// Revisions for which the element is compatible.

    ///////////////////////////////////////////////////////////////////
    // Constructors:

    protected VersionableElement( ElementBase parent ) : this (parent, (Revision)null) { }
    /// <summary>
    /// A null parent means serialization is building the element, so no revision is created here.
    /// </summary>
    protected VersionableElement( ElementBase parent, Version revision ) : base(parent) {
      if ( parent != null ) {
        m_revision = new Revision (revision);
      }
    }
    internal VersionableElement( ElementBase parent, Revision revision ) : base(parent) {
      if ( parent != null ) {
        if ( revision != null ) {
          m_revision = new Revision (revision);
        }
        else {
          // No revision given: take the section's current revision instead of leaving it null.
          m_revision = CustomizationSection.GetRev();
        }
      }
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:
		
    internal Revision Revision {
      get { return m_revision; }
    }
    internal Revision SerializedRevision {
      // used during serialization only
      set { m_revision = value; }
    }

    // Update revision for the element.
    internal virtual void UpdateRevision () {
      // Detached elements are never stamped or marked modified.
      if ( Parent != null ) {
        CustomizationSection cs = CustomizationSection;
        if ( cs == null )
          return;

        if ( m_revision != null ) {
          // A copy is stamped so that no other holder of the old Revision object is changed.
          m_revision = new Revision (m_revision);
          m_revision.Compatibility = Version.CurrentVersion;
        }
        else {
          // Element had no revision, for instance one loaded from a file without one, so a fresh
          // one is made at the current version.
          m_revision = new Revision (Version.CurrentVersion);
        }
        // this element will be modified
        SetIsModified();
        // Modification is flagged before the event fires so handlers already see the element as
        // modified.
        cs.FireModifiedEvent();
      }
    }

    public Version ModifiedRevision {
      get {
        if ( m_revision == null ) {
          // if the element was created in the current version,
          //   its revision would be null
          return Version.CurrentVersion;
        }
        else {
          // Maps the stored major/minor pair back to a product version; a pair that is neither
          // the current one nor in the lookup table yields Version.Unknown.
          return m_revision.Compatibility;
        }
      }
    }

    // Compatibility revision is the minimum version of CUIx that the CUIx file
    // should be used with.
    internal Revision CompatibilityRevision {
      set {
        // Compares through Revision's value equality, so an equal revision object is not stored
        // over the current one.
        if ( _compatibleRevision != value ) {
          _compatibleRevision = value;
        }
      }
      get { return _compatibleRevision; }
    }

    // Gets a value that indicates whether the CUIx file can be used in an AutoCAD based product.
    // There is no way to set the value.  This property is determined from the compatibilityRevision element in
    // the CUIx file.
    internal bool IsCompatible {
      get {
        if ( _compatibleRevision == null )
          return true;    // old versions of CUIx
        // Compare
        if ( _compatibleRevision.MajorVersion < CustomizationSection.CurrMajorVer )
          // Major less than -> compatible
          return true;
        // Example: with current version 19.0, a compatibility of 18.2 or 19.0 passes, and 19.1 or
        // 20.0 does not.
        if ( _compatibleRevision.MajorVersion == CustomizationSection.CurrMajorVer ) {
          // Major equal and minor less than or equals to -> compatible
          if ( _compatibleRevision.MinorVersion <= CustomizationSection.CurrMinorVer )
            return true;
        }
        // otherwise not compatible
        return false;
      }
    }

    /// <summary>
    /// Public entry point for stamping; it only forwards to UpdateRevision.
    /// </summary>
    public virtual void SetRevision () {
      UpdateRevision();
    }

    ///////////////////////////////////////////////////////////////////
    // Events:

	public event EventHandler Modified;

	//////////////////////////////////////////////////////////////////
	//		Public methods:
	public void FireModifiedEvent()
	{
		if (Modified != null) {
			Modified(this, EventArgs.Empty);
		}
	}

    /// <summary>
    /// Gets a value that indicates whether the UI element was modified by the user.
    /// </summary>
    /// <remarks>
    /// If this method returns true, the system interprets the UI element as modified by the user.
    /// </remarks>
    /// <returns>Returns true if the UI element was modified by the user; otherwise, false.</returns>
    public bool UserModified()
    {
      // A UserVersion above zero marks a revision stamped outside the build environment, which the
      // Compatibility setter sets to 1.
      if(this.Revision == null) return false;

      return this.Revision.UserVersion > 0;
    }

  }

   /// <summary>
   /// Element with a UID issued from the section's UID table whenever it is built with a parent.
   /// </summary>
   public class CustomizationElement : VersionableElement {

    ///////////////////////////////////////////////////////////////////
    // Fields:

    string m_uid;

    ///////////////////////////////////////////////////////////////////
    // Constructors:

    public CustomizationElement( ElementBase parent ) : this (parent, Version.CurrentVersion) {}
    public CustomizationElement( ElementBase parent, Version revision ) : base (parent, revision) {

      // issue a new UID every time this constructor is called...
      if ( Parent != null ) {
        // Null requests a brand new UID built from the type's prefix.
        m_uid = CustomizationSection.UIDTable.IssueUID (null, GetUIDPrefix(), this);
      }
    }
    internal CustomizationElement( ElementBase parent, Revision revision ) : base (parent, revision) {

      // issue a new UID every time this constructor is called...
      if ( Parent != null ) {
        m_uid = CustomizationSection.UIDTable.IssueUID (null, GetUIDPrefix(), this);
      }
    }

    //////////////////////////////////////////////////////////////////

    [XmlAttribute( DataType = "ID" )]
    public virtual string ElementID {
      get { return m_uid; }
      set {
       // Note - this condition indicates deserialization
        if (Parent == null ) {
          m_uid = value;
        }
        else {
             string oldUID = m_uid;
            // issue a new UID when CustomizationSection.IssueUID() returns 
            // a different string than the value parameter.
            m_uid = CustomizationSection.UIDTable.IssueUID (value, GetUIDPrefix(), this);
            // The ID changed, to the one asked for or to one the table gave instead, so the element
            // counts as changed.
            if ( m_uid != oldUID ) {
              UpdateRevision();
            }
            // Changing the ElementID - means first removing the old UID
            if (!String.IsNullOrEmpty(oldUID) && oldUID != m_uid)
              {
                // we need to remove the old uid and set it to the new one.
                
                // checking to see if the value that we think is there is in
                // the table.  If it is, remove it with the element.
                object tmpObj = CustomizationSection.UIDTable[oldUID];
                // The old UID is removed only while it still maps to this element, so an entry now
                // owned by another element stays.
                if (tmpObj == this) {
                  CustomizationSection.UIDTable.Remove(oldUID);
                }
              }

        }
      }
    }

    internal virtual string GetUIDPrefix () {
      // Example: "UID" in the build environment, "UIDU" otherwise.
      return "UID" + UserPrefix();
    }
		
    internal void NullifyUID () {
      m_uid = null;
    }	

    protected string UserPrefix () {
      // The "U" marks IDs issued outside the build environment.
      return CustomizationSection.IsBldEnv () ? string.Empty : "U" ;
    }

    internal override void PostProcess (ElementBase parent) {
      base.PostProcess (parent);
      CustomizationSection.UIDTable.PostProcessElement (this);
    }
	
    public virtual void FillPropertyBag ( IPropertyBag bag ) {}

    public virtual void Replace (CustomizationElement element) {}

    /// <summary>
    /// Returns false only when the named menu group's diff list removes this element; no diffs or
    /// no matching group means available.
    /// </summary>
    internal virtual bool GetVerticalSupport ( string str ) 
    {
      //Implicitly all the Menus are 
      //avaliable across all the products
      if (CustomizationSection.mDiffs == null) {
        return true;
      }
      // if the element is removed in the current group then return false.
      foreach ( CustomizationModification aMenuGroup in CustomizationSection.mDiffs ) 
      {
        if (aMenuGroup.MenuGroupName == str) {
          return !(aMenuGroup.Removes.Contains(ElementID));
        }
      }
      return true;
    }

    internal virtual void SetVerticalSupport(string str, bool value)
    {

      if (CustomizationSection.mDiffs == null) {
        return;
      }
      foreach ( CustomizationModification aMenuGroup in CustomizationSection.mDiffs ) 
      {
        if (aMenuGroup.MenuGroupName == str) {
          // Diffs are not changed while that group is still being parsed, or when the state
          // already matches.
          if ( GetVerticalSupport(str) != value && !aMenuGroup.IsParsing ) {
            // Being available means dropping the Remove entry; unavailable means adding one.
            if (value)
              aMenuGroup.DeleteItem(ElementID);
            else 
              aMenuGroup.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, ElementID));
            SetIsModified();
          }
        }
      }
    }
  }



  /// <summary>
  /// Element that points to a MenuMacro by its ID; a null MacroID means no macro.
  /// </summary>
  public abstract class CustomizationReference : CustomizationElement, IReference {

    /////////////////////////////////////////////////////////////////
    //		Fields:

    string m_macroID;

    protected CustomizationReference( ElementBase parent ) : base(parent) {}
    protected CustomizationReference( ElementBase parent, String macroID ) : this (parent, macroID, Version.CurrentVersion ) {}
    protected CustomizationReference( ElementBase parent, String macroID, Version revision ) : base(parent, revision) {
      this.m_macroID = macroID;
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:
		
    public string MacroID {
      get { return m_macroID; }
      set {
        if ( m_macroID != value ) {
          string oldMacroID = m_macroID;
          m_macroID = value;
          // update the parent's macro ref cache without going through the UIDMap.TryGetValue
          // to find the parent.
          // this is called only after parsing is done.
          if ( !CustomizationSection.IsParsing ) {
            if ( Parent != null )
            {   
            	CUIFile tmpCui=Parent.GetCUI();
            	if(tmpCui != null)
              		tmpCui.UpdateMacroRef (oldMacroID, m_macroID, this);
            }
          }
          // Stamped even while parsing whenever the ID actually changes.
          UpdateRevision();
        }
      }
    }

    public MenuMacro MenuMacroReference {
      get {
        // Both null and empty IDs give no macro; a UID table entry that is not a MenuMacro makes
        // the cast throw.
        if ( MacroID != null && MacroID.Length > 0 )
          return (MenuMacro)CustomizationSection.UIDTable [MacroID];
        return null;
      }
    }

    protected void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
    {
      MenuMacro mm = MenuMacroReference;
      if (mm != null)
        mm.macro.addProperties(bag, includeImages, includeName);

      string desc = String.Format( LocalAPIResources.GetString("PROP_Description_UID")
                              ,LocalAPIResources.GetString("NAME_MenuItem"));
      bag.AddProperty(this, "MacroID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string),
        Util.PROP_CAT_Advanced, desc, MacroID, true);
    }

    internal override void PostProcess(ElementBase obj) {
      base.PostProcess(obj);
      if ( MacroID != null ) {
        // Registers the reference after loading, since the MacroID setter skipped the cache during
        // parsing.
        GetCUI().AddMacroRef (MacroID, this);
      }
    }

    internal static void AddMacroRef (CustomizationElement element) {
      IReference target = element as IReference;
      if (target != null ) {
        // Elements that are not IReference, or have no macro ID, are skipped.
        if ( target.MacroID != null && element != null) {
          element.GetCUI().AddMacroRef (target.MacroID, element);
        }
      }
    }
  }
}
