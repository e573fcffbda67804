/*
 * Models one cell of a tablet menu as a reference to a menu macro by its ElementID, and a null
 * MacroID marks a blank cell. Each constructor that takes a parent attaches the item to that
 * TabletMenu's item list, inserting at an in-range index and appending otherwise. The copying
 * constructor first clones the source's macro and points at the clone. After deserialization,
 * PostProcess passes the item to the base class with its parent cast to TabletMenu, and the base
 * registers its UID and its macro reference.
 */
namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  [XmlType]
  public class TabletMenuItem : CustomizationReference {

    internal TabletMenuItem () : base ( null ) {}
  	//default constructor.  create a tablet menu item black box.
    public TabletMenuItem ( TabletMenu parent ) : this(parent, (MenuMacro)null) { }
  	public TabletMenuItem ( TabletMenu parent, MenuMacro menuMacro) : this(parent,menuMacro, -1) {}
  	public TabletMenuItem ( TabletMenu parent, MenuMacro menuMacro, int index ) 
                            : base ( parent, menuMacro == null ? null : menuMacro.ElementID ) {
      if ( index > -1 && index < Parent.TabletMenuItems.Count ) {
        Parent.TabletMenuItems.Insert ( index, this );
      }
      else {
        Parent.TabletMenuItems.Add ( this );
      }
    }

  	public TabletMenuItem ( TabletMenu parent, TabletMenuItem tabletMenuItem, int index ) : base ( parent ) {
  		// A null source returns here, before the item is added to the parent's list.
  		if (tabletMenuItem == null)
  			return;
      if ( ! tabletMenuItem.BlankLine ) {
        // Clones the referenced macro so that the copy refers to its own macro rather than the
        // source's.
        MenuMacro macro = CustomizationSection.CloneMenuMacro ( tabletMenuItem.MenuMacroReference, false );
        MacroID = macro.ElementID;
      }
      if ( index > -1 && index < Parent.TabletMenuItems.Count ) {
        Parent.TabletMenuItems.Insert ( index, this );
      }
      else {
        Parent.TabletMenuItems.Add ( this );
      }
    }

    //////////////////////////////////////////////////////
    // Properties:

    [XmlAttribute]           
    public bool BlankLine {
      // Derived from MacroID: only a null ID is blank, so an empty string counts as not blank.
      get { return MacroID == null; }
    }

    [XmlIgnore]
    new public TabletMenu Parent {
      get { return (TabletMenu)base.Parent; }
      set { base.Parent = value;            }
    }

    internal override void PostProcess ( ElementBase obj ) {
      base.PostProcess ( (TabletMenu)obj );
    }

    public override void Replace (CustomizationElement item) {
	  TabletMenuItem tabmi = item as TabletMenuItem;
	  if (tabmi == null) {
		// Any argument that is not a TabletMenuItem, including null, throws.
		throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
	  }
      MacroID = tabmi.MacroID;
      // The ID is reassigned only when IsEqualNoCase reports a difference, which avoids a UID
      // reissue and revision update through the ElementID setter when they match.
      if (Util.IsEqualNoCase(ElementID,tabmi.ElementID)==false)
      {
          ElementID = tabmi.ElementID;
      }
    }

    internal override string GetUIDPrefix () {
      return "TMI" + UserPrefix ();
    }

    public override void FillPropertyBag ( IPropertyBag bag ) {

      // Blank cells have no macro, so they contribute no properties.
      if ( !BlankLine ) {
        addProperties (bag, false, true);
        if ( CustomizationSection.IsAcadBldEnv () && CustomizationSection.mDiffs != null ) 
        {
          foreach ( CustomizationModification aMenuGroup in CustomizationSection.mDiffs ) {
            bag.AddProperty ( this, "", aMenuGroup.MenuGroupDisplayName, typeof(bool),
              Util.PROP_CAT_Internal, "Is this Tablet Menu Item available in " + aMenuGroup.MenuGroupName + " products?",
              true, "", PropertyConverters.LocalizedBooleanConverter );
          }
        }
      }
    }
  }
}
