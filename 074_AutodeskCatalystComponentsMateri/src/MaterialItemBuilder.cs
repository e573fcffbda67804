using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using System.Drawing;
using Autodesk.Catalyst.Components.MaterialSelector.Plugin;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// NamedAssetInfo - contains data for given asset
    /// Currently used just in MaterialItemBuilder
    /// </summary>
    public class NamedAssetInfo
    {

		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="baseMaterialId"></param>
		/// <param name="asset"></param>
        public NamedAssetInfo(string id, string baseMaterialId, IntPtr asset)
        {
            // AssetInstance is stored as given; this class neither checks nor releases it.
            ID = id;
            BaseMaterialID = baseMaterialId;
            AssetInstance = asset;
        }

        public string ID;
        public string BaseMaterialID;
        public IntPtr AssetInstance;
    }

    /// <summary>
    /// MaterialItem - class for adding materials to material groups
    /// </summary>
    public class MaterialItem
    {
        /// <summary>
        /// ColorPreference - this is represented in the UI with the "Use Current Color" checkbox
        /// </summary>
        public enum ColorPreference
        {
            /// <summary>
            /// UseCurrent maps to the checked state of the "Use Current Color" option.
            /// </summary>
            UseProteinDefault = 0x0,
            UseCurrent = 0x1
        }

        public string ID { get; set; }
        public string DisplayName { get; set; }
        public string TextureFile { get; set; }
        public float Scale { get; set; }
        public float Rotate { get; set; }
        public ColorPreference Color { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Protein ID of the base material</param>
        /// <param name="displayName">Name to show up in the model browser context menu</param>
        /// <param name="color"> enum value to set the color behaviour</param>
        public MaterialItem(string id, string displayName, ColorPreference color)
        {
            ID = id;
            DisplayName = displayName;
            // Empty texture path means Build falls back to the builder's default icon via
            // LoadBitmap.
            TextureFile = "";
            Color = color;
        }
    }

    /// <summary>
    /// MaterialGroup - for representing material groups in the model browser context menu
    /// </summary>
    public class MaterialGroup
    {
        public string GroupName { get; set; }
        public Dictionary<string, MaterialItem> Items;
        public List<MaterialGroup> SubGroups;

		public MaterialListBuilder mBuilder; // Who created us...

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The displayed name of the group</param>
		/// <param name="builder"></param>
        public MaterialGroup(string name, MaterialListBuilder builder)
        {
			mBuilder = builder;
			Items = new Dictionary<string,MaterialItem>();
            SubGroups = new List<MaterialGroup>();
            GroupName = name;
        }

		/// <summary>
		/// Adds a material item to this group.
		/// </summary>
		/// <param name="materialId">The materialId of the material being added</param>
		/// <param name="materialDisplayName">The displayname of the material, which will be the
		/// name displayed in the model browser context menu</param>
		/// <param name="color">Color preference for menu item.</param>
        public void Add(string materialId, string materialDisplayName, MaterialItem.ColorPreference color)
        {
			MaterialItem item = new MaterialItem(materialId, materialDisplayName, color);
            // Dictionary.Add throws on a repeated materialId, both here and in the builder-wide
            // map, so ids must be unique across all groups.
            Items.Add(materialId, item);
            mBuilder.IdToItemMap.Add(materialId, item);
        }

		/// <summary>
		/// Adds a material item to this group.
		/// </summary>
		/// <param name="baseMaterialName">The materialId of the material being added</param>
		/// <param name="metalDisplayName">The displayname of the material, which will be the name displayed in the model browser context menu</param>
		/// <param name="finish">Finish flag passed on to the builder when registering the named assets</param>
        public void Add(string baseMaterialName, string metalDisplayName, bool finish)
        {
            List<string> namedAssetIds = new List<string>();
            List<string> namedAssetDisplayNames = new List<string>();
			// The builder fills the two lists in parallel: entry i of the ids pairs with entry i
			// of the display names.
			mBuilder.RegisterNamedAsset(baseMaterialName, metalDisplayName, finish, namedAssetIds, namedAssetDisplayNames);

			// Create a new material group for the metal
			MaterialGroup metalMaterialGroup = new MaterialGroup(metalDisplayName, mBuilder);

            // The metal group is attached even when no finishes are returned, so it shows as an
            // empty drop-down.
            this.SubGroups.Add(metalMaterialGroup); // Attach it to us...

			// Add all the finishes to the metal group
            if (namedAssetIds.Count > 0 && namedAssetDisplayNames.Count > 0)
            {
                List<string>.Enumerator idEnumerator = namedAssetIds.GetEnumerator();
                List<string>.Enumerator nameEnumerator = namedAssetDisplayNames.GetEnumerator();
                // Stops at the shorter list, so unmatched extra ids or names are dropped.
                while (idEnumerator.MoveNext() && nameEnumerator.MoveNext())
                    metalMaterialGroup.Add(idEnumerator.Current, nameEnumerator.Current, MaterialItem.ColorPreference.UseProteinDefault);
            }
        }

		/// <summary>
		/// Create menu layout from build data
		/// </summary>
		/// <param name="infoItems">The parent infoitems collection</param>
		/// <param name="parent">The parent dropdown</param>
        public void Build(List<CtxMenuInfo> infoItems, CtxMenuDropDownItemInfo parent)
        {
            // If we have sub groups, show them as a dropdown
            if (SubGroups.Count > 0)
            {
                // Here the group name is the base label and the label is not set, unlike the leaf
                // case which sets Label explicitly.
                CtxMenuDropDownItemInfo ctxDropDownInfo = new CtxMenuDropDownItemInfo(this.GroupName);
                ctxDropDownInfo.Icon = mBuilder.DefaultIcon;

				// Loop though and add my subgroups...continue...
                foreach ( MaterialGroup matGraup in SubGroups )
                    matGraup.Build(infoItems, ctxDropDownInfo);
				// ...then my own material items, if any
                foreach (KeyValuePair<string, MaterialItem> pair in Items)
                    ctxDropDownInfo.AddDropDownItem(new CtxMenuItemInfo(pair.Value.DisplayName, MaterialListBuilder.LoadBitmap(pair.Value.TextureFile, mBuilder.DefaultIcon), pair.Value.ID));

				// Finally, add the top-level menu element to the menu 
                if (parent != null)
                    parent.AddDropDownItem(ctxDropDownInfo);
                else
                    infoItems.Add(ctxDropDownInfo);
            }
            else // In the case where we don't have a subgroup...
            {
                    CtxMenuDropDownItemInfo ctxDropDownInfo = new CtxMenuDropDownItemInfo(this.GroupName);
                    ctxDropDownInfo.Label = this.GroupName;
                    ctxDropDownInfo.Icon = mBuilder.DefaultIcon;

					// Entries appear in dictionary enumeration order, which is not guaranteed to
					// be insertion order.
					foreach (KeyValuePair<string, MaterialItem> pair in Items)
					{
						Bitmap map = MaterialListBuilder.LoadBitmap(pair.Value.TextureFile, mBuilder.DefaultIcon);
						ctxDropDownInfo.AddDropDownItem(new CtxMenuItemInfo(pair.Value.DisplayName, map, pair.Value.ID));
					}

					// Top-level groups go straight into infoItems; nested ones attach to their
					// parent drop-down.
					if (parent != null)
						parent.AddDropDownItem(ctxDropDownInfo);
					else
						infoItems.Add(ctxDropDownInfo);
            }
        }
    }

	/// <summary>
	/// MaterialGroups - a list of items for building material lists - purely a wrapper for building up a material list
	/// </summary>
    public class MaterialGroups
    {
        public List<MaterialGroup> Groups;

        public MaterialGroups()
        {
            Groups = new List<MaterialGroup>();
        }

        public void Add(string groupName, MaterialGroup grp)
        {
            // groupName is not used; the group keeps its own GroupName and duplicates are allowed.
            Groups.Add(grp);
        }
    }
}
