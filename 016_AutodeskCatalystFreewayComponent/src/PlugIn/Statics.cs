using System.Drawing;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;

namespace Autodesk.Catalyst.Freeway.Components.Browser.PlugIn
{
    /// <summary>
    /// The browser's bitmaps, read once from the resources; gadgets share these instances.
    /// </summary>
    internal abstract class Statics
    {
        internal static Bitmap AnnotationPlane = Resources.AnnotationPlane;
        internal static Bitmap Body = Resources.Body;
        internal static Bitmap Canvas = Resources.Canvas;
        internal static Bitmap ChamferFeature = Resources.ChamferFeature;
        internal static Bitmap CheckDefault = Resources.CheckDefault;
        internal static Bitmap Component = Resources.Component;
        internal static Bitmap ComponentGrounded = Resources.ComponentGrounded;
        internal static Bitmap ComponentWithSubTree = Resources.ComponentWithSubTree;
        internal static Bitmap ComponentWithSubTreeGrounded = Resources.ComponentWithSubTreeGrounded;
        internal static Bitmap Constrain_Align = Resources.Constrain_Align;
        internal static Bitmap Constrain_Align_Suppress = Resources.Constrain_Align_Suppress;
        internal static Bitmap Constrain_Angle = Resources.Constrain_Angle;
        internal static Bitmap Constrain_Angle_Suppress = Resources.Constrain_Angle_Suppress;
        internal static Bitmap Constrain_Center = Resources.Constrain_Center;
        internal static Bitmap Constrain_Center_Suppress = Resources.Constrain_Center_Suppress;
        internal static Bitmap Constrain_Tangent = Resources.Constrain_Tangent;
        internal static Bitmap Constrain_Tangent_Suppress = Resources.Constrain_Tangent_Suppress;
        internal static Bitmap DocumentCheckOut = Resources.DocumentCheckOut;
        internal static Bitmap DocumentCheckedBySomeone_BlueCross = Resources.DocumentCheckedBySomeone_BlueCross;
        internal static Bitmap DocumentLatestChecked_BlueTick = Resources.DocumentLatestChecked_BlueTick;
        internal static Bitmap DocumentLatest_EmptyCircle = Resources.DocumentLatest_EmptyCircle;
        internal static Bitmap DocumentLocalChanged_GreenCircleTick = Resources.DocumentLocalChanged_GreenCircleTick;
        internal static Bitmap DocumentLocalFileChanged_GreenCircle = Resources.DocumentLocalFileChanged_GreenCircle;
        internal static Bitmap DocumentOutOfDate_RedCircle = Resources.DocumentOutOfDate_RedCircle;
        internal static Bitmap DocumentPromote_RedCircleTick = Resources.DocumentPromote_RedCircleTick;
        internal static Bitmap DocumentSomeoneCheckedEarlier_RedCircleCross = Resources.DocumentSomeoneCheckedEarlier_RedCircleCross;
        internal static Bitmap DocumentSomeoneChecked_GreenCircleCross = Resources.DocumentSomeoneChecked_GreenCircleCross;
        internal static Bitmap DocumentUnknown_QuestionMark = Resources.DocumentUnknown_QuestionMark;
        internal static Bitmap DraftFeature = Resources.DraftFeature;
        internal static Bitmap Empty = Resources.Empty;
        internal static Bitmap KnockOutMask = Resources.KnockOutMask;
        internal static Bitmap ExpanderMinus = Resources.ExpanderMinus;
        internal static Bitmap ExpanderMinusHL = Resources.ExpanderMinusHL;
        internal static Bitmap ExpanderPlus = Resources.ExpanderPlus;
        internal static Bitmap ExpanderPlusHL = Resources.ExpanderPlusHL;
        internal static Bitmap ExtrudeFeature = Resources.ExtrudeFeature;
        internal static Bitmap Eye = Resources.Eye;
        internal static Bitmap EyeOff = Resources.EyeOff;
        internal static Bitmap Faces = Resources.Faces;
        internal static Bitmap Folder = Resources.Folder;
        internal static Bitmap GenericFolder = Resources.GenericFolder;
        internal static Bitmap LoftFeature = Resources.LoftFeature;
        internal static Bitmap MirrorFeature = Resources.MirrorFeature;
        internal static Bitmap NamedView = Resources.NamedView;
        internal static Bitmap RevolveFeature = Resources.RevolveFeature;
        internal static Bitmap RibFeature = Resources.RibFeature;
        internal static Bitmap SculptFeature = Resources.SculptFeature;
        internal static Bitmap SearchFolder = Resources.SearchFolder;
        internal static Bitmap ShellFeature = Resources.ShellFeature;
        internal static Bitmap SketchPlane = Resources.SketchPlane;
        internal static Bitmap Splitter = Resources.Splitter;
        internal static Bitmap SurfaceExtrudeFeature = Resources.SurfaceExtrudeFeature;
        internal static Bitmap SurfaceLoftFeature = Resources.SurfaceLoftFeature;
        internal static Bitmap SurfaceOffsetFeature = Resources.SurfaceOffsetFeature;
        internal static Bitmap SurfacePatchFeature = Resources.SurfacePatchFeature;
        internal static Bitmap SurfaceRevolveFeature = Resources.SurfaceRevolveFeature;
        internal static Bitmap SurfaceSweepFeature = Resources.SurfaceSweepFeature;
        internal static Bitmap SweepFeature = Resources.SweepFeature;
        internal static Bitmap ThickenFeature = Resources.ThickenFeature;
        internal static Bitmap WorkAxis = Resources.WorkAxis;
        internal static Bitmap WorkPlane = Resources.WorkPlane;
        internal static Bitmap WorkPoint = Resources.WorkPoint;
        internal static Bitmap smart_c_pattern = Resources.smart_c_pattern;
        internal static Bitmap smart_fillet = Resources.smart_fillet;
        internal static Bitmap smart_hole = Resources.smart_hole;
        internal static Bitmap smart_p_pattern = Resources.smart_p_pattern;
        internal static Bitmap smart_r_pattern = Resources.smart_r_pattern;
        internal static Bitmap unknown = Resources.unknown;
    }
}
