/*
 * Collects the string constants shared by the material readers. These are element and attribute
 * names matched against XML nodes, root names and versions passed to
 * MaterialUtility.LoadGlobalMaterials, and relative path fragments for design-data files and
 * folders. Changing a value changes what the readers accept in every file they parse.
 */
using System;

namespace Autodesk.Catalyst.Components.Materials.Utility
{
	/// <summary>
	///	 Summary description  for Flags. 
	/// </summary>
	internal class Flags
	{
        public const string FLAG_CATEGORY = "Category";
        /// <summary>
        /// FLAG_STYLE and StyleKeyWord hold the same text. ParseInventorXML and
        /// ParseProteinMappingXML use FLAG_STYLE while LoadStyle uses StyleKeyWord, so changing
        /// only one makes the readers disagree.
        /// </summary>
        public const string FLAG_STYLE = "Style";
        public const string FLAG_INTERNAL_NAME = "InternalName";
        /// <summary>
        /// The constant named for location holds EditFlag, not Location.
        /// </summary>
        public const string FLAG_LOCATION = "EditFlag";
        public const string FLAG_DESCRIPTION = "Description";
        public const string FLAG_NAME = "Name";
        public const string FLAG_DENSITY = "Density";
        public const string FLAG_YOUNGSMODULUS = "YoungsModulus";
        public const string FLAG_POISSONSRATIO = "PoissonsRatio";
        public const string FLAG_YIELDSTRENGTH = "YieldStrength";
        public const string FLAG_ULTIMATETENSILESTRENGTH = "UltimateTensileStrength";
        public const string FLAG_THERMALCONDUCTIVITY = "ThermalConductivity";
        public const string FLAG_LINEAREXPANSION = "LinearExpansion";
        public const string FLAG_SPECIFICHEAT = "SpecificHeat";
        public const string FLAG_WELDMENTMATERIAL = "WeldmentMaterial";
        public const string FLAG_AMBIENT = "Ambient";
        public const string FLAG_DIFFUSE = "Diffuse";
        public const string FLAG_SPECULAR = "Specular";
        public const string FLAG_EMISSIVE = "Emissive";
        public const string FLAG_SHININESS = "Shininess";
        public const string FLAG_OPACITY = "Opacity";
        public const string FLAG_SCALE = "Scale";
        public const string FLAG_ROTATION = "Rotation";
        public const string FLAG_TEXTUREFILE = "TextureFile";
        public const string FLAG_TEXTUREPATH = "TexturePath";
        public const string FLAG_BUMPMAPIMAGEFILE = "BumpMapImageFile";
        public const string FLAG_BUMPMAPIMAGEPATH = "BumpMapImagePath";
        public const string FLAG_ISMASKED = "IsMasked";
        public const string FLAG_MASK = "Mask";

        /// <summary>
        /// Root element name and version passed together to LoadGlobalMaterials for the main global
        /// file; LoadGlobalMaterial also selects the root by this name.
        /// </summary>
        public const string ColorKeyWords = "Colors";
        public const string VersionNum = "14"; 
        public const string StyleKeyWord = "Style";
        public const string BumpMapFileKeyWord = "BumpMapImagePath";
		
        /// <exclude/>
        public const string STYLE_FILE_PATH = "\\Design Data\\C4AColors.xml";
        /// <summary>
        /// Each path fragment starts with a backslash so it can be appended directly to a base
        /// folder path.
        /// </summary>
        public const string TEXTURE_IMAGE_FILE_PATH = "\\Design Data\\Texture Image\\";
        public const string TEXTURE_IMAGE_FILE_ALTERNATIVE_PATH = "\\Design Data\\surfaces\\";
        public const string DESIGN_DATA_PATH = "\\Design Data\\";
        public const string BUMPMAPS_IMAGE_FILE_PATH = "\\Design Data\\Bumpmaps\\";

        public const string FLAG_GLOBALMATERIAL = "\\Design Data\\GlobalMaterial\\";
        public const string FLAG_LOCALMATERIAL = "\\Design Data\\LocalMaterial\\";

        public const string FLAG_LANGUAGE = "Language";

        /// <exclude/>
        public const string INV_MAT_FILE_PATH = "\\Design Data\\InventorMaterials.xml";
        /// <summary>
        /// Root name and version checked for the file read by ReadInventorMaterials.
        /// </summary>
        public const string InventorMaterialKeyWord = "Materials";
        public const string InventorMaterialVersionNum = "5";
        public const string FLAG_SUBSTYLE = "SubStyle";
        public const string FLAG_COLLECTION = "Collection";

        /// <summary>
        /// FusionRevision children of that file hold Duplication and Rename records, which
        /// ParseInventorXMLRevision reads.
        /// </summary>
        public const string FLAG_FUSIONREVISION = "FusionRevision";
        public const string FLAG_DUPLICATION = "Duplication";
        public  const string FLAG_DUPLICATE_ITEM = "Duplicate";
        public const string FLAG_RENAME = "Rename";
        public  const string FLAG_SOURCEID = "Source";
        public  const string FLAG_NEWUINAME = "NewName";


        //protein mapping
        public const string INV_PROTEINMAP_FILE_PATH = "\\Design Data\\ProteinMapping.xml";
        /// <summary>
        /// The mapping file uses the same root name and version as the main global file.
        /// </summary>
        public const string ProteinMappingKeyWord = "Colors";
        public const string ProteinMappingVersionNum = "14"; 
        /// <summary>
        /// Attribute names on each mapping Style element, matching the example shown above
        /// ParseProteinMappingXML.
        /// </summary>
        public const string ProteinMappingInvID = "ColorStyleId";
        public const string ProteinMappingProteinID = "ProteinMaterialId";


        public Flags()
        {
        }
    }
}
