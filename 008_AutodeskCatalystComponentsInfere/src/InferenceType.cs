using System;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Inferencing
{
   /// <summary>
   /// Types of inferences that are used to determine constrained positions.
   /// </summary>
   [FlagsAttribute]
   public enum InferenceType
   {
      /// <summary>
      /// A flags enum, so the values combine with bitwise OR and each one takes a single bit.
      /// </summary>
      None                 = 0,
      GridXYZ              = 1,
      Coincident           = 1 << 1,
      LineMidpoint         = 1 << 2,
      AlignX               = 1 << 3,
      AlignY               = 1 << 4,
      AlignZ               = 1 << 5,
      Parallel             = 1 << 6,
      Perpendicular        = 1 << 7,
      DistanceSnap         = 1 << 8,
      AngleSnap            = 1 << 9,
      Surface              = 1 << 10,
      StartPoint           = 1 << 11,
      EndPoint             = 1 << 12,
      CenterPoint          = 1 << 13,
      Coaxial              = 1 << 14,
      UserDefined          = 1 << 15,
      // Spellings of a later framework version that the work-geometry commands (139) use.
      Entity               = 1 << 16,
      Direction            = 1 << 17,
      kAsEntityInference   = 1 << 18,
      kEntity1D            = 1 << 19,
      kAxis                = 1 << 20,
      // Spellings the clipboard's paste commands (050) use.
      kVertexInference     = 1 << 21,
      kModelConstructionPointInference = 1 << 22,
      kIsotropicInference  = 1 << 23,
      kInPlaneInference    = 1 << 24,
      kOrthoginalInference = 1 << 25,
      // Spellings the view layout commands (061) use.
      Edge                 = kEntity1D,
      Point                = kVertexInference,
      /// <summary>
      /// Covers bits 0 to 15, exactly the members defined. A member at bit 16 or above would fall
      /// outside All.
      /// </summary>
      All                  = 0xFFFF
   };
}
