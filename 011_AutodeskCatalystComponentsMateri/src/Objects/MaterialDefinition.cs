/*
 * Holds one material's appearance (colors, opacity, shininess, texture and bump-map images, mask)
 * and its identity (internal name, display name, style location). It is filled either from an XML
 * asset node by ParseXML or by copying another definition through Update. GetMaterialForDocument
 * and GetMaterialForDocumentByDispName turn it into a document Material, reusing an existing one
 * when the lookup name matches, while AssignToFace writes the values straight into a mesh's
 * current material. A PNG thumbnail sits beside the source file: ThumbnailFullPath derives its
 * location, ThumbnailNeedsUpdating compares file write times, and the lazy Thumbnail property
 * either renders and saves a new image or loads the saved one. Cloning goes through Update, so a
 * clone holds only the fields Update copies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Materials.Utility;
namespace Autodesk.Catalyst.Components.Materials.Objects
{
    /// <summary>
    /// Clone returns a new instance built by the copy constructor with the internal name and
    /// Location included.
    /// </summary>
    public class MaterialDefinition : ICloneable
    {
        #region Protect and Private filed
        //String full path of material 
        private string mFullPath;
        
        //Subset of headers tags for materials appearance:(Derived from Inventor material)

        //specular color
        private Color mColorSpecular;
        //Emissive color
        private Color mColorEmissive;
        //Ambient color
        private Color mColorAmbient;
        //diffused color
        private Color mColorDiffuse;
        // alpha channel
        private float mOpacity;
        //Specular Power
        private float mShinness;
        //texture scale, rotation and filepath
        private float mTextureScale;
        private float mTextureRotate;
        private string mTextureFullPath;
        /// <summary>
        /// Raw TextureFile and TexturePath attribute values from ParseXML, which combines them
        /// through MaterialUtility.GetImageFullPath into mTextureFullPath; rendering, comparison
        /// and thumbnail checks use only the combined path.
        /// </summary>
        private string mTextureFile;
        private string mTexturePath;
        //Bump map image path
        private string mBumpMapImageFullPath;
        /// <summary>
        /// Raw bump-map attribute values; ParseXML resolves them into mBumpMapImageFullPath only
        /// when a BumpMapImageFile attribute was read.
        /// </summary>
        private string mBumpMapImageFile;
        private string mBumpMapImagePath;

        //Image path for thumbnail if exist...
        private Image mThumbnail;
        /// <summary>
        /// Set only by ParseXML; Update does not copy the mask settings, so copies and clones keep
        /// the defaults false and Color.Empty.
        /// </summary>
        private bool mIsMasked;
        private Color mColorMask;

        //EditFlag enum for iteration ...

        protected StyleLocation mStyle;

        //material attributes

        protected string mInternalName;
        protected string mDisplayName;
        protected string mDescription;
        /// <summary>
        /// mCategory has no public setter and is filled only by ParseXML from the language node's
        /// Category attribute.
        /// </summary>
        protected string mCategory;
        #endregion

        
        

        /// <summary>
        /// Leaves every field at its default: null strings, zero floats, Color.Empty colors and the
        /// zero StyleLocation value.
        /// </summary>
        public MaterialDefinition()
        {
        }

        /// <summary>
        /// When bCopyInternalName is false the new object gets no internal name and keeps the zero
        /// Location, so it carries the same look under no identity of its own.
        /// </summary>
        public MaterialDefinition(MaterialDefinition mat, bool bCopyInternalName)
        {
            this.Update(bCopyInternalName, mat);
        }

        public MaterialDefinition(string sIntenalName, StyleLocation eLocation)
        {
            mInternalName = sIntenalName;
            mStyle = eLocation;
        }

        //Property interface
        public string FullPath
        {
            get { return mFullPath; }
            set { mFullPath = value; }
        }

        public Color SpecularColor
        {
            get { return mColorSpecular; }
            set { mColorSpecular = value; }
        }

        public Color EmissiveColor
        {
            get { return mColorEmissive; }
            set { mColorEmissive = value; }
        }

        public Color AmbientColor
        {
            get { return mColorAmbient; }
            set { mColorAmbient = value; }
        }

        public Color DiffuseColor
        {
            get { return mColorDiffuse; }
            set { mColorDiffuse = value; }
        }

        public float Opacity
        {
            get { return mOpacity; }
            set { mOpacity = value; }
        }

        public float Shinness
        {
            get { return mShinness;}
            set { mShinness = value; }
        }

        /// <summary>
        /// Returns the resolved full texture path, not the raw TextureFile attribute.
        /// </summary>
        public string TextureImage
        {
            get { return mTextureFullPath; }
            set { mTextureFullPath = value; }
        }

        public string BumpMapImageFullPath
        {
            get { return mBumpMapImageFullPath; }
            set { mBumpMapImageFullPath = value; }
        }

        public string BumpMapImageFile
        {
            get { return mBumpMapImageFile; }
            set { mBumpMapImageFile = value; }
        }

        public string BumpMapImagePath
        {
            get { return mBumpMapImagePath; }
            set { mBumpMapImagePath = value; }
        }

        public float TextureScale {
            get { return mTextureScale; }
            set { mTextureScale = value; }
        }

        public float TextureRotate
        {
            get { return mTextureRotate; }
            set { mTextureRotate = value; }
        }

        /// <summary>
        /// Lazily built on first read; when UpdateThumbnail leaves it null, for example when no
        /// thumbnail path can be derived, every later read runs UpdateThumbnail again.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                //Modify the image only if it's null
                if (mThumbnail == null) 
                {
                    UpdateThumbnail();
                }

                return mThumbnail;
            }
        }

        public bool IsMasked
        {
            get { return mIsMasked; }
            set { mIsMasked = value; }
        }
    
        public Color Mask
        {
            get { return mColorMask; }
            set { mColorMask = value; }
        }

        public StyleLocation Location
        {
            get { return mStyle; }
            set { mStyle = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        /// <summary>
        /// Set only by the name constructor, ParseXML, or Update with bCopyInternalName true.
        /// </summary>
        public string InternalName
        {
            get { return mInternalName; }
        }

        public string DisplayName
        {
            get { return mDisplayName; }
            set { mDisplayName = value; }
        }

        public string Category
        {
            get { return mCategory; }
        }

        public Material GetMaterialForDocument(Document document)
        { 
            Material material = null;
            DocumentMaterials materials = document.Materials;

            //We use internal name first to lookup the document to be consistent
            //with how materials normally work with animation, etc.
            material = materials.FindByInternalName(mInternalName);

            //If found, return it
            if (material != null)
                return material;

            // On a miss a fresh Material is built from this definition, and whatever the
            // document's UseSimilar returns for it is the result.
            material = GetComponentMaterialFromMaterialDefinition(this, document);
            return materials.UseSimilar(material);
        }

        /// <summary>
        /// Same flow as GetMaterialForDocument, but the first lookup uses the display name, so
        /// definitions sharing a display name resolve to the same document material.
        /// </summary>
        public Material GetMaterialForDocumentByDispName(Document document)
        {
            Material material = null;
            DocumentMaterials materials = document.Materials;

            material = materials.FindByDisplayName(mDisplayName);
            if (material != null)
                return material;

            material = GetComponentMaterialFromMaterialDefinition(this, document);
            return materials.UseSimilar(material);
        }

        /// <summary>
        /// Copies the names, the four colors, opacity and Shinness (as Glossiness), plus the
        /// texture obtained as a document resource; texture scale and rotation, the bump map,
        /// description and mask are not carried over.
        /// </summary>
        private Material GetComponentMaterialFromMaterialDefinition(MaterialDefinition mat, Document document)
        {
            //Handle proper images (scale, UV, rotate, etc.)
            ResourceImage textureImage = document.Resources.ObtainImage(mat.TextureImage);

            //Create the material
            Material material = new Material(document.Materials);

            material.InternalName = mat.InternalName;
            material.DisplayName = mat.DisplayName;
            material.EmissiveColor = mat.EmissiveColor;
            material.AmbientColor = mat.AmbientColor;
            material.DiffuseColor = mat.DiffuseColor;
            material.SpecularColor = mat.SpecularColor;
            material.Opacity = mat.Opacity;
            material.Glossiness = mat.Shinness;
            material.DiffuseTexture = textureImage;

            return material;
        }

        /// <summary>
        /// bOnlyProperties skips only the internal-name check; Location is still compared. Texture
        /// scale and rotation, bump map, mask and category are not compared. Color == also compares
        /// how a color was created, so Color.Red and Color.FromArgb(255, 255, 0, 0) count as
        /// different.
        /// </summary>
        public virtual bool IsEqualTo(MaterialDefinition mat, bool bOnlyProperties)
        { 
            if (!bOnlyProperties && mat.InternalName != mInternalName)
                return false;

            if (mat.mDescription != mDescription)
                return false;

            if (mat.DisplayName != mDisplayName)
                return false;

            if (mat.TextureImage != TextureImage)
                return false;

            if (mat.SpecularColor != SpecularColor)
                return false;

            if (mat.DiffuseColor != DiffuseColor)
                return false;

            if (mat.EmissiveColor != EmissiveColor)
                return false;

            if (mat.AmbientColor != AmbientColor)
                return false;

            // float.Equals is exact, so 0.5f and 0.50000006f differ; unlike ==, it treats two NaN
            // values as equal.
            if (!mat.Opacity.Equals(Opacity))
                return false;

            if (!mat.Shinness.Equals(Shinness))
                return false;

            if (mat.Location != Location)
                return false;

            return true;
        }

        //assign the metarial to the face...
        public virtual bool AssignToFace(Mesh face)
        {
            // The face's current Material object is changed in place and then assigned back. The
            // texture image, and the bump image when its path is non-null, are loaded from disk
            // right away by new Bitmap, which throws if a file cannot be read. The method
            // therefore either returns true or throws. With a null bump path, the existing bump
            // texture is left untouched.
            Material material = face.Material;

            material.AmbientColor = mColorAmbient;
            material.DiffuseColor = mColorDiffuse;
            material.EmissiveColor = mColorEmissive;
            material.SpecularColor = mColorSpecular;

            //Assign texture to appearance...
            material.DiffuseTexture.Image = new Bitmap(mTextureFullPath);

            //bump Map
            if (mBumpMapImageFullPath != null)
                material.BumpTexture.Image = new Bitmap(mBumpMapImageFullPath);
            material.Opacity = mOpacity;
            material.DisplayName = mDisplayName;
            material.InternalName = mInternalName;
            material.Glossiness = mShinness;

            //Assign the Material back to the face
            face.Material = material;

            return true;
        }

        /// <summary>
        /// Copies names (internal name and Location only on request), description, opacity,
        /// shininess, the texture and bump-map paths and transforms, and the four colors. FullPath,
        /// Category, mask settings, the raw texture file and path fields, and the cached thumbnail
        /// keep their current values. Always returns true.
        /// </summary>
        public bool Update(bool bCopyInternalName, MaterialDefinition mt)
        {
            //copy useful value...
            if (bCopyInternalName)
            { 
                mInternalName = mt.InternalName;
                mStyle = mt.Location;
            }
            DisplayName = mt.DisplayName;
            mDescription = mt.Description;
            mOpacity = mt.Opacity;
            mShinness = mt.Shinness;
            mTextureFullPath = mt.TextureImage;
            mTextureRotate = mt.TextureRotate;
            mTextureScale = mt.TextureScale;
            mBumpMapImageFullPath = mt.BumpMapImageFullPath;
            mBumpMapImageFile = mt.BumpMapImageFile;
            mBumpMapImagePath = mt.BumpMapImagePath;
            mColorSpecular = mt.SpecularColor;
            mColorDiffuse = mt.DiffuseColor;
            mColorAmbient = mt.AmbientColor;
            mColorEmissive = mt.EmissiveColor;

            return true; 
        }

        public void UpdateThumbnail()
        {
            Image thumbImage = null;

            //Generate a thumbnail
            if (ThumbnailNeedsUpdating())
            {
                var ctrl = new System.Windows.Forms.UserControl();
                if (ctrl != null)
                {
                    var preview = new MaterialPreview(ctrl);
                    if (preview != null)
                    {
                        preview.Material = this;
                        // Renders a 70×70 pixel preview of this definition, then writes the
                        // preview to the thumbnail path.
                        thumbImage = preview.RenderPreviewImage(70, 70);
                        preview.Save(ThumbnailFullPath());
                    }
                }
            }
            else 
            {
                // Also reached when ThumbnailFullPath is empty, since ThumbnailNeedsUpdating then
                // returns false; the existence check fails and mThumbnail ends up null.
                if (System.IO.File.Exists(ThumbnailFullPath()))
                {
                    // The loaded image is copied so the file is not kept locked.
                    using (Image fileImage = Image.FromFile(ThumbnailFullPath()))
                    {
                        thumbImage = new Bitmap(fileImage);
                    }
                }
            }
            //their different now...
            mThumbnail = thumbImage;
        }

        //Get the thumbnail path...
        public string ThumbnailFullPath()
        {
            string thumbnailPath = "";
            if (FullPath != null)
            {
                // Requires a dot after the first character anywhere in FullPath; with no dot, or
                // only a leading one, the result stays empty, which ThumbnailNeedsUpdating treats
                // as no thumbnail.
                if (FullPath.LastIndexOf(".") > 0)
                {
                    // Global styles put the PNG in FullPath's folder, named after the part of
                    // InternalName after the first colon, or the whole name if it has none. For
                    // FullPath dir\Lib.xml and InternalName Lib:Steel this gives dir\Steel.png.
                    // Other styles replace FullPath's extension, giving dir\Lib.png.
                    if (Location == StyleLocation.kGlobalStyle)
                    {
                        thumbnailPath = FullPath.Substring(0, FullPath.LastIndexOf("\\"));
                        int nPos = InternalName.IndexOf(":");
                        thumbnailPath = thumbnailPath + "\\" + InternalName.Substring(nPos + 1);
                        thumbnailPath += ".png";
                    }
                    else 
                    { 
                        thumbnailPath = FullPath.Substring(0, FullPath.LastIndexOf("."));
                        thumbnailPath += ".png";
                    }
                }
            }
            return thumbnailPath;
        }

        //Do we need to update it?
        public bool ThumbnailNeedsUpdating()
        {
            // Returns true when the thumbnail path is known but the PNG is missing, or when
            // FullPath, the texture or the bump-map file is newer than the PNG by the margin
            // FileModifiedSinceThumbnail applies. An empty path returns false.
            string sThumbnailFile = "";
            sThumbnailFile = ThumbnailFullPath();
            if (sThumbnailFile != "")
            {
                if (!System.IO.File.Exists(sThumbnailFile))
                {
                    return true;
                }
                else 
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sThumbnailFile);
                    if (fileInfo == null)
                    {
                        return false;
                    }

                    DateTime dtThumbnailFile = fileInfo.LastWriteTimeUtc;
                    bool bNeedUpdateThumbnail = FileModifiedSinceThumbnail(FullPath, dtThumbnailFile);
                    if (bNeedUpdateThumbnail)
                    {
                        return true;
                    }

                    bNeedUpdateThumbnail = FileModifiedSinceThumbnail(TextureImage, dtThumbnailFile);
                    if (bNeedUpdateThumbnail)
                    {
                        return true;
                    }

                    bNeedUpdateThumbnail = FileModifiedSinceThumbnail(BumpMapImageFullPath, dtThumbnailFile);
                    if (bNeedUpdateThumbnail)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool FileModifiedSinceThumbnail(string sFile, DateTime dtThumbnailFile)
        {
            // Missing files, including null paths for which File.Exists is false, never count as
            // modified.
            if (System.IO.File.Exists(sFile))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(sFile);
                if (fileInfo == null)
                {
                    return false;
                }

                DateTime dtFile = fileInfo.LastWriteTimeUtc;
                // A source file counts as changed only if it was written more than 24 hours after
                // the thumbnail. A file at hour 30 against a thumbnail at hour 5 gives 6 > 5, so
                // true; a file at hour 20 gives -4, so false.
                dtFile = dtFile.AddHours(-24);
                if (dtFile > dtThumbnailFile)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ParseXML(XmlNode curNode, bool bLocal)
        {
            // Parse Local Language Data...
            List<string> lstAttributeNames = new List<string>();
            List<string> lstValues = new List<string>();
            // Picks the Name child whose Language attribute matches the UI culture's LCID, falling
            // back as LookupLanguageId does. Description and Category are attributes of that same
            // node, so all three stay unset when no Name node is found.
            XmlNode languageNode = MaterialUtility.LookupLanguageId(curNode, MaterialUtility.GetAppLocalID(), "Name", true);
            if (languageNode != null)
            {
                this.mDisplayName = languageNode.InnerText;
            }

            // Parse Description && Category Data
            XmlAttribute xmlAssistAttr = null;
            xmlAssistAttr = MaterialUtility.FindXmlAttr(languageNode, "Description");
            if (xmlAssistAttr != null)
            {
                this.mDescription = xmlAssistAttr.Value;
            }
            
            xmlAssistAttr = MaterialUtility.FindXmlAttr(languageNode, "Category");
            if (xmlAssistAttr != null)
            {
                this.mCategory = xmlAssistAttr.Value;
            }

            //Parse NumberFormatInfo...all data is under invariant culture...
            int nAttrs = MaterialUtility.ParseXMLAttrs(curNode, ref lstAttributeNames, ref lstValues);
            if (nAttrs > 0) //Asset Node..
            {
                int i = 0;
                // float.Parse throws on malformed numbers, and StringToColor throws on a malformed
                // color, ending the parse partway with earlier fields already set.
                var numberInfo = new System.Globalization.NumberFormatInfo();
                numberInfo.NumberDecimalSeparator = ".";
                foreach (string attr in lstAttributeNames)
                {
                    if (attr == "InternalName")
                    {
                        this.mInternalName = lstValues[i].Trim(new char[] {'\r', '\n'});
                    }
                    else if (attr == "EditFlag")
                    {
                        // The integer from EditFlag becomes the StyleLocation value directly.
                        this.mStyle = (StyleLocation)int.Parse(lstValues[i]);
                    }
                    else if (attr == "Ambient")
                    {
                        this.AmbientColor = MaterialUtility.StringToColor(lstValues[i]);
                    }
                    else if (attr == "Diffuse")
                    {
                        this.DiffuseColor = MaterialUtility.StringToColor(lstValues[i]);
                    }
                    else if (attr == "Emissive")
                    {
                        this.EmissiveColor = MaterialUtility.StringToColor(lstValues[i]);
                    }
                    else if (attr == "Specular")
                    {
                        this.SpecularColor = MaterialUtility.StringToColor(lstValues[i]);
                    }
                    else if (attr == "Shininess")
                    {
                        this.Shinness = float.Parse(lstValues[i], numberInfo);
                    }
                    else if (attr == "TextureFile")
                    {
                        this.mTextureFile = lstValues[i];
                    }
                    else if (attr == "TexturePath")
                    {
                        this.mTexturePath = lstValues[i];
                    }
                    else if (attr == "Scale")
                    {
                        this.TextureScale = float.Parse(lstValues[i], numberInfo);
                    }
                    else if (attr == "Rotation")
                    {
                        this.TextureRotate = float.Parse(lstValues[i], numberInfo);
                    }
                    else if (attr == "BumpMapImagePath")
                    {
                        this.mBumpMapImagePath = lstValues[i];
                    }
                    else if (attr == "BumpMapImageFile")
                    {
                        this.mBumpMapImageFile = lstValues[i];
                    }
                    else if (attr == "IsMasked")
                    {
                        this.mIsMasked = MaterialUtility.StringToBoolen(lstValues[i]);
                    }
                    else if (attr == "Mask")
                    {
                        this.mColorMask = MaterialUtility.StringToColor(lstValues[i]);
                    }
                    i++;
                }
                // Opacity is not read from an attribute but derived from the diffuse alpha.
                // Diffuse "1 0 0 0.5" gives A = 127 and Opacity = 127/255 ≈ 0.498. With no Diffuse
                // attribute, Color.Empty's alpha of 0 gives 0.
                this.Opacity = (float)(this.DiffuseColor.A) / (float)255;
                // When bLocal is false, every parsed material is forced to the global style
                // whatever its EditFlag said; this also decides how ThumbnailFullPath names the
                // PNG.
                if (this.mStyle != StyleLocation.kGlobalStyle && !bLocal)
                {
                    this.mStyle = StyleLocation.kGlobalStyle;
                }
                // TexturePath must be an integer string, as GetImageFullPath parses it. The bump
                // path is resolved only when a BumpMapImageFile attribute was present; otherwise
                // the previous bump full path stays.
                mTextureFullPath = MaterialUtility.GetImageFullPath(this.mTextureFile, this.mTexturePath, MaterialUtility.ImagePath.kTexturePath);
                if (mBumpMapImageFile != null)
                {
                    mBumpMapImageFullPath = MaterialUtility.GetImageFullPath(this.mBumpMapImageFile, this.mBumpMapImagePath, MaterialUtility.ImagePath.kBumpMapImagePath);
                }
            }
            return true;
        }
        #region ICloneable Members
        public object Clone()
        {
            return new MaterialDefinition(this, true);
        }
        #endregion
    }
}
