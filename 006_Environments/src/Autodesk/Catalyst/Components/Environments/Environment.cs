/*
 * Loads a library of display environments from XML files and image maps on disk and exposes each
 * one to the display layer as an environment, an image-based lighting description and a world
 * description. The Environments singleton resolves the library folder, reads the index file and
 * calls Environment.LoadFromId for each listed id. That method reads the environment's own XML
 * file strictly forward, section by section, handing the reader to one loader per section. Each
 * Environment shares a per-id settings entry with the application settings: values marked -1 (or 0
 * for fit) there are filled from the file, while values already stored there win over it.
 * LibraryFolder is only set once the singleton has loaded, so environments are created through it.
 */
namespace Autodesk.Catalyst.Components.Environments
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Autodesk.Catalyst.Components.Core.Localization;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Scene;
    using static Autodesk.Catalyst.Components.Framework.Objects.Application;
    using Autodesk.Catalyst.Components.Framework.Settings.EnvironmentsSettings;
    using Autodesk.Catalyst.Components.Interfaces.Environments;
    using Autodesk.Catalyst.Components.Interfaces.Names.Settings;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    public class Environment : IEnvironment, IEnvIBL, IEnvWorld
    {
        /// <summary>
        /// Builds an environment from &lt;LibraryFolder&gt;/&lt;id&gt;/&lt;id&gt;.xml, whose root
        /// element must be named after the id and carry a numeric version attribute (a missing
        /// version makes float.Parse throw). Sections are consumed in a fixed order: OriginOffset,
        /// Features, Lighting, Scaling, Grid, Background, DisplayName, SketchEntityColor,
        /// SketchConstraintColor. Because XmlReader only moves forward, a section placed earlier in
        /// the file than the one before it in this list is never found; the reader then runs to the
        /// end of the file, and the guarded loaders (grid, background, sketch colors) keep their
        /// defaults.
        /// </summary>
        public static Environment LoadFromId(string id)
        {
            string xmlFile = Path.Combine(Path.Combine(Environments.LibraryFolder, id), id + ".xml");
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Fragment conformance plus skipping whitespace and comments means each Read,
            // IsStartElement or ReadToFollowing below lands directly on element nodes.
            readerSettings.ConformanceLevel = ConformanceLevel.Fragment;
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;
            XmlReader reader = XmlReader.Create(xmlFile, readerSettings);
            reader.MoveToContent ();
            // Checked only in debug builds; in release a root with another name reaches
            // ReadStartElement(id), which throws an XmlException.
            System.Diagnostics.Debug.Assert (reader.IsStartElement (id));
            Vector3d offsetTmp = new Vector3d(0,0,0);
            string version = reader.GetAttribute("version");
            float fversion = float.Parse(version, System.Globalization.CultureInfo.InvariantCulture);

            reader.ReadStartElement(id);
            
            // Each "if not already on X, ReadToFollowing X" pair exists because ReadToFollowing
            // reads before it compares: if the previous step left the reader on the X start tag,
            // calling it anyway would skip that element and search for a later one.
            if (!reader.IsStartElement ("OriginOffset"))
            {
                reader.ReadToFollowing ("OriginOffset");
            }

            // X, Y and Z are all required, since double.Parse throws on a missing attribute.
            // Example: X="0" Y="0" Z="-1.5" gives offset (0, 0, -1.5).
            string X = reader.GetAttribute("X");
            string Y = reader.GetAttribute("Y");
            string Z = reader.GetAttribute("Z");

            offsetTmp.x = double.Parse(X, System.Globalization.CultureInfo.InvariantCulture);
            offsetTmp.y = double.Parse(Y, System.Globalization.CultureInfo.InvariantCulture);
            offsetTmp.z = double.Parse(Z, System.Globalization.CultureInfo.InvariantCulture);

            // The environment is constructed before any section is read, so its constructor
            // supplies defaults (gains 0.71, white ambient color, gray grid and background) that
            // the loaders overwrite only when the matching attributes or elements exist.
            Environment env = new Environment(id, offsetTmp);

            if (!reader.IsStartElement("Features"))
            {
                reader.ReadToFollowing("Features");
            }
            env.LoadFeatureShapes(reader);

            if (!reader.IsStartElement("Lighting"))
            {
                reader.ReadToFollowing("Lighting");
            }
            env.LoadAuxLighting (reader);

            if (!reader.IsStartElement("Scaling"))
            {
                reader.ReadToFollowing("Scaling");
            }
            env.LoadScaling(reader);

            if (!reader.IsStartElement("Grid"))
            {
                reader.ReadToFollowing("Grid");
            }
            env.LoadGridInfo(reader);
            
            if (!reader.IsStartElement("Background"))
            {
                reader.ReadToFollowing("Background");
            }
            env.LoadBackgroundInfo(reader);
            // DisplayName gets no positioning step here; SetDisplayNameFromXML positions the
            // reader itself, and only for version 2.0 or later.
            env.SetDisplayNameFromXML (reader, fversion); //version 1.0=old 2.0=new

            if (!reader.IsStartElement("SketchEntityColor"))
            {
                reader.ReadToFollowing("SketchEntityColor");
            }
            env.LoadSketchEntityColorInfo (reader);

            if (!reader.IsStartElement("SketchConstraintColor"))
            {
                reader.ReadToFollowing("SketchConstraintColor");
            }
            env.LoadSketchConstraintColorInfo (reader);

            reader.Close ();

            return env;
        }

        /// <summary>
        /// Rebuilds the ambient light from the file's color string and the current gain in the
        /// shared settings entry, so a user change to that gain takes effect. It uses mAuxLighting,
        /// which only LoadAuxLighting creates, so it belongs after LoadFromId.
        /// </summary>
        public void UpdateUsingUserInfo()
        {
            float user_ambient_gain = mEnvInfo.mAmbientLightGain;

            // The gain is passed as text formatted with the invariant culture, so 0.5 becomes
            // "0.5" whatever the UI locale.
            Color ambient_color = Module1.ParseColor (mAmbientLightColor, user_ambient_gain.ToString (System.Globalization.CultureInfo.InvariantCulture));
            mAuxLighting.AmbientLight = ambient_color;   

        }

        /// <summary>
        /// Sets defaults and locates the image-based lighting maps for the id. The display name
        /// starts as the id and is replaced only by a matching localized name.
        /// </summary>
        public Environment(string id, Vector3d offset)
        {
            mDisplayName = id;
            mId = id;
            mOffset = (Vector3f) offset;
            mThumbnailLink = null;
            mIBLAmbientMap = null;
            mIBLGlossyMap = null;
            mIBLSharpMap = null;
            mEnvFeatures = new List<EnvFeature>();
            Environments enviroments = Environments.Instance;
            string enviromentID = mId;
            string env_dir = System.IO.Path.Combine (Environments.LibraryFolder, enviromentID);
            string ambientMapPath = System.IO.Path.Combine (env_dir, "Diffuse.exr");


            // Diffuse.exr decides the folder for all three maps. If the environment's folder lacks
            // it, env_dir switches to the folder of
            // EnvironmentSettings.DefaultEnvironmentIdentifier, and Specular.exr and
            // Reflection.exr are then also looked up there. A map whose file is absent stays null,
            // so AmbientMap, GlossyMap and SharpMap can return null.
            if (System.IO.File.Exists (ambientMapPath))
            {
                mIBLAmbientMap = new EnvMap (ambientMapPath, EnvMapType.LatLong);
            }
            else
            {
                enviroments = Environments.Instance;
                enviromentID = EnvironmentSettings.DefaultEnvironmentIdentifier;
                env_dir = System.IO.Path.Combine (Environments.LibraryFolder, enviromentID);
                ambientMapPath = System.IO.Path.Combine (env_dir, "Diffuse.exr");
                if (System.IO.File.Exists (ambientMapPath))
                {
                    mIBLAmbientMap = new EnvMap (ambientMapPath, EnvMapType.LatLong);
                }
            }  

            string glossyMapPath = System.IO.Path.Combine (env_dir, "Specular.exr");
            if (System.IO.File.Exists (glossyMapPath))
            {
                mIBLGlossyMap = new EnvMap (glossyMapPath, EnvMapType.LatLong);
            }

            string sharpMapPath = System.IO.Path.Combine (env_dir, "Reflection.exr");
            if (System.IO.File.Exists (sharpMapPath))
            {
                mIBLSharpMap = new EnvMap (sharpMapPath, EnvMapType.LatLong);
            }


            // The entry comes from the application settings and is shared with them. When none
            // exists for this id, a new one named after the id is registered, so later loaders can
            // write file values into it and the -1 and 0 checks in LoadAuxLighting and LoadScaling
            // compare against its initial fields.
            EnvironmentInfo envInfo = ApplicationInstance.EnvironmentSettings.GetInfo(id);
            mEnvInfo = envInfo;
            if (null == envInfo)
            {
                envInfo = new EnvironmentInfo();
                mEnvInfo = envInfo;

                envInfo.mName = id;
                ApplicationInstance.EnvironmentSettings.Add (envInfo);
            }

            // These values stay in effect when the Lighting and Scaling elements omit the
            // corresponding attributes.
            mAmbientGain = 0.71f;
            mGlossyGain = 0.71f;
            mSharpGain = 0.71f;
            mAutoScale = false;
            mAmbientLightColor = "1.0 1.0 1.0";
            // Light gray at alpha 128 of 255; LoadGridInfo replaces it when a Grid element exists.
            Color grid_color = Color.FromArgb (128,220,220,220);
            mGridColor = grid_color;
            // The background is delivered as a 2 by 2 bitmap filled with one color rather than as
            // a Color; LoadBackgroundInfo swaps in a bitmap of the file's color.
            Bitmap blank_image = new Bitmap (2,2);
            mBackgroundImage = blank_image;
            Graphics blank_graphics = Graphics.FromImage (blank_image);
            Color clear_color = Color.Gray;
            blank_graphics.Clear (clear_color);
        }

        public virtual string Id
        {
            get
            {
                return mId;
            }
        }

        public virtual Vector3f Offset
        {
            get
            {
                return mOffset;
            }
        }

        /// <summary>
        /// Built on first access as &lt;LibraryFolder&gt;/&lt;Id&gt;/Thumbnail.png and cached;
        /// whether the file exists is not checked.
        /// </summary>
        public virtual string ThumbnailLink
        {
            get
            {
                if (null == this.mThumbnailLink)
                {
                    this.mThumbnailLink = System.IO.Path.Combine (
                        System.IO.Path.Combine(Environments.LibraryFolder, this.Id),
                        "Thumbnail.png");
                }

                return mThumbnailLink;
            }
        }

        /// <summary>
        /// Comes from the shared settings entry; when that held 0, LoadScaling stored the file's
        /// FitTo or 2.
        /// </summary>
        public virtual int FitType
        {
            get
            {
                return mEnvInfo.mFit;
            }
        }

        public virtual IEnvMap AmbientMap
        {
            get
            {
                return this.mIBLAmbientMap;
            }
        }

        public virtual IEnvMap GlossyMap
        {
            get
            {
                return this.mIBLGlossyMap;
            }
        }

        public virtual IEnvMap SharpMap
        {
            get
            {
                return this.mIBLSharpMap;
            }
        }

        #region IEnvironment Members

        /// <summary>
        /// World and Lighting return this same instance seen through the other two interfaces it
        /// implements, so the casts never yield null.
        /// </summary>
        public virtual IEnvWorld World 
        {
            get
            {
                return this as IEnvWorld;
            }
        }

        public virtual IEnvIBL Lighting
        {
            get
            {
                return this as IEnvIBL;
            }
        }

        public virtual float AmbientGain
        {
            get
            {
                return this.mAmbientGain;
            }
        }

        public virtual float GlossyGain
        {
 	        get
 	        {
		        return this.mGlossyGain;
            }
        }

        public virtual float SharpGain
        {
	        get
	        {
		        return this.mSharpGain;
            }
        }

        /// <summary>
        /// Typed as object; the value is the Lighting created by LoadAuxLighting, or null before
        /// that has run.
        /// </summary>
        public virtual object AuxLighting
        {
            get
            {
                return mAuxLighting;
            }
        }

        /// <summary>
        /// Read from the shared settings entry, so a factor the user already has there overrides
        /// the file's AutoScaleFactor; it is 10 when both are unset.
        /// </summary>
        public virtual float AutoScaleFactor
        {
	        get
	        {
		        return mEnvInfo.mAutoScaleFactor;
            }
        }

        public virtual bool AutoScale
        {
            get
            {
                return this.mAutoScale;
            }
        }

        #endregion

        #region IEnvWorld Members

        public virtual Color GridColor 
        {
            get
            {
                return mGridColor;
            }
        }

        public virtual Image BackgroundImage 
        {
            get
            {
                return this.mBackgroundImage;
            }
        }

        public virtual string DisplayName 
        {
            get
            {
                return this.mDisplayName;
            }
        }

        public virtual int FeatureCount 
        {
            get
            {
                return this.mEnvFeatures.Count;
            }
        }

        /// <summary>
        /// Indexes the feature list directly, so an i outside 0 to FeatureCount - 1 throws
        /// ArgumentOutOfRangeException. The list also holds features whose geometry failed to load.
        /// </summary>
        public virtual IEnvFeature Feature(int i)
        {
            return this.mEnvFeatures [i];
        }

        /// <summary>
        /// Grows minPnt and maxPnt per axis so they contain pnt, checking min and max independently
        /// so that a first point on an inverted box sets both. Example: min (0,0,0) and max (1,1,1)
        /// plus point (2,-1,0.5) give min (0,-1,0) and max (2,1,1).
        /// </summary>
        public void AddToBBox(Point3f pnt)
        {
            float val;

            val = pnt.x;
            if (val < minPnt.x)
                minPnt.x = val;
            val = pnt.y;
            if (val < minPnt.y)
                minPnt.y = val;
            val = pnt.z;
            if (val < minPnt.z)
                minPnt.z = val;
            val = pnt.x;
            if (val > maxPnt.x)
                maxPnt.x = val;
            val = pnt.y;
            if (val > maxPnt.y)
                maxPnt.y = val;
            val = pnt.z;
            if (val > maxPnt.z)
                maxPnt.z = val;
        }

        /// <summary>
        /// Hands back the box accumulated by LoadFeatureShapes; if no feature loaded geometry it
        /// still holds the inverted starting values.
        /// </summary>
        public virtual void GetWorldBBox(ref Point3f minPnt, ref Point3f maxPnt)
        {
            minPnt = this.minPnt;
            maxPnt = this.maxPnt;
        }

        public virtual void GetWorldOffset(ref Vector3f offset)
        {
            offset = this.mOffset;
        }

        #endregion

        public virtual Color SketchEntityColor 
        {
            get
            {
                return mSketchEntityColor;
            }
        }

        public virtual Color SketchConstraintColor 
        {
            get
            {
                return mSketchConstraintColor;
            }
        }

        /// <summary>
        /// Reads every Feature entry, then loads each feature's geometry and grows the world
        /// bounding box with the corners of those whose LoadGeom returned true. Features that fail
        /// stay in the list but leave the box unchanged.
        /// </summary>
        private void LoadFeatureShapes(XmlReader reader)
        {
            LoadFeaturesFromXML (reader);


            int count = this.FeatureCount;

            {
                // The box starts inverted, with the minimum at the largest value and the maximum
                // at the smallest, so the first AddToBBox call replaces every component.
                minPnt = (Point3f) new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
                maxPnt = (Point3f) new Point3d(double.MinValue, double.MinValue, double.MinValue);
                int i;
                for (i = 0; i < count; i++)
                {
                    if (mEnvFeatures[i].LoadGeom ())
                    {
                        AddToBBox(mEnvFeatures[i].minPnt);
                        AddToBBox(mEnvFeatures[i].maxPnt);
                    }
                }
            }
        }

        /// <summary>
        /// The reader must be on the Lighting start tag: the attributes are read from the current
        /// element, and LoadAuxLightsFromXML then consumes that tag and reads the Light children.
        /// </summary>
        private void LoadAuxLighting(XmlReader reader)
        {
            mAuxLighting = new Lighting ((IStorageProvider) Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);
            string ambientGainString = reader.GetAttribute("AmbientGain");
            string glossyGainString = reader.GetAttribute("GlossyGain");
            string sharpGainString = reader.GetAttribute("SharpGain");
            string viewSpaceString = reader.GetAttribute("ViewSpace");
            string ambientLightColorString = reader.GetAttribute("AmbientLightColor");
            string ambientLightGainString = reader.GetAttribute("AmbientLightGain");
            string directionalLightColorString = reader.GetAttribute("DirectionalLightColor");
            string directionalLightGainString = reader.GetAttribute("DirectionalLightGain");
            string directionString = reader.GetAttribute("Direction");

            // Each image-based lighting gain is overwritten only when its attribute is present;
            // otherwise the constructor's 0.71 stays.
            if (null != ambientGainString)
            {
                this.mAmbientGain = float.Parse(ambientGainString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (null != glossyGainString)
            {
                this.mGlossyGain = float.Parse(glossyGainString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (null != sharpGainString)
            {
                this.mSharpGain = float.Parse(sharpGainString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (null == ambientLightColorString)
            {
                ambientLightColorString = "1.0 1.0 1.0";
            }
            // -1 in the settings entry marks the ambient light gain as unset, and only then is the
            // file's AmbientLightGain (or 0.5 when absent) stored. Example: settings -1 and file
            // "0.8" store and use 0.8; settings 0.3 ignore the file and use 0.3.
            if (-1 == mEnvInfo.mAmbientLightGain)
            {
                if (null == ambientLightGainString)
                {
                    mEnvInfo.mAmbientLightGain = 0.5f;
                }
                else
                {
                    mEnvInfo.mAmbientLightGain = float.Parse(ambientLightGainString, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            mAmbientLightColor = ambientLightColorString;

            // Builds the ambient light the same way as UpdateUsingUserInfo: color string plus gain
            // from the settings entry.
            Color ambient_color = Module1.ParseColor (mAmbientLightColor, mEnvInfo.mAmbientLightGain.ToString (System.Globalization.CultureInfo.InvariantCulture));
            mAuxLighting.AmbientLight = ambient_color;

            LoadAuxLightsFromXML (reader);
        }

        /// <summary>
        /// Reads only the Scaling element's attributes and does not advance the reader, so the Grid
        /// search that follows starts from the Scaling start tag.
        /// </summary>
        private void LoadScaling(XmlReader reader)
        {
            string autoScaleString = reader.GetAttribute("AutoScale");
            string autoScaleFactorString = reader.GetAttribute("AutoScaleFactor");
            string fitToString = reader.GetAttribute("FitTo");

            if (null != autoScaleString)
            {
                // Any non-zero integer enables auto-scaling ("2" gives true, "0" false); text such
                // as "true" makes int.Parse throw.
                int auto_scale = (0 == int.Parse(autoScaleString, System.Globalization.CultureInfo.InvariantCulture)) ? 0 : 1;
                this.mAutoScale = (0 != auto_scale);
            }

            // As with the ambient light gain, -1 means unset, and only then is the file's
            // AutoScaleFactor (or 10) stored.
            if (-1 == mEnvInfo.mAutoScaleFactor)
            {
                if (null != autoScaleFactorString)
                {
                    mEnvInfo.mAutoScaleFactor = float.Parse(autoScaleFactorString, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    mEnvInfo.mAutoScaleFactor = 10;
                }
            }

            // For fit the unset marker is 0, and only then is the file's FitTo (or 2) stored, so a
            // non-zero fit already in settings wins.
            if (0 == mEnvInfo.mFit)
            {
                if (null != fitToString)
                {
                    mEnvInfo.mFit = int.Parse(fitToString, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    mEnvInfo.mFit = 2;
                }
            }
        }

        /// <summary>
        /// ARGB holds four floats separated by single spaces, in the order alpha, red, green, blue,
        /// each nominally 0 to 1; a missing attribute, fewer parts or a doubled space (which yields
        /// an empty part) throws. Each is scaled by 255.5, rounded and clamped to 0..255. Example:
        /// "0.5 1 0 1" gives alpha round(127.75) = 128, and 255.5 rounds to even 256, clamped to
        /// 255, so the result is Color(128, 255, 0, 255). The variables named red and blue hold the
        /// scaled B and R and are passed to FromArgb in swapped positions, so each component lands
        /// in its own channel.
        /// </summary>
        private void LoadGridInfo (XmlReader reader)
        {
            if (reader.IsStartElement("Grid"))
            {
                string colorString = reader.GetAttribute("ARGB");
                string[] the_string = colorString.Split (new char[] {' '});
                float A = float.Parse (the_string [0], System.Globalization.CultureInfo.InvariantCulture);
                float R = float.Parse (the_string [1], System.Globalization.CultureInfo.InvariantCulture);
                float G = float.Parse (the_string [2], System.Globalization.CultureInfo.InvariantCulture);
                float B = float.Parse (the_string [3], System.Globalization.CultureInfo.InvariantCulture);;

                int alpha = (int)System.Math.Round (A * 255.5);
                int alpha_value = System.Math.Max (0, System.Math.Min (255, alpha));
                int red = (int)System.Math.Round (B * 255.5);
                int red_saturate = System.Math.Max (0, System.Math.Min (255, red));
                int green = (int)System.Math.Round (G * 255.5);
                int green_saturate = System.Math.Max (0, System.Math.Min (255, green));
                int blue = (int)System.Math.Round (R * 255.5);
                int blue_saturate = System.Math.Max (0, System.Math.Min (255, blue));
                Color result = Color.FromArgb (alpha_value, blue_saturate, green_saturate, red_saturate);
                mGridColor = result;
            }
        }

        /// <summary>
        /// Without a Background element, the gray bitmap from the constructor stays.
        /// </summary>
        private void LoadBackgroundInfo (XmlReader reader)
        {
            if (reader.IsStartElement("Background"))
            {
                Color color = Module1.ParseColor (reader.GetAttribute("RGB"));
                Bitmap bitmap = new Bitmap (2, 2);
                mBackgroundImage = bitmap;
                Graphics graphics = Graphics.FromImage (bitmap);
                graphics.Clear (color);
            }
        }

        /// <summary>
        /// The reader must be on the Features start tag, which ReadStartElement consumes; each
        /// consecutive Feature element then becomes one EnvFeature, with Shape and Texture taken as
        /// paths relative to the environment folder.
        /// </summary>
        private void LoadFeaturesFromXML(XmlReader reader)
        {
            reader.ReadStartElement();
            if (reader.IsStartElement("Feature"))
            {
                do
                {
                    string shape = reader.GetAttribute ("Shape");
                    string texture = reader.GetAttribute ("Texture");
                    // IsSurrounding is required, and only the value 1 marks a surrounding feature:
                    // "0" and "2" both give false.
                    byte is_surrounding = (1 == int.Parse(reader.GetAttribute ("IsSurrounding"), System.Globalization.CultureInfo.InvariantCulture)) ? (byte)1 : (byte)0;
                    // Moves past an empty Feature element so that the loop condition tests the
                    // next sibling.
                    reader.ReadStartElement ();

                    string shape_path = System.IO.Path.Combine (Environments.LibraryFolder, System.IO.Path.Combine (this.Id, shape));
                    EnvFeature envFeature = new EnvFeature (System.IO.Path.Combine (Environments.LibraryFolder, System.IO.Path.Combine (this.Id, texture)), EnvMapType.ViewSpace, shape_path, 0 != is_surrounding);

                    this.mEnvFeatures.Add (envFeature);

                } while (reader.IsStartElement ("Feature"));
            }
        }

        /// <summary>
        /// Consumes the Lighting start tag, then turns each consecutive Light element into a
        /// non-shadowing directional light added to the global lights. Omitted attributes default
        /// to white, intensity 0.5, direction (-1, 0, 0) and the instance's own space setting.
        /// </summary>
        private void LoadAuxLightsFromXML(XmlReader reader)
        {
            reader.ReadStartElement();
            if (reader.IsStartElement("Light"))
            {
                do
                {
                    string colorString = reader.GetAttribute ("Color");      
                    string gainString = reader.GetAttribute ("Gain");
                    string directionString = reader.GetAttribute ("Direction");
                    string spaceString = reader.GetAttribute ("Space");
                    Light light = new Light ((IStorageProvider) Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);

                    light.Type = Light.TypeEnum.Directional;
                    if (null != colorString)
                    {
                        Color the_color = Module1.ParseColor (colorString);
                        light.Color = the_color;
                    }
                    else
                    {
                        Color white = Color.White;
                        light.Color = white;
                    }

                    if (null != gainString)
                    {
                        light.Intensity = float.Parse (gainString, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        light.Intensity = 0.5f;
                    }
                    light.Shadow = false;

                    LightInstance instance = new LightInstance (light);
                    if (null != directionString)
                    {
                        Vector3d vector = (Vector3d) Module1.ParseVector (directionString);
                        instance.Direction = vector;
                    }
                    else
                    {
                        Vector3f value = new Vector3f (-1, 0, 0);
                        Vector3d defaultvector = (Vector3d) value;
                        instance.Direction = defaultvector;
                    }
                    if (null != spaceString)
                    {
                        // Only the exact, case-sensitive value "View" marks the light as
                        // view-space.
                        if ("View" == spaceString)
                        {
                            instance.ViewSpace = true;
                        }
                    }

                    this.mAuxLighting.GlobalLights.Add(instance);

                    // Skip moves past the whole Light element, children included, so the loop
                    // tests the next sibling.
                    reader.Skip ();
                } while (reader.IsStartElement ("Light"));
            }
        }

        /// <summary>
        /// Only files of version 2.0 or later carry localized names. The UI culture's LCID is
        /// compared as decimal text with each Name's Language attribute (en-US gives "1033"), and
        /// the first match's inner XML becomes the display name. Without a match, the name stays
        /// the id.
        /// </summary>
        private void SetDisplayNameFromXML (XmlReader reader, float version)
        {
            if (version >= 2.0f)
            {

                string current_ui_language = LocalizationUtils.CurrentUICulture.LCID.ToString();

                if (false == reader.IsStartElement ("DisplayName"))
                {
                    reader.ReadToFollowing ("DisplayName");
                }
                // Checked only in debug builds; in release a missing DisplayName leaves the id as
                // the name, and ReadToFollowing has then run to the end of the file, so the sketch
                // color loaders find nothing.
                Debug.Assert (reader.IsStartElement ("DisplayName"), "Environment DisplayName node not avilable");
                if (reader.IsStartElement ("DisplayName"))
                {
                    reader.ReadStartElement ();

                    if (reader.IsStartElement("Name"))
                    {
                        while (reader.IsStartElement("Name"))
                        {
                            string language = reader.GetAttribute("Language");
                    
                            if (string.Equals (language,current_ui_language))
                            {
                                mDisplayName = reader.ReadInnerXml ();
                                break;
                            }
                            // Moves past the whole non-matching Name element to its next sibling.
                            reader.Skip();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Same ARGB format and conversion as LoadGridInfo. Without the element, the color keeps
        /// default(Color), whose components are all zero.
        /// </summary>
        private void LoadSketchEntityColorInfo (XmlReader reader)
        {
            if (reader.IsStartElement("SketchEntityColor"))
            {
                string colorString = reader.GetAttribute("ARGB");
                string[] the_string = colorString.Split (new char[] {' '});
                float A = float.Parse (the_string [0], System.Globalization.CultureInfo.InvariantCulture);
                float R = float.Parse (the_string [1], System.Globalization.CultureInfo.InvariantCulture);
                float G = float.Parse (the_string [2], System.Globalization.CultureInfo.InvariantCulture);
                float B = float.Parse (the_string [3], System.Globalization.CultureInfo.InvariantCulture);;

                int alpha = (int)System.Math.Round (A * 255.5);
                int alpha_value = System.Math.Max (0, System.Math.Min (255, alpha));
                int red = (int)System.Math.Round (B * 255.5);
                int red_saturate = System.Math.Max (0, System.Math.Min (255, red));
                int green = (int)System.Math.Round (G * 255.5);
                int green_saturate = System.Math.Max (0, System.Math.Min (255, green));
                int blue = (int)System.Math.Round (R * 255.5);
                int blue_saturate = System.Math.Max (0, System.Math.Min (255, blue));
                Color result = Color.FromArgb (alpha_value, blue_saturate, green_saturate, red_saturate);
                mSketchEntityColor = result;
            }
        }

        /// <summary>
        /// Same ARGB format and conversion as LoadGridInfo; default(Color) stays when the element
        /// is absent.
        /// </summary>
        private void LoadSketchConstraintColorInfo (XmlReader reader)
        {
            if (reader.IsStartElement("SketchConstraintColor"))
            {
                string colorString = reader.GetAttribute("ARGB");
                string[] the_string = colorString.Split (new char[] {' '});
                float A = float.Parse (the_string [0], System.Globalization.CultureInfo.InvariantCulture);
                float R = float.Parse (the_string [1], System.Globalization.CultureInfo.InvariantCulture);
                float G = float.Parse (the_string [2], System.Globalization.CultureInfo.InvariantCulture);
                float B = float.Parse (the_string [3], System.Globalization.CultureInfo.InvariantCulture);;

                int alpha = (int)System.Math.Round (A * 255.5);
                int alpha_value = System.Math.Max (0, System.Math.Min (255, alpha));
                int red = (int)System.Math.Round (B * 255.5);
                int red_saturate = System.Math.Max (0, System.Math.Min (255, red));
                int green = (int)System.Math.Round (G * 255.5);
                int green_saturate = System.Math.Max (0, System.Math.Min (255, green));
                int blue = (int)System.Math.Round (R * 255.5);
                int blue_saturate = System.Math.Max (0, System.Math.Min (255, blue));
                Color result = Color.FromArgb (alpha_value, blue_saturate, green_saturate, red_saturate);
                mSketchConstraintColor = result;
            }
        }

        private string mId;
        private string mDisplayName;
        private Vector3f mOffset;
        private string mThumbnailLink;
        /// <summary>
        /// The file's space-separated ambient color string, kept so UpdateUsingUserInfo can rebuild
        /// the ambient light with a new gain.
        /// </summary>
        private string mAmbientLightColor;

        private EnvMap mIBLAmbientMap;
        private EnvMap mIBLGlossyMap;
        private EnvMap mIBLSharpMap;

        private List<EnvFeature> mEnvFeatures;
        private List<bool> mIsSurroundingFlags;

        private float mAmbientGain;
        private float mGlossyGain;
        private float mSharpGain;
        private bool mAutoScale;

        Lighting mAuxLighting;

        Color mGridColor;
        Image mBackgroundImage;
        Color mSketchEntityColor;
        Color mSketchConstraintColor;

        /// <summary>
        /// Written by AddToBBox during loading and returned by GetWorldBBox.
        /// </summary>
        public Point3f minPnt;
        public Point3f maxPnt;

        /// <summary>
        /// Shared with the application settings; it holds the user-overridable ambient light gain,
        /// auto-scale factor and fit.
        /// </summary>
        EnvironmentInfo mEnvInfo;
    }

    public class Environments
    {
        /// <summary><para>singleton instance</para></summary>
        public static Environments Instance
        {
            get
            {
                if (null == gInstance)
                {
                    // gInstance is assigned before Load runs, so the Environment constructors that
                    // read Instance during loading get this same, partly filled object instead of
                    // starting a second load.
                    gInstance = new Environments();
                    gInstance.Load();
                }

                return gInstance;
            }
        }

        /// <summary>
        /// Null until Instance has first been read, because only Load sets it.
        /// </summary>
        public static string LibraryFolder
        {
            get
            {
                return gLibraryFolder;
            }
        }

        public int Count
        {
            get
            {
                return this.mEnvs.Count;
            }
        }

        public IEnvironment GetByIndex(int i)
        {
            return this.mEnvs [i];
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive string comparison; returns the first environment
        /// with that id, or null.
        /// </summary>
        public IEnvironment GetById(string id)
        {
            int i;
            int count = this.mEnvs.Count;

            for (i = 0; i < count; i++)
            {
                Environment env = this.mEnvs [i];

                if (id == env.Id)
                {
                    return env;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the id stored as active in the application settings; null when no loaded
        /// environment has that id.
        /// </summary>
        public Environment ActiveEnvironment 
        {
            get
            {
                return GetById (ApplicationInstance.EnvironmentSettings.mActiveEnvironment) as Environment;
            }
        }

        static Environments gInstance = null;
        static string gLibraryFolder = null;

        Environments()
        {
            mEnvs = new List<Environment>();
        }

        /// <summary>
        /// The library folder is &lt;GlobalSettingsLocation&gt;/Environments. Its Environments.xml
        /// must have an Environments root whose consecutive Environment children each carry an Id,
        /// and environments are added in that order. An exception from any environment file
        /// propagates out of Load and ends the library load.
        /// </summary>
        private void Load()
        {
            Environments.gLibraryFolder = Autodesk.Catalyst.Components.Core.Utility.Configuration.GlobalSettingsLocation.FullName;
            Environments.gLibraryFolder = System.IO.Path.Combine(Environments.gLibraryFolder, "Environments");

            string libraryIndex = System.IO.Path.Combine(Environments.gLibraryFolder, "Environments.xml");

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.ConformanceLevel = ConformanceLevel.Fragment;
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;
            XmlReader reader = XmlReader.Create(libraryIndex, readerSettings);
            reader.ReadStartElement ("Environments");

            if (reader.IsStartElement ("Environment"))
            {
                do
                {
                    Environment env = Environment.LoadFromId(reader.GetAttribute("Id"));

                    if (null != env)
                    {
                        mEnvs.Add (env);
                    }

                    // Moves past the Environment entry so the loop tests the next sibling; as with
                    // Feature, this expects empty entries.
                    reader.ReadStartElement ();

                } while (reader.IsStartElement ("Environment"));
            }

            reader.Close();
        }

        private List<Environment> mEnvs;
    }
}
