using System.Drawing;
using Autodesk.Catalyst.Components.MaterialSelector.Properties;
using Autodesk.Catalyst.Components.OverlayControls.PlugIn;
namespace Autodesk.Catalyst.Components.MaterialSelector.Plugin
{
   /// <summary>Define commonly used control Images</summary>
   public abstract class Statics
   {
      #region Constructors

      /// <summary>
      /// Protected constructor on an abstract class; the type serves only as a holder of static
      /// images.
      /// </summary>
      protected Statics()
      {
      }

      #endregion
      /// <summary>
      /// These fields are set once at type load and share single bitmap instances, so altering one
      /// changes it for every user.
      /// </summary>
      internal static Bitmap ContextMenuEmptyIcon = Resources.EmptyIcon;
      /// <summary>
      /// The delete icons reuse the overlay library's close images so both share one look.
      /// </summary>
      internal static Bitmap ContextMenuItemDelete = Catalyst.Components.OverlayControls.PlugIn.Statics.CloseDefault;
      internal static Bitmap ContextMenuItemDeleteHl = Catalyst.Components.OverlayControls.PlugIn.Statics.CloseHighlighted;
      internal static Bitmap ContextMenuSeparator = Catalyst.Components.OverlayControls.PlugIn.Statics.ContextMenuSeparatorWithoutTitle;

      internal static Bitmap ContextMenuChecked = Resources.IconCheckBoxChecked;
      internal static Bitmap ContextMenuIndeterminate = Resources.IconCheckBoxIndeterminate;
      internal static Bitmap ContextMenuUnchecked = Resources.IconCheckBoxUnChecked;

      /// <summary>Small button look and feel</summary>
      public static Bitmap RadialSlider = Resources.RadialSlider;

      /// <summary>Small button look and feel</summary>
      public static Bitmap RadialSliderHl = Resources.RadialSliderHighlighted;

      /// <summary>Small button look and feel</summary>
      public static Bitmap ScaleSlider = Resources.ScaleSlider;

      /// <summary>Small button look and feel</summary>
      public static Bitmap ScaleSliderHl = Resources.ScaleSliderHighlighted;

      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_left_idle = Resources.MS_Button_left_idle;
      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_body_idle = Resources.MS_Button_body_idle;
      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_right_idle = Resources.MS_Button_right_idle;
      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_left_hover = Resources.MS_Button_left_hover;
      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_body_hover = Resources.MS_Button_body_hover;
      /// <summary>Small button look and feel</summary>
      public static Bitmap MS_Button_right_hover = Resources.MS_Button_right_hover;


      /// <summary>Close Large version</summary>
      public static Bitmap MS_Close = Resources.MS_Close;
      /// <summary>Grip Large version</summary>
      public static Bitmap MS_Grip = Resources.MS_Grip;
   }
}
