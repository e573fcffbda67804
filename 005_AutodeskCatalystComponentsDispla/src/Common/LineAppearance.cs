using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Common
{
   /// <summary>
   /// Line Appearance Class. Store all line appearance data such as color, weight, and style. It is
   /// composed as part of a Style.
   /// </summary>
   /// \ingroup CoreApi_DisplayCommon_Existing_Appearances
   public class LineAppearance : StorageObject, IVisitable, ICloneable
   {
       // There are different styles of lines 
       public enum LineStyle : byte
       {
           // draw lines with user defined color
           Unweighted,
           
           // draw lines with user defined weight and color
           Weighted,

           // draw lines dashed
           Dashed,

           // draw lines smoothed
           Smooth,
       };

       // Cap Style of lines 
       public enum WeightedLineCapStyle : byte
       {
           // ends of lines are flush
           Flush,

           // ends of lines are square projecting beyond the end of line by 1/2 line thickness
           Square,

           // ends are round with a radius of 1/2 line thickness
           Round,
       };

       // Joint Style of connected lines
       public enum WeightedLineJoinStyle : byte
       {
           // joints are beveled
           Bevel,

           // joints are mitered
           Miter,

           // joints are round
           Round,
       };

       // Weight space is the coordinate space of the weighted line drawing. This can be in the model coordinate
       // system or the view/device coordinate sytem of the viewport.
       public enum WeightSpace : byte
       {
           // line is weighted in model space
           ModelSpace,
 
           // line is weighted in screen space
           ViewSpace,
           InPixels = ViewSpace,
           Screen = ViewSpace,
       };

       static LineAppearance mDefault;
       /// <summary>
       /// Lines default to black when no colour is passed.
       /// </summary>
       private System.Drawing.Color mclrColor = System.Drawing.Color.Black;
       private int miExtensionStart;
       private int miExtensionEnd;
       private double mdRandomFactor;
       private WeightedLineCapStyle mCapStyle;
       private WeightedLineJoinStyle mJoinStyle;
       private LineStyle mLineStyle;
       /// <summary>
       /// Weights default to view space, which also selects the view-space scales in DashScale.
       /// </summary>
       private WeightSpace mWeightSpace = WeightSpace.ViewSpace;
       private float mLineWeight;

       /// <summary>
       /// Required Constructor.
       /// </summary>
       /// <param name="provider"> Document that will act as default provider for loading and persistance</param>
       public LineAppearance(IStorageProvider provider) : base(provider) { }

       /// <summary>
       /// Overloaded Required Constructor.
       /// </summary>
       /// <param name="provider"> Document that will act as default provider for loading and persistance</param>
       /// <param name="color"> Line color, defined as a System.Drawing.Color object.</param>
       public LineAppearance(IStorageProvider provider, System.Drawing.Color color)
           : base(provider)
       {
           mclrColor = color;
       }

       /// <summary>
       /// Overloaded Required Constructor.
       /// </summary>
       /// <param name="provider"> Document that will act as default provider for loading and persistance</param>
       /// <param name="color"> Line color, defined as a 32-bit Integer value.</param>
       public LineAppearance(IStorageProvider provider, int color)
           : this(provider, System.Drawing.Color.FromArgb(color))
       {
       }

      ///<summary>
      ///Required constructor.
      ///</summary>
      ///<param name="context"> Document that will act as default provider for loading and persistance</param>
      public LineAppearance( IRegisteredTypeActivationContext context )
         :base( context )
      {
      }

       /// <summary>
       /// Returns default LineAppearance object for when none supplied
       /// </summary>
       public static LineAppearance Default
       {
           get
           {
               if (null == mDefault)
               {
                   // Created once on first use and shared; changing its properties affects every
                   // caller using Default.
                   mDefault = new LineAppearance(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);
               }
               return mDefault;
           }
       }
       /// <summary>
       /// Line color.
       /// </summary>
       public System.Drawing.Color Color
       {
           get { return mclrColor; }
           set { mclrColor = value; }
       }

       /// <summary>
       /// Line end exensions.
       /// </summary>
       public int ExtensionStart
       {
           get { return miExtensionStart; }
           set { miExtensionStart = value; }
       }

       /// <summary>
       /// Line end exensions.
       /// </summary>
       public int ExtensionEnd
       {
           get { return miExtensionEnd; }
           set { miExtensionEnd = value; }
       }

       /// <summary>
       /// Random Line Attributes.
       /// </summary>
       public double RandomFactor
       {
           get { return mdRandomFactor; }
           set { mdRandomFactor = value; }
       }

       /// <summary>
       /// Style of the weighted line.
       /// </summary>
       public LineStyle Style
       {
           get { return mLineStyle; }
           set { mLineStyle = value; }
       }

       /// <summary>
       /// Line cap style.
       /// </summary>
       public WeightedLineCapStyle CapStyle
       {
           get { return mCapStyle; }
           set { mCapStyle = value; }
       }

       /// <summary>
       /// Line join style.
       /// </summary>
       public WeightedLineJoinStyle JoinStyle
       {
           get { return mJoinStyle; }
           set { mJoinStyle = value; }
       }

       /// <summary>
       /// Weight space.
       /// </summary>
       public WeightSpace Space
       {
           get { return mWeightSpace; }
           set { mWeightSpace = value; mDashScale = -1; }
       }

       /// <summary>
       /// Line weight.
       /// </summary>
       public float Weight
       {
           get { return mLineWeight; }
           set { mLineWeight = value; }
       }

       /// <summary>
       /// Describes the dash style, the 
       /// </summary>
       public enum DashLineStyle
       {
           /// <summary>
           /// Default value of Solid, will not appear dashed
           /// </summary>
           SOLID = 0,
           Solid = SOLID,
           ACAD_ISO02W100 = 1,
           ACAD_ISO03W100,
           ACAD_ISO04W100,
           ACAD_ISO05W100,
           ACAD_ISO06W100,
           ACAD_ISO07W100,
           ACAD_ISO08W100,
           ACAD_ISO09W100,
           ACAD_ISO10W100,
           ACAD_ISO11W100,
           ACAD_ISO12W100,
           ACAD_ISO13W100,
           ACAD_ISO14W100,
           ACAD_ISO15W100,
           BATTING,
           BORDER,
           BORDER2,
           BORDERX2,
           CENTER,
           CENTER2,
           CENTERX2,
           DASHDOT,
           DASHDOT2,
           DASHDOTX2,
           DASHED,
           DASHED2,
           DASHEDX2,
           DIVIDE,
           DIVIDE2,
           DIVIDEX2,
           DOT,
           DOT2,
           DOTX2,
           FENCELINE1,
           FENCELINE2,
           GAS_LINE,
           HIDDEN,
           HIDDEN2,
           HIDDENX2,
           HOT_WATER_SUPPLY,
           PHANTOM,
           PHANTOM2,
           PHANTOMX2,
           TRACKS,
           ZIGZAG,
       };

       /// <summary>
       /// Describes the dash style, the 
       /// </summary>
       private DashLineStyle mDashedStyle;

       /// <summary>
       /// One-Time Calculated real dimensions change
       /// </summary>
       private double mDashScale = -1;

       /// <summary>
       /// Style of the dash
       /// </summary>
       public DashLineStyle DashStyle
       {
           get { return mDashedStyle; }
           set { mDashedStyle = value; mDashScale = -1; }
       }

       /// <summary>
       /// Determine if a line is styled (dashed or greater than 1 pixel wide)
       /// </summary>
       public bool Styled(float pixelsPerPoint)
       {
           // Example: weight 0.5 at 2 pixels per point gives 1.0, which is not above 1, so a solid
           // line of that weight counts as unstyled.
           return (mLineWeight * pixelsPerPoint> 1.0) || (mDashedStyle != DashLineStyle.SOLID);
       }

       public double DashScale
       {
           // Worked once and then cached until Space or DashStyle changes or the object is
           // loaded.
           get
           {
               // If we havent caclulated the scale, do so now.
               if (mDashScale < 0)
               {
                   mDashScale = 1.0;
                   // Model-space lines keep scale 1.0; view-space lines use 50.0, or 2.0 for the
                   // ACAD_ISO dash styles.
                   if (Space == WeightSpace.ViewSpace)
                   {
                       mDashScale = 50.0;

                       switch (DashStyle)
                       {
                           case DashLineStyle.ACAD_ISO02W100:
                           case DashLineStyle.ACAD_ISO03W100:
                           case DashLineStyle.ACAD_ISO04W100:
                           case DashLineStyle.ACAD_ISO05W100:
                           case DashLineStyle.ACAD_ISO06W100:
                           case DashLineStyle.ACAD_ISO07W100:
                           case DashLineStyle.ACAD_ISO08W100:
                           case DashLineStyle.ACAD_ISO09W100:
                           case DashLineStyle.ACAD_ISO10W100:
                           case DashLineStyle.ACAD_ISO11W100:
                           case DashLineStyle.ACAD_ISO12W100:
                           case DashLineStyle.ACAD_ISO13W100:
                           case DashLineStyle.ACAD_ISO14W100:
                           case DashLineStyle.ACAD_ISO15W100:
                               mDashScale = 2.0;
                               break;
                       }
                   }
               }
               return mDashScale;
           }
       }

       /// <summary>
       /// Used to save data onto the stream.
       /// </summary>
       public override void Save(IStorageContext context)
       {
           // Key order must match the version 1 branch of Load; DashStyle, written last, is absent
           // from version 0 files.
           context.CurrentStream.SaveColor("Color", mclrColor);
           context.CurrentStream.SaveInt32("ExtensionStart", miExtensionStart);
           context.CurrentStream.SaveInt32("ExtensionEnd", miExtensionEnd);
           context.CurrentStream.SaveDouble("RandomFactor", mdRandomFactor);
           context.CurrentStream.SaveByte("LineStyle", (byte)mLineStyle);
           context.CurrentStream.SaveByte("CapStyle", (byte)mCapStyle);
           context.CurrentStream.SaveByte("JoinStyle", (byte)mJoinStyle);
           context.CurrentStream.SaveByte("WeightSpace", (byte)mWeightSpace);
           context.CurrentStream.SaveFloat("Weight", mLineWeight);
           // Stored as Int32 because DashLineStyle has int as its underlying type, unlike the byte
           // enums above.
           context.CurrentStream.SaveInt32("DashStyle", (int) mDashedStyle);
       }

       /// <summary>
       /// Used to load data from the stream
       /// </summary>
       public override void Load(IStorageContext context)
       {
           ulong sv = context.CurrentObject.StorageObjectVersion;
           mDashScale = -1;
           // Only versions 0 and 1 are read; any other version leaves every field unchanged.
           if ((0 <= (long) sv) && (1 >= (long) sv))
           {
               switch ((int) sv)
               {
                   case 0:
                       {
                           context.CurrentStream.LoadColor("Color", out mclrColor);
                           context.CurrentStream.LoadInt32("ExtensionStart", out miExtensionStart);
                           context.CurrentStream.LoadInt32("ExtensionEnd", out miExtensionEnd);
                           context.CurrentStream.LoadDouble("RandomFactor", out mdRandomFactor);
                           byte value = 0;
                           context.CurrentStream.LoadByte("LineStyle", out value);
                           mLineStyle = (LineStyle) value;
                           context.CurrentStream.LoadByte("CapStyle", out value);
                           mCapStyle = (WeightedLineCapStyle) value;
                           context.CurrentStream.LoadByte("JoinStyle", out value);
                           mJoinStyle = (WeightedLineJoinStyle) value;
                           context.CurrentStream.LoadByte("WeightSpace", out value);
                           mWeightSpace = (WeightSpace) value;
                           // Version 0 files hold no dash style, so the current dash style is
                           // kept, which is SOLID on a fresh object.
                           context.CurrentStream.LoadFloat("Weight", out mLineWeight);
                       }
                       break;
                   case 1:
                       {
                           context.CurrentStream.LoadColor("Color", out mclrColor);
                           context.CurrentStream.LoadInt32("ExtensionStart", out miExtensionStart);
                           context.CurrentStream.LoadInt32("ExtensionEnd", out miExtensionEnd);
                           context.CurrentStream.LoadDouble("RandomFactor", out mdRandomFactor);
                           byte value = 0;
                           context.CurrentStream.LoadByte("LineStyle", out value);
                           mLineStyle = (LineStyle)value;
                           context.CurrentStream.LoadByte("CapStyle", out value);
                           mCapStyle = (WeightedLineCapStyle)value;
                           context.CurrentStream.LoadByte("JoinStyle", out value);
                           mJoinStyle = (WeightedLineJoinStyle)value;
                           context.CurrentStream.LoadByte("WeightSpace", out value);
                           mWeightSpace = (WeightSpace)value;
                           context.CurrentStream.LoadFloat("Weight", out mLineWeight);
                           int dash = 0;
                           context.CurrentStream.LoadInt32("DashStyle", out dash);
                           mDashedStyle = (DashLineStyle) dash;
                       }
                       break;
               }
           }
       }


       #region IVisitable Members

       void IVisitable.Accept(VisitorContext context)
       {
           context.VisitThis(this);
       }

       #endregion

       #region ICloneable Members

       public object Clone()
       {
           // The copy shares the storage provider of the source; the dash scale cache is not
           // copied and is recomputed on the clone's first read.
           return new LineAppearance(_StorageProvider,Color)
           {
               ExtensionEnd = ExtensionEnd,
               ExtensionStart = ExtensionStart,
               JoinStyle = JoinStyle,
               CapStyle = CapStyle,
               RandomFactor = RandomFactor,
               Space = Space,
               Style = Style,
               Weight = Weight,
               Color = Color,
               DashStyle = DashStyle
           };
       }

       #endregion
   }

}
