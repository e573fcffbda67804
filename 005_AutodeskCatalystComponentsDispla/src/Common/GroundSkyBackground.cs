/*
 * Stores the settings of a ground and sky background and persists them through the storage stream.
 * These settings are a plane, top and bottom colors for the ground and for the sky, a sky texture
 * and a horizon offset. Each setting is a plain get/set property with a default value. Save writes
 * each value under its own key, and Load reads the same keys back.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    public class GroundSkyBackground : StorageObject, IBackground
    {
        StorageObjectHandle<Texture> mTextureSky;
        /// <summary>
        /// Built from the coefficients (0, 0, 1, 0) until a setter or Load replaces it.
        /// </summary>
        private Plane mGroundPlane = new Plane(0, 0, 1, 0);

        /// <summary>
        /// Ground top and bottom both default to RGB (160, 117, 70), so the default ground has a
        /// single color, while the sky defaults to DeepSkyBlue at the top and White at the bottom.
        /// </summary>
        private Color mGroundColorTop = Color.FromArgb(160, 117, 70);
        private Color mGroundColorBottom = Color.FromArgb(160, 117, 70);
        private Color mSkyColorTop = Color.DeepSkyBlue;
        private Color mSkyColorBottom = Color.White;
        /// <summary>
        /// Kept in radians: 10 degrees times pi/180 gives about 0.1745, and HorizonOffset takes and
        /// returns radians with no conversion.
        /// </summary>
        private double mdHorizonOffset = 10.0 * (Math.PI / 180.0);

        public GroundSkyBackground(IStorageProvider provider)
            : base(provider)
        { }

        public GroundSkyBackground(IRegisteredTypeActivationContext context)
            : base(context)
        { }

        public Plane GroundPlane
        {
            get
            {
                return mGroundPlane;
            }
            set
            {
                mGroundPlane = value;
            }
        }
        
        public Color GroundColorTop
        {
            get
            {
                return mGroundColorTop;
            }
            set
            {
                mGroundColorTop = value;
            }
        }

        public Color GroundColorBottom
        {
            get
            {
                return mGroundColorBottom;
            }
            set
            {
                mGroundColorBottom = value;
            }
        }

        public Color SkyColorTop
        {
            get
            {
                return mSkyColorTop;
            }
            set
            {
                mSkyColorTop = value;
            }
        }

        public Color SkyColorBottom
        {
            get
            {
                return mSkyColorBottom;
            }
            set
            {
                mSkyColorBottom = value;
            }
        }

        public Texture SkyTexture
        {
            // Getter and setter convert implicitly between Texture and the storage handle held in
            // mTextureSky.
            get
            {
                return mTextureSky;
            }
            set
            {
                mTextureSky = value;
            }
        }

        public double HorizonOffset
        {
            get
            {
                return mdHorizonOffset;
            }
            set
            {
                mdHorizonOffset = value;
            }
        }

        #region +++ IStorageObject +++

        public override void Save(IStorageContext context)
        {
            // Each key and value kind must match what Load reads, since values are fetched back by
            // name; the plane is written with SaveSurface as a general surface.
            context.CurrentStream.SaveSurface("GroundPlane", mGroundPlane);
            context.CurrentStream.SaveColor("ColorGroundTop", mGroundColorTop);
            context.CurrentStream.SaveColor("ColorGroundBottom", mGroundColorBottom);
            context.CurrentStream.SaveColor("ColorSkyTop", mSkyColorTop);
            context.CurrentStream.SaveColor("ColorSkyBottom", mSkyColorBottom);
            context.CurrentStream.SaveHandle("Texture", mTextureSky);
            context.CurrentStream.SaveDouble("HorizonOffset", mdHorizonOffset);
        }

        public override void Load(IStorageContext context)
        {
            switch (context.CurrentObject.StorageObjectVersion)
            {
                // The default case reads every stored version with the same keys, unlike the
                // version-0-only switches of the other backgrounds.
                default:
                    Surface groundSurface = null;
                    context.CurrentStream.LoadSurface("GroundPlane", out groundSurface);
                    // The loaded surface is cast with as, so a stored surface that is not a Plane
                    // leaves mGroundPlane null.
                    mGroundPlane = groundSurface as Plane;

                    context.CurrentStream.LoadColor("ColorGroundTop", out mGroundColorTop);
                    context.CurrentStream.LoadColor("ColorGroundBottom", out mGroundColorBottom);
                    context.CurrentStream.LoadColor("ColorSkyTop", out mSkyColorTop);
                    context.CurrentStream.LoadColor("ColorSkyBottom", out mSkyColorBottom);
                    context.CurrentStream.LoadHandle("Texture", out mTextureSky);
                    context.CurrentStream.LoadDouble("HorizonOffset", out mdHorizonOffset);
                    break;
            }
        }

        #endregion

        #region +++ IBackGround +++

        public void Accept(IBackgroundVisitor visitor)
        {
        }

        public bool IsEqualTo(IBackground backGround)
        {
            return false;
        }

        #endregion
    }

}
