/*
 * Builds a single shared catalogue of material entries grouped as metal, wood, plastic, glass and
 * paint, keyed by system library asset id. Once the groups exist, it fills in each entry's texture
 * file, scale and rotation from the system asset library. Lookups by id return texture, colour
 * preference and validity, and Build passes one context menu list to each group. Metal variants
 * with relief patterns and finishes are made by cloning a library asset for each combination and
 * recording the clone under a composed id, while appending to id and display-name lists the caller
 * supplies. The rest is a check-state context menu button whose icon follows its state, a set of
 * gadget name strings, and a heads-up toolbar that lays its buttons out left to right lazily
 * behind a dirty flag and sizes itself to fit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.MaterialSelector.Properties;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.MaterialSelector.Plugin;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Interfaces;
using MaterialLibraryUtil = Autodesk.Catalyst.Components.ProteinMaterialUtility.MaterialLibraryUtil;
using TextureProps = Autodesk.Catalyst.Components.ProteinMaterialUtility.MaterialTextureProperties;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Only one instance exists: the private constructor runs once, through the static Instance
    /// field, so all lookups share one map and one named-asset table.
    /// </summary>
    public class MaterialListBuilder
    {
        /// <summary>
        /// Created when the type is first used, so the first touch of Instance runs every library
        /// query made in the constructor.
        /// </summary>
        public static MaterialListBuilder Instance = new MaterialListBuilder();
        
        private MaterialGroups mGroups = new MaterialGroups();
        /// <summary>
        /// Maps a system library asset id to its entry. LoadMaterialTextureInfo and the lookup
        /// methods read it, and they treat an id that is not present as unknown rather than as an
        /// error.
        /// </summary>
        public Dictionary<string, MaterialItem> IdToItemMap;
            
        /// <summary>
        /// System asset library id, read once in the constructor and reused by GetLibId and
        /// LoadMaterialTextureInfo.
        /// </summary>
        private string mSysLibId;
        /// <summary>
        /// Holds each cloned metal variant under its composed id; RegisterNamedAsset fills it and
        /// GetNamedAssetInfo reads it.
        /// </summary>
        private Dictionary<string, NamedAssetInfo> mNamedAssetInfo;
        public Bitmap DefaultIcon { get; set; }

        private MaterialListBuilder()
        {
            IdToItemMap = new Dictionary<string, MaterialItem>();
            mNamedAssetInfo = new Dictionary<string, NamedAssetInfo>();
            mSysLibId = MaterialLibraryUtil.GetSystemAssetLibraryIdentifier();


            // Each group gets its display name and a reference back to this builder. Entries are
            // added by library asset id and display name, and the group is then stored under its
            // name.
            MaterialGroup metal = new MaterialGroup(Properties.Resources.MAT_GRP_METAL, this);
            // Metal entries pass a bool where the other groups pass a ColorPreference; aluminum is
            // the only one given false.
            metal.Add("Metal-040", Properties.Resources.MAT_METAL_ALUMINUM, false);
            metal.Add("Metal-017", Properties.Resources.MAT_METAL_CHROME, true);
            metal.Add("Metal-021", Properties.Resources.MAT_METAL_COPPER, true);
            metal.Add("Metal-012", Properties.Resources.MAT_METAL_BRASS, true);
            metal.Add("Metal-014", Properties.Resources.MAT_METAL_BRONZE, true);
            metal.Add("Metal-004", Properties.Resources.MAT_METAL_STEEL, true);
            mGroups.Add(metal.GroupName, metal);

            MaterialGroup wood = new MaterialGroup(Properties.Resources.MAT_GRP_WOOD, this);
            wood.Add("Wood-061", Properties.Resources.MAT_WOOD_ASH,     MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-094", Properties.Resources.MAT_WOOD_BIRCH,   MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-147", Properties.Resources.MAT_WOOD_CHERRY,  MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-169", Properties.Resources.MAT_WOOD_MAPLE,   MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-115", Properties.Resources.MAT_WOOD_OAK,     MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-143", Properties.Resources.MAT_WOOD_PINE,    MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-129", Properties.Resources.MAT_WOOD_PLYWOOD, MaterialItem.ColorPreference.UseProteinDefault);
            wood.Add("Wood-090", Properties.Resources.MAT_WOOD_WALNUT,  MaterialItem.ColorPreference.UseProteinDefault);
            mGroups.Add(wood.GroupName, wood);
            
            MaterialGroup plastic = new MaterialGroup(Properties.Resources.MAT_GRP_PLASTIC, this);
            plastic.Add("Plastic-017", Properties.Resources.MAT_PLASTIC_FINE_TEXTURE,   MaterialItem.ColorPreference.UseCurrent);
            plastic.Add("Plastic-018", Properties.Resources.MAT_PLASTIC_COARSE_TEXTURE, MaterialItem.ColorPreference.UseCurrent);
            plastic.Add("Plastic-016", Properties.Resources.MAT_PLASTIC_SMOOTH,         MaterialItem.ColorPreference.UseCurrent);
            plastic.Add("ACADGen-411", Properties.Resources.MAT_PLASTIC_SHINY,          MaterialItem.ColorPreference.UseCurrent);
            mGroups.Add(plastic.GroupName, plastic);

            MaterialGroup glass = new MaterialGroup(Properties.Resources.MAT_GRP_GLASS, this);
            glass.Add("Glass-010", Properties.Resources.MAT_GLASS_CLEAR, MaterialItem.ColorPreference.UseCurrent);
            glass.Add("Glass-013", Properties.Resources.MAT_GLASS_FROSTED, MaterialItem.ColorPreference.UseCurrent);
            mGroups.Add(glass.GroupName, glass);

            MaterialGroup paint = new MaterialGroup(Properties.Resources.MAT_GRP_PAINT, this);
            paint.Add("Paint-002",      Properties.Resources.MAT_PAINT_MATTE, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("Paint-001",      Properties.Resources.MAT_PAINT_GLOSSY, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("MetalPaint-009", Properties.Resources.MAT_PAINT_METALLIC_FLAKED, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("MetalPaint-005", Properties.Resources.MAT_PAINT_METALLIC_FLAKED_REFLECTIVE, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("MetalPaint-029", Properties.Resources.MAT_PAINT_METALLIC_GLOSSY, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("MetalPaint-023", Properties.Resources.MAT_PAINT_METALLIC_GLAZED, MaterialItem.ColorPreference.UseCurrent);
            paint.Add("MetalPaint-031", Properties.Resources.MAT_PAINT_METALLIC_SATIN, MaterialItem.ColorPreference.UseCurrent);
            mGroups.Add(paint.GroupName, paint);

            // Runs last so it sees every entry present in IdToItemMap once the groups above are
            // built.
            LoadMaterialTextureInfo();
        }

        /// <summary>
        /// Ids that are not in the map are ignored rather than added.
        /// </summary>
        private void SetTextureFile(string id, string textureFile)
        {
            MaterialItem item;
            IdToItemMap.TryGetValue(id, out item);
            if(item != null)
            {
                item.TextureFile = textureFile;
            }
        }

        public string GetTextureFile(string id)
        {
            // An unknown id yields an empty string; a known id yields the item's stored value as
            // it is.
            string textureFile = "";
            MaterialItem item;
            IdToItemMap.TryGetValue(id, out item);
            if(item != null)
            {
                textureFile = item.TextureFile;
            }
            return textureFile;
        }
        /// <summary>
        /// Unknown ids fall back to UseProteinDefault, the same preference the wood entries are
        /// given.
        /// </summary>
        public MaterialItem.ColorPreference GetColorPreference(string id)
        {
            MaterialItem item;
            IdToItemMap.TryGetValue(id, out item);
            if (item != null)
            {
                return item.Color;
            }
            return MaterialItem.ColorPreference.UseProteinDefault;
        }

        /// <summary>
        /// The id argument is not used; the result is always the system library id read in the
        /// constructor.
        /// </summary>
        public string GetLibId(string id)
        {
            return mSysLibId;
        }

        /// <summary>
        /// For each entry, asks the system library for its pattern texture properties and copies
        /// the file, the rotation and a single scale. Entries that get no properties keep their
        /// current values.
        /// </summary>
        private void LoadMaterialTextureInfo()
        {
            // Only item properties change, not the dictionary itself, so assigning during this
            // enumeration is valid.
            foreach(var kvp in IdToItemMap)
            {
                TextureProps _props = MaterialLibraryUtil.GetPatternTextureProperties(mSysLibId, kvp.Key);
                if(_props != null)
                {
                    kvp.Value.TextureFile = _props.TextureFile;
                    // A single scale is kept by averaging U and V; for example, U 2.0 and V 4.0
                    // give 3.0.
                    kvp.Value.Scale = (_props.UScale + _props.VScale) / 2.0f;
                    kvp.Value.Rotate = _props.Rotate;
                }
            }

        }

        /// <summary>
        /// Returns defaultBmp itself for an empty name or a failed load, and otherwise a new 16 by
        /// 16 copy that the caller owns. When the result is the shared default, the caller should
        /// not dispose it.
        /// </summary>
        public static Bitmap LoadBitmap(string fileName, Bitmap defaultBmp)
        {
            if(String.IsNullOrEmpty(fileName))
            {
                return defaultBmp;
            }

            Bitmap bmp = null;
            // Any load error is swallowed and leads to the default, including the cast failure
            // raised for an image that is not a bitmap.
            try { bmp = (Bitmap) Bitmap.FromFile(fileName);}catch(Exception) {}
            if(bmp != null)
            {
                // The copy lets the loaded image, which keeps its file open while alive, be
                // disposed at once.
                Bitmap newBmp = new Bitmap(bmp, new Size(16,16));
                bmp.Dispose();
                return newBmp;
            }
            return defaultBmp;
        }

        /// <summary>
        /// Produces a tinted swatch the size of defaultBmp: the texture, or a transparent blank
        /// when no file is given, scaled to that size with the colour laid over it. defaultBmp must
        /// not be null, since its size is read on every successful path.
        /// </summary>
        public Bitmap GetTextureSwatch(string fileName, Bitmap defaultBmp, int colorARGB)
        {
            Bitmap bmp = null;
            if(String.IsNullOrEmpty(fileName))
            {
                // A new Bitmap starts fully transparent, so in this case the swatch is just the
                // tint.
                bmp = new Bitmap(defaultBmp.Width, defaultBmp.Height);
            }
            else
            {
                try { bmp = (Bitmap)Bitmap.FromFile(fileName); }
                catch (Exception) { bmp = defaultBmp; }
            }

            if (bmp != null)
            {
                Color orig = Color.FromArgb(colorARGB);
                // The tint keeps the given RGB but forces alpha to 100 of 255, about 39 percent,
                // so the texture shows through. For opaque red, the overlay is red at alpha 100.
                Color c = Color.FromArgb(100, orig);
                try
                {                    
                    Rectangle rec = new Rectangle(new Point(), defaultBmp.Size);
                    Bitmap loaded = bmp;
                    bmp = new Bitmap(bmp, defaultBmp.Size);
                    // The loaded source is disposed only when it is not the caller's default, so
                    // defaultBmp stays usable.
                    if (loaded != defaultBmp) { loaded.Dispose(); }
                    Graphics g;
                    // Drawing goes onto a fresh bitmap sized like defaultBmp; afterwards the
                    // scaled copy is disposed and the fresh bitmap is returned.
                    Bitmap bitmap = new Bitmap(rec.Width, rec.Height);
                    g = Graphics.FromImage(bitmap);
                    g.DrawImage(bmp, rec);
                    System.Drawing.Brush b = new System.Drawing.SolidBrush(c);
                    g.FillRectangle(b, rec);
                    bmp.Dispose();
                    bmp = bitmap;
                    b.Dispose();
                    g.Dispose();
                }
                catch (Exception) { }
                return bmp;
            }
            // Reached only when bmp is null, which happens when the load failed and defaultBmp was
            // null as well.
            return defaultBmp;            
        }

        /// <summary>
        /// Passes the same list to each group in turn, with null as the second argument.
        /// </summary>
        public void Build(List<CtxMenuInfo> infoItems)
        {
            foreach(var grp in mGroups.Groups)
            {
                grp.Build(infoItems, null);
            }
        }

        /// <summary>
        /// A null id throws ArgumentNullException from the dictionary rather than returning false.
        /// </summary>
        public bool IsValidMaterial(string materialId)
        {
            return IdToItemMap.ContainsKey(materialId);
        }

        /// <summary>
        /// Returns null for an id that RegisterNamedAsset has not recorded; a null id throws, as in
        /// IsValidMaterial.
        /// </summary>
        public NamedAssetInfo GetNamedAssetInfo(string materialId)
        {
            NamedAssetInfo namedAssetInfo = null;
            mNamedAssetInfo.TryGetValue(materialId, out namedAssetInfo);
            return namedAssetInfo;
        }

        /// <summary>
        /// Clones the base material and registers the clone with the relief pattern and finish as needed
        /// </summary>
        private void RegisterNamedAsset(List<string> ids, List<string> dispNames, IntPtr baseMat, string baseMaterialName, string metalDisplayName,
            ProteinMaterialUtility.ReliefPattern relief, ProteinMaterialUtility.Finish finish)
        {
            // Builds the composed id. For example, base Metal-017 shown as Chrome, with a relief
            // of value 2 and a finish of value 1, gives
            // [NamedAsset]Metal-017,Chrome,[ReliefPattern]2[Finish]1; the d format writes the
            // plain decimal value.
            string namedAssetId = "[NamedAsset]" + baseMaterialName + "," + metalDisplayName + ",[ReliefPattern]" + ((int)relief).ToString("d")
                + "[Finish]" + ((int)finish).ToString("d");

            // Each combination is applied to its own clone of baseMat. If cloning returns zero,
            // nothing is added to the lists or to the table.
            IntPtr clonedMat = MaterialLibraryUtil.CloneAssetInstance(baseMat);
            if(clonedMat != IntPtr.Zero)
            {
                // With FinishNone the clone's finish stays as cloned, but the relief is set in
                // every case, including ReliefPattern_None.
                if(finish != ProteinMaterialUtility.Finish.FinishNone)
                {
                    MaterialLibraryUtil.SetMetalMaterialFinish(clonedMat, finish);
                }
                MaterialLibraryUtil.SetMetalMaterialReliefPattern(clonedMat, relief);
                ids.Add(namedAssetId);
                // Dictionary.Add throws ArgumentException on a repeated id. Registering the same
                // base and display name twice therefore fails at the first repeated combination,
                // after its clone was made and its id was appended to ids.
                mNamedAssetInfo.Add(namedAssetId, new NamedAssetInfo(namedAssetId, baseMaterialName, clonedMat));

                // The display name depends on relief and finish alone; metalDisplayName appears
                // only in the id. For every combination the public overload passes, exactly one
                // name is added, which keeps ids and dispNames index-aligned.
                if(relief == ProteinMaterialUtility.ReliefPattern.ReliefPattern_None)
                {
                    switch(finish)
                    {
                        case ProteinMaterialUtility.Finish.Finish_Polished:
                            dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_POLISHED);
                            break;
                        case ProteinMaterialUtility.Finish.Finish_SemiPolished:
                            dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_SEMIPOLISHED);
                            break;
                        case ProteinMaterialUtility.Finish.Finish_Satin:
                            dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_SATIN);
                            break;
                        case ProteinMaterialUtility.Finish.Finish_Brushed:
                            dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_BRUSHED);
                            break;
                    }
                }
                else
                {
                    switch(relief)
                    {
                        case ProteinMaterialUtility.ReliefPattern.ReliefPattern_KnurlRelief:
                            if(finish == ProteinMaterialUtility.Finish.Finish_Polished)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_KNURLED_POLISHED);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.Finish_Satin)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_KNURLED_SATIN);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.FinishNone)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_KNURL);
                            }
                            break;
                        case ProteinMaterialUtility.ReliefPattern.ReliefPattern_DiamondPlateRelief:
                            if(finish == ProteinMaterialUtility.Finish.Finish_Polished)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_DIAMOND_PLATE_POLISHED);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.Finish_Satin)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_DIAMOND_PLATE_SATIN);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.FinishNone)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_DIAMOND_PLATE);
                            }
                            break;
                        case ProteinMaterialUtility.ReliefPattern.ReliefPattern_CheckerPlateRelief:
                            if(finish == ProteinMaterialUtility.Finish.Finish_Polished)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_CHECKER_PLATE_POLISHED);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.Finish_Satin)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_CHECKER_PLATE_SATIN);
                            }
                            else if(finish == ProteinMaterialUtility.Finish.FinishNone)
                            {
                                dispNames.Add(MaterialSelector.Properties.Resources.MAT_METAL_SUB_CHECKER_PLATE);
                            }
                            break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Looks up the base asset in the system library and registers a set of variants, appending
        /// to the caller's lists in the order below. A base name not found in the library adds
        /// nothing.
        /// </summary>
        public void RegisterNamedAsset(string baseMaterialName, string metalDisplayName, bool finish, List<string> ids, List<string> dispNames)
        {
            string systemAssetLibId = MaterialLibraryUtil.GetSystemAssetLibraryIdentifier();
            IntPtr baseMat = MaterialLibraryUtil.GetAssetInstanceIntPtr(systemAssetLibId, baseMaterialName);
            if(baseMat != IntPtr.Zero)
            {
                // Without finish, three variants are registered: each relief with no finish.
                if(!finish)
                {
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_KnurlRelief, ProteinMaterialUtility.Finish.FinishNone);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_DiamondPlateRelief, ProteinMaterialUtility.Finish.FinishNone);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_CheckerPlateRelief, ProteinMaterialUtility.Finish.FinishNone);
                }
                else
                {
                    // With finish, ten variants are registered: the four plain finishes, then
                    // polished and satin for each of the three reliefs.
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_None, ProteinMaterialUtility.Finish.Finish_Polished);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_None, ProteinMaterialUtility.Finish.Finish_SemiPolished);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_None, ProteinMaterialUtility.Finish.Finish_Satin);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_None, ProteinMaterialUtility.Finish.Finish_Brushed);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_KnurlRelief, ProteinMaterialUtility.Finish.Finish_Polished);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_KnurlRelief, ProteinMaterialUtility.Finish.Finish_Satin);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_DiamondPlateRelief, ProteinMaterialUtility.Finish.Finish_Polished);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_DiamondPlateRelief, ProteinMaterialUtility.Finish.Finish_Satin);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_CheckerPlateRelief, ProteinMaterialUtility.Finish.Finish_Polished);
                    RegisterNamedAsset(ids, dispNames, baseMat, baseMaterialName, metalDisplayName, ProteinMaterialUtility.ReliefPattern.ReliefPattern_CheckerPlateRelief, ProteinMaterialUtility.Finish.Finish_Satin);
                }

            }
        }

    }

    /// <summary>
    /// Context menu button whose icon shows its check state. The state is read from the linked
    /// ribbon button when background images are set, and it toggles on click.
    /// </summary>
    public class CtxMenuCheckedButton : CtxMenuItemButton
    {
        private System.Windows.Forms.CheckState mCheckState;
        public CtxMenuCheckedButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            : base(headsUpDisplay, ribbonControlButton, bDefault)
        {
            // Falls back to the empty icon so the item still has an image when the base leaves
            // Icon null.
            if(Icon == null)
            {
                Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }
        }
        public System.Windows.Forms.CheckState CheckState
        {
            get
            {
                return mCheckState;
            }
            // Setting the state also swaps the icon, so the icon matches the last state set;
            // Unchecked, and any other value, uses the unchecked icon.
            protected set
            {
                mCheckState = value;
                if(mCheckState == System.Windows.Forms.CheckState.Checked)
                {
                    Icon = Plugin.Statics.ContextMenuChecked;
                }
                else if(mCheckState == System.Windows.Forms.CheckState.Indeterminate)
                {
                    Icon = Plugin.Statics.ContextMenuIndeterminate;
                }
                else
                {
                    Icon = Plugin.Statics.ContextMenuUnchecked;
                }
            }
        }

        protected override void SetBackGroundImages()
        {
            if(RibbonControlButton != null)
            {
                // Syncs from the ribbon button, which yields only Checked or Unchecked, never
                // Indeterminate. With no ribbon button, the current state stays.
                CheckState = RibbonControlButton.IsChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            base.SetBackGroundImages();
        }
        public override void OnClick(PathedObject pathToObject)
        {
            // Checked turns Unchecked, Unchecked turns Checked, and Indeterminate stays
            // Indeterminate. The state changes before base.OnClick runs, so the base handler sees
            // the new state.
            if(CheckState == System.Windows.Forms.CheckState.Checked)
            {
                CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
            else if(mCheckState == System.Windows.Forms.CheckState.Indeterminate)
            {
                CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }
            else
            {
                CheckState = System.Windows.Forms.CheckState.Checked;                
            }
            base.OnClick(pathToObject);
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Restores the empty icon if it was cleared, so the base draw has an image.
            if(Icon == null)
            {
                Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }
            base.Draw(context);
        }
    }

    /// <summary>
    /// Name strings for appearance gadgets and toolbar items, each beginning with
    /// Autodesk.Catalyst. The const members are fixed at compile time in code that uses them, while
    /// the static string fields are ordinary fields that can be reassigned at run time.
    /// </summary>
    public class AppearanceGadgetNames
    {
        private const string Prefix = "Autodesk.Catalyst";
        public const string ColorWheelItem = "Autodesk.Catalyst.ColorWheelItem";
        public const string ScaleItem = "Autodesk.Catalyst.ScaleItem";
        public const string RotateItem = "Autodesk.Catalyst.RotateItem";
        public const string TextureItem = "Autodesk.Catalyst.TextureItem";
        public const string MoveItem = "Autodesk.Catalyst.MoveItem";
        public const string CloseItem = "Autodesk.Catalyst.CloseItem";

        public static string TextureMenuAutodeskLibrary = "Autodesk.Catalyst.TextureMenuAutodeskLibrary";
        public static string TextureMenuFavorites = "Autodesk.Catalyst.TextureMenuFavorites";
        public static string TextureMenuAddFavorites = "Autodesk.Catalyst.TextureMenuAddFavorites";
        public static string TextureMenuDefault = "Autodesk.Catalyst.TextureMenuDefault";
        public static string TextureMenuSetDefault = "Autodesk.Catalyst.TextureMenuSetDefault";
        public static string TextureMenuReset = "Autodesk.Catalyst.TextureMenuReset";
        public static string TextureMenuRecent = "Autodesk.Catalyst.TextureMenuRecent";
        public static string ToolBarAppearance = "Autodesk.Catalyst.ToolBarApperance";
        public static string ToolBarFavorite = "Autodesk.Catalyst.ToolBarFavorite";
        public static string ToolBarPick = "Autodesk.Catalyst.ToolBarPick";

    }

    /// <summary>
    /// Heads-up window showing a horizontal row of buttons. Its size is the sum of the button
    /// widths by the tallest button height, button positions are recomputed lazily while
    /// mPerformLayout is set, and button clicks are forwarded through OnBtnClick.
    /// </summary>
    public class ToolBar : Autodesk.Catalyst.Components.OverlayControls.Windows.Window
    {
        /// <summary>
        /// Set by Show and cleared by Hide; it makes both idempotent and is what IsShowing reports.
        /// </summary>
        bool mIsShowing = false;
        public event EventHandler OnBtnClick;
        List<Button> mBtns = new List<Button>();
        /// <summary>
        /// Dirty flag: set whenever buttons, their sizes or the location change, and cleared by
        /// PeformLayout once the buttons are placed.
        /// </summary>
        bool mPerformLayout = false;

        public ToolBar(Application app) : base(app)
        {
            Opacity = 1.99f;
        }

        public override bool IsShowing()
        {
            return mIsShowing;
        }

        protected override void Compose()
        {
            
        }

        /// <summary>
        /// Linear search that returns the first button with that id, or null.
        /// </summary>
        public Button GetButtonById(string id)
        {
            foreach(Button btn in mBtns)
            {
                if(btn.UniqueIdentifier == id)
                {
                    return btn;
                }
            }
            return null;
        }

        /// <summary>
        /// Null buttons and ids already present are ignored, so each id appears at most once.
        /// </summary>
        public void Add(Button btn)
        {
            if(btn == null)
            {
                return;
            }
            if(GetButtonById(btn.UniqueIdentifier) != null)
            {
                return;
            }
            btn.OnBtnClick +=new EventHandler(btn_OnBtnClick);
            mBtns.Add(btn);
            btn.OnBtnResized += new EventHandler(btn_OnBtnResized);
            mPerformLayout = true;
            // Recomputes the size at once; reading this.Bounds there also runs the pending layout.
            UpdateSize();
        }

        public void Remove(Button btn)
        {
            if(btn == null)
            {
                return;
            }
            if(GetButtonById(btn.UniqueIdentifier) == null)
            {
                return;
            }

            // A new handler for the same method and target equals the one that was added, so -=
            // detaches it.
            btn.OnBtnClick -= new EventHandler(btn_OnBtnClick);
            btn.OnBtnResized -= new EventHandler(btn_OnBtnResized);
            mBtns.Remove(btn);
            mPerformLayout = true;
            UpdateSize();
        }

        /// <summary>
        /// Re-raises the button's click with the button as sender, and does nothing when there are
        /// no subscribers.
        /// </summary>
        void btn_OnBtnClick(object sender, EventArgs args)
        {
            if(this.OnBtnClick != null)
            {
                OnBtnClick(sender, args);
            }
        }
        /// <summary>
        /// A resized button moves every button after it, so both layout and size are redone.
        /// </summary>
        void btn_OnBtnResized(object sender, EventArgs args)
        {
            mPerformLayout = true;
            UpdateSize();
        }

        /// <summary>
        /// Width is the sum of the button widths and height is the tallest; for example, buttons of
        /// 24x24, 32x20 and 24x24 give 80x24. An empty toolbar gets size zero.
        /// </summary>
        private void UpdateSize()
        {
            Size bounds = Size.Empty;

            foreach(Button btn in mBtns)
            {
                bounds.Width += btn.Extents.Size.Width;
                bounds.Height = Math.Max(bounds.Height, btn.Extents.Size.Height);
            }
            // Written through base.Bounds because the override setter keeps the old size and would
            // drop the new one.
            base.Bounds = new System.Drawing.Rectangle(this.Bounds.Location, bounds);
        }
        /// <summary>
        /// The point is shifted by the toolbar's top-left corner into the coordinates the button
        /// extents use; with the toolbar at (100,50), point (10,5) tests (110,55). Returns the
        /// first button containing it, or null.
        /// </summary>
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            // Layout runs first so the extents tested are up to date.
            PeformLayout();
            Point relPoint = new Point(point.X, point.Y);
            relPoint.Offset(Bounds.Left, Bounds.Top);            
            foreach(Button btn in mBtns)
            {
                if(btn.Extents.Contains(relPoint))
                {
                    return btn;                    
                }
            }
            return null;
        }


        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            Autodesk.Catalyst.Components.Model.Objects.ModelHeadsUpDisplayDrawContext modelDrawCtx = context as Autodesk.Catalyst.Components.Model.Objects.ModelHeadsUpDisplayDrawContext;
            PeformLayout();
            // Buttons are drawn only for a model draw context, between a push and a pop of the
            // default attributes.
            if (modelDrawCtx != null)
            {
                PushDefaultAttributes(context);
                foreach(Button btn in mBtns)
                {
                    btn.Draw(context);
                }
                PopDefaultAttributes(context);
            }
        }

        /// <summary>
        /// Removes itself from the window's display list before clearing Window, since the removal
        /// needs that window.
        /// </summary>
        public override void Hide()
        {
            if(mIsShowing)
            {
                Window.HeadsUpDisplays.Remove(this);
                Window = null;
                Document = null;
                mIsShowing = false;
                UnAdvise();
            }
        }

        /// <summary>
        /// Binds to the active document's default window, which requires an active document. Window
        /// must be set before the toolbar adds itself to that window's display list.
        /// </summary>
        public override void Show()
        {
            if(mIsShowing == false)
            {
                Invalidate();
                Document = Application.ActiveDocument;
                Window = Application.ActiveDocument.DefaultWindow;
                Window.HeadsUpDisplays.Add(this);
                if(Behavior != null)
                {
                    Behavior.Begin();
                }
                mIsShowing = true;
                Advise();
            }
        }

        /// <summary>
        /// Places buttons left to right from the toolbar's corner, each after the previous one's
        /// width; at (100,50) with widths 24 and 32, they sit at (100,50) and (124,50). Nothing
        /// happens while the flag is clear.
        /// </summary>
        private void PeformLayout()
        {
            if(mPerformLayout)
            {
                Point pt = base.Bounds.Location;
                foreach(Button btn in mBtns)
                {
                    btn.SetLocation(pt);
                    pt.Offset(btn.Extents.Size.Width, 0);
                }
                mPerformLayout = false;
            }
        }

        /// <summary>
        /// Moves the toolbar and keeps its size; the Bounds setter marks the layout dirty, so the
        /// buttons follow on the next read.
        /// </summary>
        public void SetLocation(Point newLocation)
        {
            this.Bounds = new Rectangle(newLocation, this.Bounds.Size);
        }
        /// <summary>
        /// Reading runs any pending layout; setting applies only the location and keeps the current
        /// size.
        /// </summary>
        public override Rectangle Bounds 
        {
            get
            {
                PeformLayout();
                return base.Bounds;
            }
            set
            {
                // Reading this.Bounds here first lays out at the old location; the flag set next
                // makes the following read lay out again at the new one.
                base.Bounds = new Rectangle(value.Location, this.Bounds.Size);
                mPerformLayout = true;
            }
        }

        private void Advise()
        {
        }

        private void UnAdvise()
        { 
        }
    }        
}
